/*
 * A dialog that records an exam permission for one student. The user picks the teacher through a
 * type-ahead search and picks the authority who approved it, then Aceptar inserts a row unless an
 * identical one already exists. The constructor stores the record keys and points all three table
 * adapters at the given connection string, and Load fills the authorities grid. Busca Profesor
 * hides the assigned-teacher box to uncover the search box that sits at the same spot beneath it.
 * Typing starts a 30 ms timer whose tick queries and fills the suggestion grid, and choosing a
 * suggestion writes "NAME (rpe)" into the assigned box, which Aceptar later parses.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.Data.SqlClient;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormCargaPermiso : Form
    {
        // CLAVES Y VARIABLES PARA INGRESAR A LA BASE DE DATOS
        decimal CLAVE_UNICA = 0;
        string CLAVE_CICLO_ESCOLAR = "";
        string PERIODO = "";
        decimal MES = 0;
        decimal CLAVE_TIPO_AUTORIZACION = 0;
        decimal CLAVE_MATERIA = 0;
        /// <summary>
        /// Teacher already on record. For type 6 it prefills the assigned box, and Aceptar compares
        /// the chosen teacher against it to decide whether the type becomes 8.
        /// </summary>
        decimal RPE_PROFESOR_ANTE = 0;
        string NOMBRE_PROFESOR_ANTE = "";
        /// <summary>
        /// Public so the caller can read it after the dialog closes. It stays "" unless Aceptar
        /// reaches the insert step, where it becomes "Bien".
        /// </summary>
        public string RESPUESTA_PERMISO = "";

        string CADENA_CONEXION = "";
        string USUARIO = "";
        string CLAVE_CARRERA = "", CLAVE_PLAN_ESTUDIOS = "";
        decimal GENERACION = 0;

        public FormCargaPermiso(string cadena_conexion, decimal clave_unica,
                                    string clave_ciclo_escolar, 
                                    string periodo, decimal mes,
                                    decimal clave_tipo_autorizacion,
                                    decimal clave_materia,
                                    decimal rpe_profesor_ante,
                                    string nombre_profesor_ante,
                                    string clave_carrera, string clave_plan_estudios, decimal generacion)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            CLAVE_CICLO_ESCOLAR = clave_ciclo_escolar;
            PERIODO = periodo; 
            MES = mes;
            CLAVE_TIPO_AUTORIZACION = clave_tipo_autorizacion;
            CLAVE_MATERIA = clave_materia;
            RPE_PROFESOR_ANTE = rpe_profesor_ante;
            NOMBRE_PROFESOR_ANTE = nombre_profesor_ante;
            CLAVE_CARRERA = clave_carrera; CLAVE_PLAN_ESTUDIOS = clave_plan_estudios; GENERACION = generacion;
            
            // Keeps only the part after the first backslash, e.g. "DOMAIN\jdoe" becomes "jdoe".
            // With no backslash, IndexOf gives -1, +1 gives 0, and the whole name is kept.
            USUARIO = WindowsIdentity.GetCurrent().Name;
            USUARIO = USUARIO.Substring(USUARIO.IndexOf('\\') + 1);
            InitializeComponent();

            // Must come after InitializeComponent, because the adapters whose connections it
            // changes are created there.
            cambiaCadenaConexion(CADENA_CONEXION);
        }

        /// <summary>
        /// Overrides whatever connection each adapter was built with, so all three queries in this
        /// form hit the database the caller chose.
        /// </summary>
        void cambiaCadenaConexion(string cadena_conexion)
        {
            // cambiando la cadena de conexion
            inscripcionxConsejoTecnicoTableAdapter.Connection.ConnectionString = cadena_conexion;
            opcionesProfesoresTableAdapter.Connection.ConnectionString = cadena_conexion;
            autoridades_SecretariosTableAdapter.Connection.ConnectionString = cadena_conexion;
        }

        private void FormCargaPermiso_Load(object sender, EventArgs e)
        {
            cargaAutoridades();
            // Types 7 and 6 replace the title. Any other type keeps the designer text "CAMBIO DE
            // SINODAL" and starts with an empty assigned-teacher box.
            if (CLAVE_TIPO_AUTORIZACION == 7)
            {
 
                textBoxTitulo.Text = "DERECHO DE PASANTIA";
            }
            if (CLAVE_TIPO_AUTORIZACION == 6)
            {
                
                textBoxTitulo.Text = "REGULARIZACIÓN EXTRAORDINARIO";
                // Uses the same "NAME (rpe)" shape the suggestion list writes, so Aceptar can
                // parse the rpe even if the user never searches.
                textBoxProfesorAsignado.Text = NOMBRE_PROFESOR_ANTE + " (" + RPE_PROFESOR_ANTE.ToString() + ")";
            }
        }

        void cargaAutoridades()
        {
            // Passes today's date with the time set to midnight.
            DataTable TablaAutoridades = autoridades_SecretariosTableAdapter.GetData(DateTime.Now.Date);
            for (int renglon = 0; renglon < TablaAutoridades.Rows.Count; renglon++)
            {
                // The grid starts empty and users cannot add rows, so the new row's index equals
                // renglon. That keeps the Rows[renglon] writes below aligned.
                dataGridViewAutoridades.Rows.Add();
                string rpe = TablaAutoridades.Rows[renglon]["rpe_profesor"].ToString();

                string autoridad = TablaAutoridades.Rows[renglon]["abreviatura"].ToString() + " " +
                                    TablaAutoridades.Rows[renglon]["nombre_profesor"].ToString();
                string cargo = TablaAutoridades.Rows[renglon]["cargo"].ToString();
                // For female authorities the masculine titles are swapped. The first two patterns
                // only match when followed by a space.
                if (TablaAutoridades.Rows[renglon]["sexo"].ToString() == "F")
                    cargo = cargo.Replace("SECRETARIO ADMINISTRATIVO ", "SECRETARIA ADMINISTRATIVA ").Replace("SECRETARIO GENERAL ", "SECRETARIA GENERAL ").Replace("SECRETARIO ACADEMICO", "SECRETARIA ACADEMICA");
                dataGridViewAutoridades.Rows[renglon].Cells[0].Value = autoridad;
                dataGridViewAutoridades.Rows[renglon].Cells[1].Value = cargo;
                // The rpe goes in the hidden third column, which Aceptar reads to know who
                // authorized.
                dataGridViewAutoridades.Rows[renglon].Cells[2].Value = rpe;

            }
        }

        private void timerDibujaBusqueda_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce one search, not a repeating query every 30
            // ms.
            timerDibujaBusqueda.Stop();
            dibujaBusqueda();
        }
        int dibujaBusqueda()
        {
            DataTable TablaSugerencias = new DataTable();

            // Trims the text and turns every space into %, e.g. " LOPEZ ANA " becomes "LOPEZ%ANA",
            // and two spaces give two %. An empty result hides the list and skips the query.
            string Cadena = textBoxMateria.Text.Trim().Replace(' ', '%');
            if (Cadena == "")
            {
                dataGridViewOpcionesBusqueda.Visible = false;
                return 0;
            }
            TablaSugerencias = opcionesProfesoresTableAdapter.GetData(Cadena);

            // Keeps the list just under the search box.
            dataGridViewOpcionesBusqueda.Location = new Point(textBoxMateria.Location.X,
                                                     textBoxMateria.Location.Y + 24);

            if (TablaSugerencias.Rows.Count > 0)
            {// Se muestra la ventana de las sugerencias si es que hay profesores
                int MaximoRenglonesMostrar = 5;
                dataGridViewOpcionesBusqueda.Rows.Clear();

                // Each row gets 23 px, capped at five rows. For example, 3 results give height 69,
                // and 8 results give 115, with all 8 rows still added.
                if (TablaSugerencias.Rows.Count < MaximoRenglonesMostrar)
                    dataGridViewOpcionesBusqueda.Size = new Size(dataGridViewOpcionesBusqueda.Size.Width, TablaSugerencias.Rows.Count * 23);
                else
                    dataGridViewOpcionesBusqueda.Size = new Size(dataGridViewOpcionesBusqueda.Size.Width, 23 * MaximoRenglonesMostrar);

                try
                {
                    dataGridViewOpcionesBusqueda.Visible = true;
                }
                catch
                {
                }

                // Rows were cleared above, so Rows[renglon] is the row just added.
                for (int renglon = 0; renglon < TablaSugerencias.Rows.Count; renglon++)
                {
                    string busqueda = TablaSugerencias.Rows[renglon]["apellido_paterno"].ToString() + " " +
                                TablaSugerencias.Rows[renglon]["apellido_materno"].ToString() +  " " +
                                TablaSugerencias.Rows[renglon]["nombre"].ToString();
                    string rpe = TablaSugerencias.Rows[renglon]["rpe_profesor"].ToString();

                    dataGridViewOpcionesBusqueda.Rows.Add();

                    dataGridViewOpcionesBusqueda.Rows[renglon].Cells[0].Value = busqueda;
                    dataGridViewOpcionesBusqueda.Rows[renglon].Cells[1].Value = rpe;
                }
            }
            else
                dataGridViewOpcionesBusqueda.Visible = false;
            // Returns 0 for empty input and 1 otherwise. The tick discards the value.
            return 1;

        }
        private void textBoxMateria_Leave(object sender, EventArgs e)
        {
            // Keeps the list open when focus is already in it, so moving from the box into the
            // list does not close it.
            if (!dataGridViewOpcionesBusqueda.Focused)
                dataGridViewOpcionesBusqueda.Visible = false;
        }

        private void textBoxMateria_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves into the list with the first row selected. Any other key starts the
            // timer. KeyDown fires before the typed character reaches Text, so the deferred tick
            // queries the updated text.
            if (e.KeyCode == Keys.Down)
            {
                if (dataGridViewOpcionesBusqueda.Visible)
                {
                    if (dataGridViewOpcionesBusqueda.Rows.Count > 0)
                    {
                        dataGridViewOpcionesBusqueda.Rows[0].Selected = true;
                        dataGridViewOpcionesBusqueda.Focus();
                    }
                }
            }
            else
            {
                timerDibujaBusqueda.Start();
            }
        }

        private void textBoxMateria_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridViewOpcionesBusqueda_SelectionChanged(object sender, EventArgs e)
        {
 
            // While the list is shown, every selection change copies the name into the search box
            // and "NAME (rpe)" into the assigned box. Writing the search box does not re-query,
            // because the search only starts from KeyDown.
            if (dataGridViewOpcionesBusqueda.Visible)
            {
                if (dataGridViewOpcionesBusqueda.SelectedRows.Count > 0)
                {
                    textBoxMateria.Text = dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[0].Value.ToString();
                    textBoxProfesorAsignado.Text = dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[0].Value.ToString() + " (" +
                                              dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[1].Value.ToString() + ")";
                }
            }
        }

        private void dataGridViewOpcionesBusqueda_Enter(object sender, EventArgs e)
        {
            // Marks the list as active before copying the current selection into both boxes.
            renglonSeleccionado(true);
            if (dataGridViewOpcionesBusqueda.SelectedRows.Count > 0)
            {
                textBoxMateria.Text = dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[0].Value.ToString();
                textBoxProfesorAsignado.Text = dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[0].Value.ToString() + " (" +
                                          dataGridViewOpcionesBusqueda.Rows[dataGridViewOpcionesBusqueda.SelectedRows[0].Index].Cells[1].Value.ToString() + ")";
            }
        }

        private void dataGridViewOpcionesBusqueda_Leave(object sender, EventArgs e)
        {
            renglonSeleccionado(false);
        }
        /// <summary>
        /// Styles only the first column, which is the only visible one: white on RoyalBlue while
        /// the list has focus, and black on LightSteelBlue after it loses focus.
        /// </summary>
        void renglonSeleccionado(bool activacion)
        {
            DataGridViewCellStyle estilo = new DataGridViewCellStyle();
            if (activacion)
            {
                estilo.SelectionForeColor = Color.White;
                estilo.SelectionBackColor = Color.RoyalBlue;
            }
            else
            {
                estilo.SelectionForeColor = Color.Black;
                estilo.SelectionBackColor = Color.LightSteelBlue;
            }
            for (int renglon = 0; renglon < dataGridViewOpcionesBusqueda.Rows.Count; renglon++)
                dataGridViewOpcionesBusqueda.Rows[renglon].Cells[0].Style = estilo;
        }

        private void dataGridViewOpcionesBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                if (dataGridViewOpcionesBusqueda.SelectedRows.Count > 0)
                {
                    // Up on the first row returns to the search box and restores the controls that
                    // Busca Profesor hid.
                    if (dataGridViewOpcionesBusqueda.SelectedRows[0].Index == 0)
                    {
                        textBoxMateria.Focus();
                        dataGridViewOpcionesBusqueda.Visible = false;
 
                        textBoxProfesorAsignado.Visible = true;
                        buttonBuscar.Visible = true;
                        buttonAceptar.Visible = true;
                    }
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return accepts the current row. Its text was already copied by SelectionChanged,
                // so this only closes the list and restores the hidden controls.
                textBoxMateria.Focus();
                dataGridViewOpcionesBusqueda.Visible = false;

                textBoxProfesorAsignado.Visible = true;
                buttonBuscar.Visible = true;
                buttonAceptar.Visible = true;
            }
        }

        private void dataGridViewOpcionesBusqueda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click commits the clicked row directly, whether or not it was the selected one.
            textBoxMateria.Text = dataGridViewOpcionesBusqueda.Rows[e.RowIndex].Cells[0].Value.ToString();
            textBoxProfesorAsignado.Text = dataGridViewOpcionesBusqueda.Rows[e.RowIndex].Cells[0].Value.ToString() + " (" +
                                      dataGridViewOpcionesBusqueda.Rows[e.RowIndex].Cells[1].Value.ToString() + ")";

            dataGridViewOpcionesBusqueda.Visible = false;

            textBoxProfesorAsignado.Visible = true;
            buttonBuscar.Visible = true;
            buttonAceptar.Visible = true;
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            // Checks, in order: authorities exist, one is selected, and a teacher is assigned.
            // Each failure only shows a message and leaves the dialog open.
            if (dataGridViewAutoridades.Rows.Count > 0)
            {
                if (dataGridViewAutoridades.SelectedRows.Count > 0)
                {
                    if (textBoxProfesorAsignado.Text != "")
                    {
                        int renglon = dataGridViewAutoridades.SelectedRows[0].Index;
                        int RPE = Convert.ToInt32(dataGridViewAutoridades.Rows[renglon].Cells[2].Value.ToString());

                        // Takes the text between the parentheses, e.g. "PEREZ LOPEZ ANA (12345)"
                        // splits into "PEREZ LOPEZ ANA ", "12345", "" and yields 12345. This
                        // relies on the name itself holding no parentheses.
                        decimal numero_empleado = Convert.ToInt32(textBoxProfesorAsignado.Text.Split('(', ')')[1]);
                        // Type 6 becomes 8 when the chosen teacher differs from the one on record.
                        // The field itself changes, so the lookup and the insert both use 8.
                        if(CLAVE_TIPO_AUTORIZACION == 6 && numero_empleado != RPE_PROFESOR_ANTE)
                            CLAVE_TIPO_AUTORIZACION = 8;

                        DateTime FechaHoraAutorizado = System.DateTime.Now;
                        // Looks for a row with the same keys, teacher, type and authority, and
                        // inserts only if none is found. Either way the dialog reports "Bien" and
                        // closes. Convert.ToInt32 throws if the plan code is not numeric.
                        if (inscripcionxConsejoTecnicoTableAdapter.GetData(CLAVE_UNICA, CLAVE_CICLO_ESCOLAR, PERIODO,
                                                                       MES, CLAVE_MATERIA, numero_empleado, 
                                                                       CLAVE_TIPO_AUTORIZACION, RPE).Rows.Count == 0)

                            inscripcionxConsejoTecnicoTableAdapter.AgregaPermiso(CLAVE_UNICA, CLAVE_CICLO_ESCOLAR, PERIODO,
                                                                       MES, CLAVE_MATERIA, numero_empleado, 
                                                                       CLAVE_TIPO_AUTORIZACION, FechaHoraAutorizado, RPE, USUARIO,
                                                                       CLAVE_CARRERA, Convert.ToInt32(CLAVE_PLAN_ESTUDIOS), GENERACION);
                        RESPUESTA_PERMISO = "Bien";
                        Close();
                    }
                    else
                        MessageBox.Show("No se ha encontrado el nombre del nuevo sinodal");
                }
                else
                    MessageBox.Show("No se ha seleccionado quién autoriza el cambio de horario");
            }
            else
                MessageBox.Show("No se ha seleccionado quién autoriza el cambio de horario");

        }

        private void textBoxNuevoProfesor_Enter(object sender, EventArgs e)
        {
            label2.Focus();
        }

        private void buttonBuscar_Asignar_Click(object sender, EventArgs e)
        {
            // Hiding these uncovers textBoxMateria, which sits at the same location under
            // textBoxProfesorAsignado in z-order, and gives it focus for typing.
            buttonBuscar.Visible = false;
            textBoxProfesorAsignado.Visible = false;
            buttonAceptar.Visible = false;
            textBoxMateria.Focus();
        }

        private void textBoxTitulo_Enter(object sender, EventArgs e)
        {
            // Calls label2.Focus() whenever the read-only title box is entered, so the box serves
            // only as a display.
            label2.Focus();
        }

        private void textBoxProfesorAsignado_Enter(object sender, EventArgs e)
        {
            // Same handling for the assigned-teacher box. Its text changes only through the search
            // list or Load.
            label2.Focus();
        }

        
    }
}
