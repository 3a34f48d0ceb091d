// Ejemplo del programa anfitrión: crea la pantalla con una cadena de conexión y la clave única de un
// alumno, le pide la lista (3 títulos, 4 regularizaciones, 5 derechos de pasantía) y la muestra. El ciclo
// de los derechos de pasantía lo da el anfitrión: para la lista 5 se pasan el ciclo, el periodo y el mes.
// Uso: mono ejemplo.exe "<cadena de conexión>" <clave_unica> <tipo de lista> [ciclo periodo mes]
using System;
using System.Windows.Forms;
using AutorizacionDeExamenes_SIAA;

static class Programa
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("uso: ejemplo.exe \"<cadena de conexión>\" <clave_unica> <3|4|5> [ciclo periodo mes]");
            return 2;
        }
        FormAutorizacionDeExamenes_SIAA forma = new FormAutorizacionDeExamenes_SIAA(args[0], decimal.Parse(args[1]));
        if (args.Length >= 6)
        {
            forma.asignaCicloEscolarPasantias(args[3], args[4]);
            forma.asignaPeriodoPasantias(decimal.Parse(args[5]));
        }
        forma.muestraExamenes(int.Parse(args[2]));
        Application.Run(forma);
        return 0;
    }
}
