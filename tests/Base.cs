/*
 * Gives each xUnit test its own SQL server process with the schema and sample data loaded, plus a
 * connection string to it, and tears both down in Dispose. A WinForms timer answers the modal
 * dialogs the screen opens. Message dialogs are recorded in MENSAJES and clicked, and permission
 * dialogs go to ATIENDE_PERMISO. The timer only ticks while messages are pumped, inside a dialog's
 * modal loop or in Espera, so tests wait through Espera. Reflection helpers reach private controls
 * and handlers, and SQL helpers seed and count rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutorizacionDeExamenes_SIAA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
    /// <summary>
    /// Cada prueba levanta su propio ServidorSql (stubs/) con el esquema de src/ y los datos de muestra del
    /// ejemplo, y contesta los diálogos modales que abra la pantalla: guarda su texto en MENSAJES.
    /// </summary>
    public abstract class PruebaConBase : IDisposable
    {
        /// <summary>
        /// Points at this test's own server on its own port, so rows written by one test never
        /// reach another.
        /// </summary>
        protected readonly string CADENA;
        protected readonly List<string> MENSAJES = new List<string>();
        /// <summary>
        /// Suffix of the button clicked on a message dialog, so "SI" clicks buttonSI. A dialog
        /// without that button gets buttonACEPTAR instead.
        /// </summary>
        protected string RESPUESTA_PREGUNTA = "SI";
        /// <summary>
        /// While null, permission dialogs are not marked as answered and stay open. Once set, the
        /// timer runs it against the dialog.
        /// </summary>
        protected Action<FormCargaPermiso> ATIENDE_PERMISO;
        private readonly Process servidor;
        private readonly System.Windows.Forms.Timer contestador = new System.Windows.Forms.Timer { Interval = 30 };
        /// <summary>
        /// A clicked or closed dialog can still be visible on the next tick, and this set keeps it
        /// from being answered twice.
        /// </summary>
        private readonly HashSet<Form> atendidos = new HashSet<Form>();

        protected PruebaConBase()
        {
            // Binding to port 0 lets the system pick a free port, which is released right away so
            // the server process can bind it.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            // Runs from the test output folder so the relative executable and script names
            // resolve. The scripts are the schema and the sample data.
            servidor = Process.Start(new ProcessStartInfo("mono", "ServidorSql.exe " + puerto + " escolar.sql datos.sql")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the server writes its first line, which serves as the ready signal.
            // Null means its output closed without one, so stderr is included to explain why.
            string linea = servidor.StandardOutput.ReadLine();
            if (linea == null) throw new InvalidOperationException("ServidorSql no arrancó: " + servidor.StandardError.ReadToEnd());
            // Pooling is off, so no pooled connection to this server is kept after Kill.
            CADENA = "Data Source=127.0.0.1," + puerto + ";Initial Catalog=escolar;User ID=sa;Password=prueba;Pooling=false";
            contestador.Tick += (s, e) => contesta();
            contestador.Start();
        }

        public void Dispose()
        {
            // Stopped first so no tick touches forms while they are disposed. The list is copied
            // because disposing forms changes OpenForms.
            contestador.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            servidor.Kill();
            servidor.WaitForExit();
        }

        private void contesta()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || atendidos.Contains(f)) continue;
                if (f is FormMensaje)
                {
                    atendidos.Add(f);
                    MENSAJES.Add(f.Text + " " + f.Controls["labelMensaje"].Text);
                    ((Button)(f.Controls["button" + RESPUESTA_PREGUNTA] ?? f.Controls["buttonACEPTAR"])).PerformClick();
                }
                else if (f is FormCargaPermiso && ATIENDE_PERMISO != null)
                {
                    atendidos.Add(f);
                    // Posted instead of called, so the tick returns first and the handler runs
                    // inside the dialog's own loop, where it can call Espera and have nested
                    // dialogs answered.
                    f.BeginInvoke(ATIENDE_PERMISO, f);
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    atendidos.Add(f);
                    // For a MessageBoxForm, only its private text field is recorded, without a
                    // caption, and then the box is closed.
                    MENSAJES.Add(Campo<string>(f, "msgbox_text"));
                    f.Close();
                }
            }
        }

        protected static T Campo<T>(object objeto, string nombre)
        {
            // Reads instance fields of either visibility on the runtime type, so private controls
            // are reachable by their field name.
            return (T)objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }

        protected static object Llama(object objeto, string metodo, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(objeto, argumentos);
        }

        protected static void Espera(Func<bool> condicion)
        {
            // Polls every 10 ms while pumping messages, so the timer and queued UI work can run.
            // It throws after 30 seconds.
            DateTime limite = DateTime.Now.AddSeconds(30);
            while (!condicion())
            {
                if (DateTime.Now > limite) throw new TimeoutException("la pantalla no terminó a tiempo");
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // After the condition holds, it pumps another 150 ms so work posted alongside, such as
            // a list refresh or a dialog, settles before the test asserts.
            DateTime fin = DateTime.Now.AddMilliseconds(150);
            while (DateTime.Now < fin) { Application.DoEvents(); Thread.Sleep(10); }
        }

        protected static bool Cargada(FormAutorizacionDeExamenes_SIAA f)
        {
            // Loading counts as finished when the clock picture is hidden and the exit button is
            // shown.
            return !Campo<PictureBox>(f, "pictureBoxRELOJ").Visible && Campo<Button>(f, "buttonSalir").Visible;
        }

        //abre la pantalla como el programa anfitrión y espera a que la lista se muestre
        protected FormAutorizacionDeExamenes_SIAA AbrePantalla(decimal clave_unica, int tipo)
        {
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA, clave_unica);
            f.Show();
            f.muestraExamenes(tipo);
            Espera(() => Cargada(f));
            return f;
        }

        //"materia|profesor|recibo" de cada renglón de la lista
        protected static List<string> Renglones(FormAutorizacionDeExamenes_SIAA f)
        {
            // Columns 1 to 3 are joined with "|". An empty cell gives an empty part, as in
            // "REDES||".
            return Campo<DataGridView>(f, "dataGridViewExamenes").Rows.Cast<DataGridViewRow>()
                   .Select(r => r.Cells[1].Value + "|" + r.Cells[2].Value + "|" + r.Cells[3].Value).ToList();
        }

        protected static string Disponibles(FormAutorizacionDeExamenes_SIAA f)
        {
            return Campo<TextBox>(f, "textBoxNRecibosDisponibles").Text;
        }

        //selecciona el renglón de la materia y oprime el botón de captura, como el alumno
        protected static void OprimeCaptura(FormAutorizacionDeExamenes_SIAA f, string materia)
        {
            DataGridView lista = Campo<DataGridView>(f, "dataGridViewExamenes");
            // First throws if no row has that subject. Setting CurrentCell moves the selection,
            // and the assert checks that the selected row followed it.
            DataGridViewRow renglon = lista.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == materia);
            lista.CurrentCell = renglon.Cells[0];
            Assert.Equal(renglon.Index, lista.SelectedRows[0].Index);
            Campo<Button>(f, "buttonCaptura").PerformClick();
            Espera(() => Cargada(f));
        }

        protected static FormAutorizacionDeExamenes_SIAA.Materia MateriaDeLista(System.Collections.ArrayList lista, decimal clave)
        {
            return lista.Cast<FormAutorizacionDeExamenes_SIAA.Materia>().First(m => m.clave == clave);
        }

        //agrega al alumno 123456 materias optativas reprobadas ("OPTATIVA 0", "OPTATIVA 1"...) con la fecha de acta que se indique
        protected void AgregaReprobadas(int cuantas, Func<int, DateTime> fecha_acta)
        {
            for (int i = 0; i < cuantas; i++)
            {
                // For i = 1, the subject key is 3002, named "OPTATIVA 1", with Kardex id 21. Each
                // subject gets its own record date from fecha_acta(i).
                Ejecuta("INSERT INTO Materias VALUES (@m, @n, 0, '2:00', NULL)", "@m", 3001 + i, "@n", "OPTATIVA " + i);
                Ejecuta("INSERT INTO MateriasxPlanEstudio VALUES (2020, @m, '001', '2', 1, 0)", "@m", 3001 + i);
                Ejecuta("INSERT INTO Kardex VALUES (@id, 123456, '2025-2026', 'S1', @m, NULL, 1, '5', 'R', 501, 1, 1, @fecha, NULL, 4, NULL, NULL, NULL, 2020, '001', 2020)",
                        "@id", 20 + i, "@m", 3001 + i, "@fecha", fecha_acta(i));
            }
        }

        protected DataTable Consulta(string sql, params object[] pares)
        {
            DataTable tabla = new DataTable();
            using (SqlConnection conn = new SqlConnection(CADENA))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                // pares alternates parameter name and value, as in ("@m", 3001, "@n", "OPTATIVA
                // 0").
                for (int i = 0; i < pares.Length; i += 2) cmd.Parameters.AddWithValue((string)pares[i], pares[i + 1]);
                // Fill opens and closes the connection itself. For statements that return no rows
                // the table just stays empty, which is what Ejecuta relies on.
                new SqlDataAdapter(cmd).Fill(tabla);
            }
            return tabla;
        }

        protected void Ejecuta(string sql, params object[] pares)
        {
            Consulta(sql, pares);
        }

        protected int Cuenta(string sql, params object[] pares)
        {
            // The argument is a table name with an optional WHERE clause, as in "AlumnosExamenes
            // WHERE clave_materia = 1006".
            return Convert.ToInt32(Consulta("SELECT COUNT(*) FROM " + sql, pares).Rows[0][0]);
        }
    }
}
