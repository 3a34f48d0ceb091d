// Ejemplo del programa anfitrión: crea la pantalla con una cadena de conexión y la clave única de un
// alumno, le pide la lista (3 títulos, 4 regularizaciones, 5 derechos de pasantía) y la muestra.
// Uso: mono ejemplo.exe "<cadena de conexión>" <clave_unica> <tipo de lista>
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
            Console.Error.WriteLine("uso: ejemplo.exe \"<cadena de conexión>\" <clave_unica> <3|4|5>");
            return 2;
        }
        FormAutorizacionDeExamenes_SIAA forma = new FormAutorizacionDeExamenes_SIAA(args[0], decimal.Parse(args[1]));
        forma.muestraExamenes(int.Parse(args[2]));
        Application.Run(forma);
        return 0;
    }
}
