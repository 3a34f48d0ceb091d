/*
 * Handles the form's timer, exit and scroll-button events, plus disposal. Each timer tick either
 * reloads and redisplays the list selected by TIPO_LISTA_MOSTRADA, or runs procesoBaja when
 * PROCESO_BAJA is set. The up and down buttons move the single selected row of
 * dataGridViewExamenes. The grid is shifted in 60-pixel steps, tracked by POS_INI, so the
 * selection stays within six visible rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;

using System.Security.Cryptography;
using ExisteMateriaPlanEstudios;
using System.Drawing.Printing;


namespace AutorizacionDeExamenes_SIAA
{
    /// <summary>
    /// Summary description for FormAutorizacionDeExamenes_SIAA.
    /// </summary>
    public partial class FormAutorizacionDeExamenes_SIAA : System.Windows.Forms.Form
    {
        private void timerDarDeAlta_Tick(object sender, System.EventArgs e)
        {
            // Stopping first means each start of the timer yields exactly one tick.
            timerDarDeAlta.Stop();            

            if (!PROCESO_BAJA)
            {
                // Only types 3, 4 and 5 reload their data before display; other types redisplay
                // what is already loaded.
                if (TIPO_LISTA_MOSTRADA == 3)
                    cargaTitulos();
                else if (TIPO_LISTA_MOSTRADA == 4)
                    cargaRegularizaciones();
                else if (TIPO_LISTA_MOSTRADA == 5)
                    cargaDerechosDePasantia();
                muestraListaAlumnos(TIPO_LISTA_MOSTRADA);
            }
            else
            {
                // The flag is cleared before procesoBaja runs, so the next tick takes the reload
                // path unless the flag is set again.
                PROCESO_BAJA = false;
                procesoBaja();
            }
        }

        //Boton Salir
        private void buttonSalir_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void mueveScrollBar(string caso)
        {
            int pos = 0;
            // With no selection pos stays 0, so "Baja" selects row 1 and "Sube" yields -1, which
            // changes nothing.
            if (dataGridViewExamenes.SelectedRows.Count > 0)
            {
                pos = dataGridViewExamenes.SelectedRows[0].Index;
                
                dibujaPosicionTablaExamenes(pos);
            }

            pos = caso == "Sube" ? pos - 1 : pos + 1;

            if (pos >= 0 && pos < dataGridViewExamenes.Rows.Count)
            {
                dataGridViewExamenes.ClearSelection();
                dataGridViewExamenes.Rows[pos].Selected = true;
                dibujaPosicionTablaExamenes(pos);
            }
        }

        private void dibujaPosicionTablaExamenes(int i)
        {
            // pos_vis is the row's offset in the visible window, kept within 0 to 5. Example:
            // POS_INI 0 and row 6 give pos_vis 6, so POS_INI becomes 1 and the grid moves up 60
            // pixels.
            int pos_vis = i - POS_INI;
            if (pos_vis > 5)
                POS_INI++;
            else if (pos_vis < 0)
                POS_INI--;

            dataGridViewExamenes.Location = new Point(0, -POS_INI * 60);
        }

        private void buttonArriba_Click(object sender, EventArgs e)
        {
            mueveScrollBar("Sube");
        }

        private void buttonAbajo_Click(object sender, EventArgs e)
        {
            mueveScrollBar("Baja");
        }

        private void FormAutorizacionDeExamenes_SIAA_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        
        private void textBoxNRecibosDisponibles_Enter(object sender, EventArgs e)
        {
            dataGridViewExamenes.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
