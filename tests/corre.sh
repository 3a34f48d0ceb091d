#!/usr/bin/env bash
# Compila todo y corre las pruebas (xunit 2.9.3, consola net48 bajo Mono y Xvfb).
set -e
cd "$(dirname "$0")/.."
dotnet build AutorizacionDeExamenes_SIAA.slnx -nologo -v q
consola=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
xvfb-run -a -s "-screen 0 1280x1100x24" mono "$consola" tests/bin/Debug/Pruebas.dll -parallel none "$@"
