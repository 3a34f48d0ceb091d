#!/usr/bin/env bash
# Inicia el ejemplo: compila, levanta el sustituto de SQL Server (stubs/ServidorSql) con el esquema y los
# datos de muestra en 127.0.0.1, y abre la pantalla del alumno (bajo Xvfb si no hay DISPLAY). Para la lista 5
# le pasa el ciclo actual de los datos de muestra (2026-2027 S1, mes 12), como lo hace el programa anfitrión.
# Uso: bash ejemplo/inicia.sh [clave_unica] [tipo de lista]   (por omisión 123456 4)
set -e
cd "$(dirname "$0")/.."
dotnet build ejemplo/ejemplo.csproj -v q -nologo >/dev/null
dotnet build stubs/ServidorSql/ServidorSql.csproj -v q -nologo >/dev/null
puerto=${PUERTO:-14330}
mono stubs/ServidorSql/bin/Debug/ServidorSql.exe "$puerto" src/escolar.sql ejemplo/datos.sql &
servidor=$!
trap 'kill $servidor 2>/dev/null' EXIT
sleep 2
cadena="Data Source=127.0.0.1,$puerto;Initial Catalog=escolar;User ID=sa;Password=ejemplo"
ciclo=(); if [ "${2:-4}" = 5 ]; then ciclo=(2026-2027 S1 12); fi
if [ -n "$DISPLAY" ]; then lanza=(mono); else lanza=(xvfb-run -a -s "-screen 0 1280x1100x24" mono); fi
"${lanza[@]}" ejemplo/bin/Debug/ejemplo.exe "$cadena" "${1:-123456}" "${2:-4}" "${ciclo[@]}"
