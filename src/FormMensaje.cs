/*
 * Shows a fixed-size, centered dialog with a bold title line, the message and buttons chosen by
 * the title. Clicking a button writes its answer to RESPUESTA and closes the form, so a caller
 * reads RESPUESTA once the dialog returns. ControlBox is off, so the window has no close box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutorizacionDeExamenes_SIAA
{
    /// <summary>
    /// Mensaje modal de la pantalla: avisos y errores con ACEPTAR; cuando el título es una pregunta
    /// ("¿...?") ofrece SI y NO, y RESPUESTA queda en "SI" o "NO".
    /// </summary>
    public class FormMensaje : Form
    {
        public string RESPUESTA = "";

        public FormMensaje(string titulo, string mensaje)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(520, 210);
            Font = new Font("Arial", 12F);

            Label labelTitulo = new Label { Text = titulo, Font = new Font("Arial", 14.25F, FontStyle.Bold), Location = new Point(10, 10), Size = new Size(500, 28), TextAlign = ContentAlignment.MiddleCenter };
            Label labelMensaje = new Label { Name = "labelMensaje", Text = mensaje, Location = new Point(10, 45), Size = new Size(500, 105), TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(labelTitulo);
            Controls.Add(labelMensaje);

            // Only the first character is checked: a title such as "¿Borrar?" gets SI and NO,
            // while "Error" gets ACEPTAR.
            if (titulo.StartsWith("¿"))
            {
                Controls.Add(creaBoton("SI", 140));
                Controls.Add(creaBoton("NO", 280));
            }
            else Controls.Add(creaBoton("ACEPTAR", 210));
        }

        private Button creaBoton(string texto, int x)
        {
            Button boton = new Button { Name = "button" + texto, Text = texto, Location = new Point(x, 160), Size = new Size(100, 38) };
            // ACEPTAR leaves RESPUESTA empty, so a test for "SI" after a plain notice is false,
            // just as it is after NO.
            boton.Click += (sender, e) => { RESPUESTA = texto == "ACEPTAR" ? "" : texto; Close(); };
            return boton;
        }
    }
}
