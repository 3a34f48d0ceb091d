// Sustituto de SQL Server (stubs/): un servidor pequeño que habla TDS 7.4 con System.Data.SqlClient
// (preinicio sin cifrado, inicio de sesión, lotes SQL, RPC de sp_executesql y de procedimientos por nombre)
// y le pasa el SQL al motor SQLite de Motor.cs. No es SQL Server: sólo lo que usa este proyecto.
// Uso: mono ServidorSql.exe <puerto> <script.sql> [<script.sql> ...]   (escucha en 127.0.0.1)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ServidorSql
{
    static class Programa
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("uso: ServidorSql.exe <puerto> [script.sql ...]");
                return 2;
            }
            Motor motor = new Motor();
            for (int i = 1; i < args.Length; i++) motor.CargaScript(File.ReadAllText(args[i]));

            TcpListener escucha = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            escucha.Start();
            Console.WriteLine("ServidorSql escuchando en 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                Thread hilo = new Thread(() => new Sesion(cliente, motor).Atiende());
                hilo.IsBackground = true;
                hilo.Start();
            }
        }
    }
}
