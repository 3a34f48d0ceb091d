/*
 * Loads the exams a student can request in three kinds, titles (3), regularizations (4) and
 * derechos de pasantia (5), and shows one kind in the grid. cargaTitulos, cargaRegularizaciones
 * and cargaDerechosDePasantia each clear the shared MATERIAS list and call cargaListaMaterias,
 * which validates the student and runs the cargaMaterias_* loaders; each then copies the result
 * between MATERIAS and that kind's own list. Along the way the student's paid receipts for the
 * kind's cycle are read into RECIBOS_DE_PAGO_*. Their recibo_usado flags are matched against the
 * receipts already assigned in AlumnosExamenes, and the count of unused ones is kept in
 * DISPONIBLES_*. muestraListaAlumnos then fills the grid from the chosen list, and
 * dibujaBotonSolicitar enables the capture button from the selected row and
 * HAY_RECIBOS_DISPONIBLES.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Collections;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        /// <summary>
        /// Rebuilds the grid from the list for tipo_lista and shows how many unused receipts that
        /// kind has. Call it only after the matching carga* method, because it reads the per-type
        /// list and DISPONIBLES_* counter that the load leaves behind.
        /// </summary>
        private void muestraListaAlumnos(int tipo_lista)
        {
            // Clearing and adding rows can raise SelectionChanged; while this flag is true the
            // handler skips redrawing the button, so the button is drawn once at the end, after
            // HAY_RECIBOS_DISPONIBLES is up to date.
            CARGANDO_LISTA = true;
            dataGridViewExamenes.Rows.Clear();
            TIPO_LISTA_MOSTRADA = tipo_lista;

            ArrayList lista_materias = new ArrayList();
            // Type 3 uses the title list and type 5 the derechos de pasantia list. Every other
            // type displays MATERIAS_REGULARIZACIONES.
            lista_materias = TIPO_LISTA_MOSTRADA == 3 ? MATERIAS_TITULOS : TIPO_LISTA_MOSTRADA == 5 ? MATERIAS_DERECHOS_PASANTIA : MATERIAS_REGULARIZACIONES;
            // These labels are only switched on here and never hidden, so a label shown for an
            // earlier list stays visible.
            if (TIPO_LISTA_MOSTRADA == 3) labelTitulos.Visible = true;
            else if (TIPO_LISTA_MOSTRADA == 4) labelRegus.Visible = true;

            // Columns are 0 for the 1-based row number, 1 for the subject name, 2 for the
            // professor and 3 for the receipt already assigned; dibujaBotonSolicitar reads column
            // 3 back.
            for (int cont = 0; cont < lista_materias.Count; cont++)
            {
                DataGridViewRow row_materia = new DataGridViewRow();
                // A height of 60 leaves room for the two-line name that revalidated subjects get
                // in column 1.
                row_materia.Height = 60;
                dataGridViewExamenes.Rows.Add(row_materia);
                Materia mat = (Materia)lista_materias[cont];
                int columna = cont + 1;
                dataGridViewExamenes.Rows[cont].Cells[0].Value = columna.ToString();
                // Name rules: sin_revalidacion shows nombre alone; modality "5" or "6" shows
                // nombre with nombre_revalidada in parentheses on a second line; every other case
                // shows only nombre_revalidada.
                if (mat.sin_revalidacion || mat.id_tipo_modalidad == "5" || mat.id_tipo_modalidad == "6")
                {
                    if (mat.sin_revalidacion) dataGridViewExamenes.Rows[cont].Cells[1].Value = mat.nombre;
                    else dataGridViewExamenes.Rows[cont].Cells[1].Value = mat.nombre + "\r\n(" + mat.nombre_revalidada + ")";
                }
                else dataGridViewExamenes.Rows[cont].Cells[1].Value = mat.nombre_revalidada;
                dataGridViewExamenes.Rows[cont].Cells[2].Value = mat.nombre_profesor;
                dataGridViewExamenes.Rows[cont].Cells[3].Value = mat.no_recibo;
            }
            //actualiza la escrolbar
            if (dataGridViewExamenes.Rows.Count > 5)
            {
                // The up and down scroll buttons appear only when there are more than five rows;
                // with five or fewer, every row fits.
                buttonArriba.Visible = buttonAbajo.Visible = true;
            }
            else
            {
                buttonArriba.Visible = buttonAbajo.Visible = false;
            }

            CARGANDO_LISTA = false;
            // Any list type other than 3, 4 or 5 shows 0 available receipts. For example, with
            // DISPONIBLES_REG = 1, type 4 shows "1 recibo disponible"; with 2 it shows the plural
            // text.
            int recibos_disponibles = tipo_lista == 3 ? DISPONIBLES_TIT : tipo_lista == 4 ? DISPONIBLES_REG : tipo_lista == 5 ? DISPONIBLES_DP : 0;
            if (recibos_disponibles == 1) textBoxNRecibosDisponibles.Text = recibos_disponibles.ToString() + " recibo disponible";
            else textBoxNRecibosDisponibles.Text = recibos_disponibles.ToString() + " recibos disponibles";

            // Must be set before dibujaBotonSolicitar, which reads it to decide whether a row with
            // no receipt can still be captured.
            HAY_RECIBOS_DISPONIBLES = recibos_disponibles > 0;

            dibujaBotonSolicitar();
            pictureBoxRELOJ.Visible = false;
            buttonSalir.Visible = true;

        }

        /// <summary>
        /// Redraws the capture button when the user selects another row, but not while
        /// muestraListaAlumnos is still filling the grid.
        /// </summary>
        private void dataGridViewExamenes_SelectionChanged(Object sender, EventArgs e)
        {
            if (!CARGANDO_LISTA) dibujaBotonSolicitar();
        }

        /// <summary>
        /// The capture button is enabled only when a row is selected and either that row already
        /// has a receipt in column 3, or it has none (null or empty) and HAY_RECIBOS_DISPONIBLES is
        /// true. An empty grid or no selection leaves it disabled. Either way the button stays
        /// visible; only its enabled state and image change.
        /// </summary>
        private void dibujaBotonSolicitar()
        {
            bool con_recibo = false;

            if (dataGridViewExamenes.Rows.Count > 0)
            {
                if (dataGridViewExamenes.SelectedRows.Count > 0)
                {
                    if (dataGridViewExamenes.SelectedRows[0].Cells[3].Value != null)
                    {
                        if (dataGridViewExamenes.SelectedRows[0].Cells[3].Value.ToString() != "") con_recibo = true;
                        else
                        {
                            if (HAY_RECIBOS_DISPONIBLES) con_recibo = true;
                        }
                    }
                    else if (HAY_RECIBOS_DISPONIBLES) con_recibo = true;
                }
            }

            buttonCaptura.Visible = true;
            if (con_recibo)
            {
                buttonCaptura.Enabled = true;
                buttonCaptura.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.captura_numero_recibo;
            }
            else
            {
                buttonCaptura.Enabled = false;
                buttonCaptura.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.captura_numero_recibo2;
            }

        }

        /// <summary>
        /// Clears only MATERIAS; the per-type lists are cleared or rebuilt by each carga* method
        /// itself.
        /// </summary>
        private void limpiaVariablesGlobales()
        {
            MATERIAS.Clear();
        }

        /// <summary>
        /// Loads the title exams. On success it copies MATERIAS, in order, into MATERIAS_TITULOS;
        /// on any other result that list is left empty.
        /// </summary>
        public Respuesta cargaTitulos()
        {
            limpiaVariablesGlobales();
            // Type 3 sends cargaListaMaterias down its titulo branch.
            Respuesta respuesta = cargaListaMaterias(3);

            if (respuesta == Respuesta.MateriasCargadas)
            {
                MATERIAS_TITULOS.Clear();
                for (int cont = 0; cont < MATERIAS.Count; cont++)
                {
                    Materia materia_tit = (Materia)MATERIAS[cont];
                    MATERIAS_TITULOS.Add(materia_tit);
                }
            }
            else MATERIAS_TITULOS.Clear();

            return respuesta;

        }

        /// <summary>
        /// Loads the regularization exams after reading the faculty's dependency key. It accepts
        /// both success results, including the one for a student whose regularization chances are
        /// used up.
        /// </summary>
        public Respuesta cargaRegularizaciones()
        {
            DataTable fac = facultadTableAdapter.GetData();
            // Only the first faculty row is used; with no rows the key becomes an empty string.
            if (fac.Rows.Count > 0) ID_DEPENDENCIA = fac.Rows[0]["id_dependencia"].ToString();
            else ID_DEPENDENCIA = "";

            limpiaVariablesGlobales();
            Respuesta respuesta = cargaListaMaterias(4);

            // The type 4 loaders add accepted entries to both MATERIAS and
            // MATERIAS_REGULARIZACIONES. Clearing the per-type list and copying MATERIAS back in
            // one pass keeps the two in the same order and stops entries from appearing twice.
            if (respuesta == Respuesta.MateriasCargadas || respuesta == Respuesta.SeTerminaronLosRegus_MateriasCargadas)
            {
                MATERIAS_REGULARIZACIONES.Clear();
                for (int cont = 0; cont < MATERIAS.Count; cont++)
                {
                    Materia materia_tit = (Materia)MATERIAS[cont];
                    MATERIAS_REGULARIZACIONES.Add(materia_tit);
                }
            }
            else MATERIAS_REGULARIZACIONES.Clear();

            return respuesta;

        }

        /// <summary>
        /// Loads the derechos de pasantia exams. Here the copy goes the other way:
        /// MATERIAS_DERECHOS_PASANTIA is the source and MATERIAS is rebuilt from it.
        /// </summary>
        public Respuesta cargaDerechosDePasantia()
        {

            limpiaVariablesGlobales();
            // Emptied before the load so that the list holds only entries added during this call.
            MATERIAS_DERECHOS_PASANTIA.Clear();
            Respuesta respuesta = cargaListaMaterias(5);

            if (respuesta == Respuesta.MateriasCargadas)
            {
                // MATERIAS is cleared and refilled from the pasantia list, so an entry added to
                // both lists by cargaMaterias_RegExtra_DerPas appears only once.
                MATERIAS.Clear();
                for (int cont = 0; cont < MATERIAS_DERECHOS_PASANTIA.Count; cont++)
                {
                    Materia materia_tit = (Materia)MATERIAS_DERECHOS_PASANTIA[cont];
                    MATERIAS.Add(materia_tit);
                }
            }
            else MATERIAS.Clear();

            return respuesta;

        }

        /// <summary>
        /// Reads the student's payment receipts for the exam type's cycle and period into
        /// RECIBOS_DE_PAGO_TIT, _REG or _DP. Types 3 and 4 pick their own cycle; any other value
        /// uses the pasantia cycle and table.
        /// </summary>
        public void obtenListaDeRecibosPagados(decimal tipo_examen)
        {
            string clave_ciclo_escolar = tipo_examen == 3 ? CICLO_TITULOS.clave_ciclo_escolar : tipo_examen == 4 ? CICLO_REGUS.clave_ciclo_escolar : CICLO_PASANTIAS.clave_ciclo_escolar;
            string periodo = tipo_examen == 3 ? CICLO_TITULOS.periodo : tipo_examen == 4 ? CICLO_REGUS.periodo : CICLO_PASANTIAS.periodo;
            // In clave_pago's text, '202', '204' and '205' are replaced by '3', '4' and '5', and
            // the result is compared with tipo_examen, so a 202 payment counts as a type 3
            // receipt. A null recibo_usado is read as 0, so unflagged receipts count as unused.
            string txt_recibos = " SELECT   numero_recibo, REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, clave_pago), '202', '3'), '204', '4'), '205', '5') AS tipo_examen, " +
                                 " ISNULL(CONVERT(INT, recibo_usado),0) AS recibo_usado  FROM     dbo.AlumnosPagos " +
                                 " WHERE    (clave_unica = " + ALUMNO.clave_unica.ToString() + ") AND(ciclo_escolar = '" + textoSql(clave_ciclo_escolar) + "') AND(periodo = '" + textoSql(periodo) + "') AND " +
                                 " (REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, clave_pago), '202', '3'), '204', '4'), '205', '5') = " + tipo_examen.ToString() + ")  ORDER BY numero_recibo ";

            if (tipo_examen == 3) obtenRecibosDePago(ref RECIBOS_DE_PAGO_TIT, txt_recibos);
            else if (tipo_examen == 4) obtenRecibosDePago(ref RECIBOS_DE_PAGO_REG, txt_recibos);
            else obtenRecibosDePago(ref RECIBOS_DE_PAGO_DP, txt_recibos);
        }

        /// <summary>
        /// Because the field is passed by ref, the caller's RECIBOS_DE_PAGO_* field ends up
        /// pointing to the new table that consultaDatos fills. The old table is emptied first.
        /// </summary>
        private void obtenRecibosDePago(ref DataTable recibos_de_pago, string txt_recibos)
        {
            if (recibos_de_pago != null)
            {
                recibos_de_pago.Clear();
                recibos_de_pago = null;
            }

            recibos_de_pago = new DataTable();

            consultaDatos(ref recibos_de_pago, txt_recibos);
        }

        /// <summary>
        /// Appends to usados a comma-separated list of the receipt numbers the student already has
        /// in AlumnosExamenes for the type's cycle and period, each one quoted and escaped. For
        /// example, rows "10" and "12" give "'10','12'". Empty values are skipped, and the trailing
        /// comma is trimmed off.
        /// </summary>
        private void verificaNoRecibosUsados(ref string usados, decimal tipo_examen)
        {
            string clave_ciclo_escolar = tipo_examen == 3 ? CICLO_TITULOS.clave_ciclo_escolar : tipo_examen == 4 ? CICLO_REGUS.clave_ciclo_escolar : CICLO_PASANTIAS.clave_ciclo_escolar;
            string periodo = tipo_examen == 3 ? CICLO_TITULOS.periodo : tipo_examen == 4 ? CICLO_REGUS.periodo : CICLO_PASANTIAS.periodo;

            DataTable no_recibos = new DataTable();
            consultaDatos(ref no_recibos, " SELECT no_recibo FROM dbo.AlumnosExamenes WHERE(clave_unica = " + ALUMNO.clave_unica.ToString() + ") AND" +
                                          "(clave_ciclo_escolar = '" + textoSql(clave_ciclo_escolar) + "') AND(periodo = '" + textoSql(periodo) + "') AND" +
                                          "(NOT(no_recibo IS NULL)) ");

            for (int cont = 0; cont < no_recibos.Rows.Count; cont++)
            {
                if (no_recibos.Rows[cont]["no_recibo"].ToString() != "") usados = usados + "'" + textoSql(no_recibos.Rows[cont]["no_recibo"].ToString()) + "',";
            }
            usados = usados.TrimEnd(',');

        }

        /// <summary>
        /// Brings the recibo_usado flags in the loaded receipt table into line with the receipts
        /// actually assigned in AlumnosExamenes. It returns true when at least one UPDATE was sent,
        /// so the caller knows the table must be reloaded. The receipt table for the type must
        /// already be loaded.
        /// </summary>
        private bool revisaListaDeRecibosPagados(decimal tipo_examen)
        {
            //va a polinear la lista de recibos de pago mediante el campo "recibo_usado" ----
            string usados = "";
            verificaNoRecibosUsados(ref usados, tipo_examen);

            DataTable recibos_de_pago = tipo_examen == 3 ? RECIBOS_DE_PAGO_TIT : tipo_examen == 4 ? RECIBOS_DE_PAGO_REG : RECIBOS_DE_PAGO_DP;
            DataRow[] cambiar_a_uno = null;
            DataRow[] cambiar_a_cero = null;

            // Example: with usados "'10','12'" and rows 10 (0), 11 (1) and 12 (1), row 10 is set
            // to 1 and row 11 to 0. When nothing is in use, every row flagged 1 is reset to 0.
            if (usados != "")
            {
                cambiar_a_uno = recibos_de_pago.Select(" numero_recibo IN (" + usados + ") AND recibo_usado = 0 ");
                cambiar_a_cero = recibos_de_pago.Select(" numero_recibo NOT IN (" + usados + ") AND recibo_usado = 1 ");
            }
            else cambiar_a_cero = recibos_de_pago.Select(" recibo_usado = 1 ");

            string clave_ciclo_escolar = tipo_examen == 3 ? CICLO_TITULOS.clave_ciclo_escolar : tipo_examen == 4 ? CICLO_REGUS.clave_ciclo_escolar : CICLO_PASANTIAS.clave_ciclo_escolar;
            string periodo = tipo_examen == 3 ? CICLO_TITULOS.periodo : tipo_examen == 4 ? CICLO_REGUS.periodo : CICLO_PASANTIAS.periodo;

            // The single | makes both updates run even when the first one returns true.
            return actualizaNumerosDeRecibo(cambiar_a_uno, "1", clave_ciclo_escolar, periodo, tipo_examen) |
                   actualizaNumerosDeRecibo(cambiar_a_cero, "0", clave_ciclo_escolar, periodo, tipo_examen);

        }

        /// <summary>
        /// Sets recibo_usado to valor for the given receipt rows, limited to the student, cycle,
        /// period and exam type. A null or empty array sends no query and returns false; otherwise
        /// it returns true once the UPDATE has been sent, whatever the number of rows it changes.
        /// </summary>
        private bool actualizaNumerosDeRecibo(DataRow[] recibos, string valor, string clave_ciclo_escolar, string periodo, decimal tipo_examen)
        {
            string txt_in = "";
            if (recibos != null)
            {
                for (int cont = 0; cont < recibos.Length; cont++) txt_in = txt_in + "'" + textoSql(recibos[cont]["numero_recibo"].ToString()) + "',";
                txt_in = txt_in.TrimEnd(',');

                if (txt_in != "")
                {
                    string txt_update = " UPDATE AlumnosPagos " +
                                        " SET recibo_usado = " + valor +
                                        " WHERE numero_recibo IN (" + txt_in + ") AND clave_unica = " + ALUMNO.clave_unica.ToString() + " AND" +
                                        " ciclo_escolar = '" + textoSql(clave_ciclo_escolar) + "' AND periodo = '" + textoSql(periodo) + "'" +
                                        "  AND (REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, clave_pago), '202', '3'), '204', '4'), '205', '5') = '" + tipo_examen.ToString() + "')  ";
                    DataTable actualiza_recibos = new DataTable();
                    consultaDatos(ref actualiza_recibos, txt_update);
                    return true;
                }
            }

            return false;
        }

        //se usa en:
        //   cargatitulos = 3
        //   cargaregularizaciones = 4
        //   cargaderechospasantia = 5
        public Respuesta cargaListaMaterias(decimal tipo_examen)
        {
            Respuesta v_valida = validaAlumno(tipo_examen);

            if (v_valida == Respuesta.AlumnoValidado)
            {
                // Receipts are read before the subject loaders and again after reconciliation if
                // any flag changed. This way defineDisponibles counts unused receipts from the
                // flags as they are in the database.
                obtenListaDeRecibosPagados(tipo_examen);

                if (tipo_examen == 3)   //titulo
                {
                    cargaMaterias_CambioSinodalSimples(TipoCambioSinodal.Titulo);
                    cargaMaterias_Titulo();
                }
                else if (tipo_examen == 4) //regularizacion
                {

                    // For regularizations the already presented exams are loaded first, then the
                    // cambio de sinodal entries and the extraordinary permissions (authorizations
                    // 6 and 8), and last the regular list.
                    cargaMaterias_RegDerPas_Presentadas(4);

                    cargaMaterias_CambioSinodalSimples(TipoCambioSinodal.Regularizacion);
                    cargaMaterias_RegExtra_DerPas(4); //regularizacion (id_tipo_autorizacion = 6 y id_tipo_autorizacion = 8)
                    cargaMaterias_Regularizacion("");
                }
                else if (tipo_examen == 5) //derecho de pasantia
                {

                    cargaMaterias_RegDerPas_Presentadas(5);

                    cargaMaterias_RegExtra_DerPas(5); //derecho de pasantia (id_tipo_autorizacion = 7)
                    cargaPasantias_ParaRegularizarse();
                    cargaPasantias_ParaAdelantarse();
                }

                // Reloads only when the reconciliation actually sent an UPDATE.
                if (revisaListaDeRecibosPagados(tipo_examen)) obtenListaDeRecibosPagados(tipo_examen);

                defineDisponibles(tipo_examen);

                MENSAJE_ERROR = "";
                return Respuesta.MateriasCargadas;
            }
            else if (v_valida == Respuesta.SeTerminaronLosRegus_AlumnoValido)
            {
                // A student whose regularization chances are used up can still have entries here.
                // The unused receipts are counted without reconciling the flags first, and the
                // type 4 extraordinary permissions and the regularization list with "TE" are
                // loaded, whatever tipo_examen is.
                obtenListaDeRecibosPagados(tipo_examen);
                defineDisponibles(tipo_examen);
                cargaMaterias_RegExtra_DerPas(4);
                cargaMaterias_Regularizacion("TE");
                MENSAJE_ERROR = "";
                return Respuesta.SeTerminaronLosRegus_MateriasCargadas;
            }
            else if (v_valida == Respuesta.NoPagoColegiatura)
            {
                MENSAJE_ERROR = "No tienes registrado tu Pago de Colegiatura aún, por lo tanto no puedes continuar con el trámite.";
                return Respuesta.NoPagoColegiatura;
            }
            else if (v_valida == Respuesta.NoInscrito)
            {
                MENSAJE_ERROR = "Tu estatus es de No Inscrito, por lo tanto no puedes continuar con el trámite.";
                return Respuesta.NoInscrito;
            }
            else if (v_valida == Respuesta.SeTerminaronLosRegus)
            {

                // Here only type 4 looks for cambio de sinodal or extraordinary entries; if either
                // loader finds rows, the call counts as a success. No receipts are read and
                // defineDisponibles is not called in this branch, so the DISPONIBLES_* counters
                // keep whatever they held before.
                bool hay_algo = false;

                if (tipo_examen == 4)
                {
                    if (cargaMaterias_CambioSinodalSimples(TipoCambioSinodal.Regularizacion)) hay_algo = true;
                    if (cargaMaterias_RegExtra_DerPas(4)) hay_algo = true;
                }

                if (hay_algo)
                {
                    MENSAJE_ERROR = "";
                    return Respuesta.MateriasCargadas;
                }
                else
                {
                    MENSAJE_ERROR = "Ya se te terminaron el número de oportunidades de presentar exámenes de Regularización (" + CTE_N_EXA_REGUS_MAX.ToString() + " como máximo)." +
                                    "\r\nPara arreglar cualquier problema puedes dirigirte con la secretaria de tu carrera en el Departamento Escolar.";
                    return Respuesta.SeTerminaronLosRegus;
                }

            }
            else
            {
                // Covers every other validation result.
                MENSAJE_ERROR = "NO SE HA PODIDO CARGAR LA LISTA DE MATERIAS";
                return Respuesta.NoSePudoCargarLaLista;
            }
        }

        /// <summary>
        /// Counts the receipts whose recibo_usado is 0 in the type's table and stores the count in
        /// DISPONIBLES_TIT, _REG or _DP. A type other than 3, 4 or 5 counts the pasantia table but
        /// stores nothing.
        /// </summary>
        private void defineDisponibles(decimal tipo_examen)
        {
            DataTable recibos_de_pago = tipo_examen == 3 ? RECIBOS_DE_PAGO_TIT : tipo_examen == 4 ? RECIBOS_DE_PAGO_REG : RECIBOS_DE_PAGO_DP;
            Int32 disponibles = recibos_de_pago.Select(" recibo_usado = 0 ").Length;

            if (tipo_examen == 3) DISPONIBLES_TIT = disponibles;
            else if (tipo_examen == 4) DISPONIBLES_REG = disponibles;
            else if (tipo_examen == 5) DISPONIBLES_DP = disponibles;
        }

        /// <summary>
        /// Loads the subjects for which the student holds an extraordinary permission. Type 4 asks
        /// the adapter for authorization keys 6 and 8, type 5 for key 7; the unused slots stay 0.
        /// It returns false only when the query returns no rows, and true otherwise, even if
        /// verificaMateria rejects every row.
        /// </summary>
        private bool cargaMaterias_RegExtra_DerPas(decimal tipo_examen)
        {
            string clave_ciclo_escolar = "";
            string periodo = "";
            decimal mes = 0;
            decimal clave_tipo_autorizacion_1 = 0;
            decimal clave_tipo_autorizacion_2 = 0;
            decimal clave_tipo_autorizacion_3 = 0;

            if (tipo_examen == 4)
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
                clave_tipo_autorizacion_1 = 6;
                clave_tipo_autorizacion_3 = 8;
            }
            else if (tipo_examen == 5)
            {
                clave_ciclo_escolar = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
                clave_tipo_autorizacion_2 = 7;
            }

            DataTable materias_extra_pasantias = regExtra_DerPasTableAdapter.GetData(ALUMNO.clave_unica, clave_ciclo_escolar, periodo, mes, clave_tipo_autorizacion_1,
                                                                                     clave_tipo_autorizacion_2, clave_tipo_autorizacion_3);

            if (materias_extra_pasantias.Rows.Count > 0)
            {

                for (int cont = 0; cont < materias_extra_pasantias.Rows.Count; cont++)
                {

                    Materia nvo_mat_ext_pas = new Materia();

                    nvo_mat_ext_pas.clave = Convert.ToInt32(materias_extra_pasantias.Rows[cont]["clave_materia"].ToString());
                    nvo_mat_ext_pas.nombre = materias_extra_pasantias.Rows[cont]["nombre"].ToString();
                    // Upper-cased "0", "FALSE" or "FALOS" mean false, and any other text means
                    // true. For example, "False" becomes "FALSE" and gives false, while "1" gives
                    // true.
                    nvo_mat_ext_pas.materia_comun = (materias_extra_pasantias.Rows[cont]["materia_comun"].ToString().ToUpper() == "0" ||
                                                    materias_extra_pasantias.Rows[cont]["materia_comun"].ToString().ToUpper() == "FALSE" ||
                                                    materias_extra_pasantias.Rows[cont]["materia_comun"].ToString().ToUpper() == "FALOS") ? false : true;
                    nvo_mat_ext_pas.plan_estudios = ALUMNO.clave_plan_estudios;
                    nvo_mat_ext_pas.duracion_examen = materias_extra_pasantias.Rows[cont]["duracion_examen"].ToString();
                    nvo_mat_ext_pas.extra = false;
                    nvo_mat_ext_pas.todos_extra = false;

                    // Authorization 6 becomes an extraordinary regularization (exam 4), 8 a
                    // regularization with a change of examiner (exam 4), and 7 a derecho de
                    // pasantia (exam 5). Any other key leaves clave_tipo_examen and permiso unset
                    // here.
                    if (materias_extra_pasantias.Rows[cont]["clave_tipo_autorizacion"].ToString() == "6")
                    {
                        nvo_mat_ext_pas.clave_tipo_examen = 4;
                        nvo_mat_ext_pas.permiso = TipoPermiso.RegularizacionExtraordinario;
                    }
                    else if (materias_extra_pasantias.Rows[cont]["clave_tipo_autorizacion"].ToString() == "8")
                    {
                        nvo_mat_ext_pas.clave_tipo_examen = 4;
                        nvo_mat_ext_pas.permiso = TipoPermiso.RegularizacionExtraordinario_CambioSinodal;
                    }
                    else if (materias_extra_pasantias.Rows[cont]["clave_tipo_autorizacion"].ToString() == "7")
                    {
                        nvo_mat_ext_pas.clave_tipo_examen = 5;
                        nvo_mat_ext_pas.permiso = TipoPermiso.DerechoPasantia;
                    }

                    // Convert.ToInt32 throws when either professor key column is empty or not
                    // numeric.
                    nvo_mat_ext_pas.rpe_profesor = Convert.ToInt32(materias_extra_pasantias.Rows[cont]["rpe_profesor_autorizado"].ToString());
                    nvo_mat_ext_pas.nombre_profesor = materias_extra_pasantias.Rows[cont]["nombre_profesor"].ToString();
                    nvo_mat_ext_pas.abreviatura = materias_extra_pasantias.Rows[cont]["abreviatura"].ToString();

                    nvo_mat_ext_pas.rpe_autorizo_permiso = Convert.ToInt32(materias_extra_pasantias.Rows[cont]["rpe_autorizo"].ToString());
                    nvo_mat_ext_pas.nombre_autorizo_permiso = materias_extra_pasantias.Rows[cont]["nombre_autorizo"].ToString();
                    nvo_mat_ext_pas.abreviatura_autorizo = materias_extra_pasantias.Rows[cont]["abreviatura_autorizo"].ToString();
                    nvo_mat_ext_pas.fecha_autorizo = materias_extra_pasantias.Rows[cont]["fecha_autorizacion"].ToString();


                    //se obtienen los datos del profesor anterior si fue un permiso extraordinario de cambio de sinodal----------
                    if (nvo_mat_ext_pas.permiso == TipoPermiso.RegularizacionExtraordinario_CambioSinodal)
                    {
                        // Only the cambio de sinodal permission needs the previous examiner; other
                        // kinds get -1 and an empty name, the same values obtenUltimoProfesor uses
                        // when it finds nobody.
                        obtenUltimoProfesor(ref nvo_mat_ext_pas);
                    }
                    else
                    {
                        nvo_mat_ext_pas.rpe_anterior = -1;
                        nvo_mat_ext_pas.nombre_anterior = "";
                    }

                    // The receipt and grade lookups below read permiso, clave_tipo_examen,
                    // id_tipo_modalidad and clave_revalidada. For that reason they come after
                    // those fields are set and after obtenDatosRevalidacion has been given the
                    // row.
                    obtenDatosRevalidacion(ref nvo_mat_ext_pas, materias_extra_pasantias.Rows[cont]);

                    obtenNoReciboSiLoHay(ref nvo_mat_ext_pas, clave_ciclo_escolar, periodo, mes);
                    obtenCalificacionSiLaHay(ref nvo_mat_ext_pas, clave_ciclo_escolar, periodo, mes);

                    nvo_mat_ext_pas.seleccionada = false;

                    // An entry joins MATERIAS only if verificaMateria accepts it. It is also added
                    // to the per-type list for exam 4 or 5, which is why the carga* methods
                    // rebuild one list from the other afterward.
                    if (verificaMateria(nvo_mat_ext_pas, 0))
                    {
                        MATERIAS.Add(nvo_mat_ext_pas);
                        if (nvo_mat_ext_pas.clave_tipo_examen == 4) MATERIAS_REGULARIZACIONES.Add(nvo_mat_ext_pas);
                        else if (nvo_mat_ext_pas.clave_tipo_examen == 5) MATERIAS_DERECHOS_PASANTIA.Add(nvo_mat_ext_pas);
                    }

                }

            }
            else return false;

            return true;
        }

        /// <summary>
        /// Takes the examiner from the first row of the lookup for the student and subject; with no
        /// rows it sets rpe_anterior to -1 and an empty name.
        /// </summary>
        private void obtenUltimoProfesor(ref Materia materia)
        {
            DataTable ultimo_profesor = buscaUltimoProfesorTableAdapter.GetData(ALUMNO.clave_unica, materia.clave);
            if (ultimo_profesor.Rows.Count > 0)
            {
                materia.rpe_anterior = Convert.ToInt32(ultimo_profesor.Rows[0]["rpe_profesor"].ToString());
                materia.nombre_anterior = ultimo_profesor.Rows[0]["profesor"].ToString();
            }
            else
            {
                materia.rpe_anterior = -1;
                materia.nombre_anterior = "";
            }
        }

        /// <summary>
        /// Fills calificacion and fecha_acta from the first Kardex row for the student, cycle,
        /// period, month, exam type and professor, or sets both to empty strings when there is
        /// none. fecha_acta comes back as dd/mm/yyyy (style 103).
        /// </summary>
        private void obtenCalificacionSiLaHay(ref Materia materia, string clave_ciclo_escolar, string periodo, decimal mes)
        {
            string txt_calificacion = "";

            // For modality "6" whose revalidated key equals its own key, the Kardex row is found
            // through RevalidacionesTemporales. The Kardex subject must be the
            // clave_materia_inscribir paired with this subject as clave_materia_revalidada.
            if (materia.id_tipo_modalidad == "6" && (materia.clave_revalidada.ToString() == materia.clave.ToString()))
            {
                txt_calificacion = " SELECT   TOP (100) PERCENT dbo.Kardex.clave_unica, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, dbo.Kardex.clave_materia, dbo.Kardex.clave_tipo_examen, " +
                                   "          dbo.Kardex.calificacion, dbo.Kardex.rpe_profesor, dbo.Profesores.nombre AS nombre_profesor, dbo.Profesores.apellido_paterno AS apellido_paterno_profesor, " +
                                   "          dbo.Profesores.apellido_materno AS apellido_materno_profesor, dbo.Kardex.numero_oportunidad, dbo.Kardex.id_modalidad_sd, " +
                                   "          dbo.ModalidadesSD.nombre_corto, CONVERT(varchar, dbo.Kardex.fecha_acta, 103) AS fecha_acta " +
                                   " FROM     dbo.Kardex INNER JOIN " +
                                   "          dbo.Profesores ON dbo.Kardex.rpe_profesor = dbo.Profesores.rpe_profesor INNER JOIN " +
                                   "          dbo.RevalidacionesTemporales ON dbo.Kardex.clave_unica = dbo.RevalidacionesTemporales.clave_unica AND " +
                                   "          dbo.Kardex.clave_ciclo_escolar = dbo.RevalidacionesTemporales.clave_ciclo_escolar AND dbo.Kardex.periodo = dbo.RevalidacionesTemporales.periodo AND " +
                                   "          dbo.Kardex.clave_materia = dbo.RevalidacionesTemporales.clave_materia_inscribir INNER JOIN " +
                                   "          dbo.ModalidadesSD ON dbo.Kardex.id_modalidad_sd = dbo.ModalidadesSD.id_modalidad_sd " +
                                   " WHERE    (dbo.Kardex.clave_unica = " + ALUMNO.clave_unica.ToString() + ") AND (dbo.Kardex.clave_ciclo_escolar = '" + textoSql(clave_ciclo_escolar) + "') AND (dbo.Kardex.periodo = '" + textoSql(periodo) + "') AND (dbo.Kardex.mesregularizacion = '" + mes.ToString() + "') AND " +
                                   "          (dbo.RevalidacionesTemporales.clave_materia_revalidada = " + materia.clave.ToString() + ") AND (dbo.Kardex.clave_tipo_examen = " + materia.clave_tipo_examen.ToString() + ") AND (dbo.Kardex.rpe_profesor = " + materia.rpe_profesor.ToString() + ") " +
                                   " ORDER BY dbo.Kardex.clave_tipo_examen ";
            }
            else
            {
                // In every other case Kardex is matched directly, on the revalidated key for
                // modality "5" or "6" and on the subject's own key otherwise.
                string clave = (materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6") ? materia.clave_revalidada.ToString() : materia.clave.ToString();
                txt_calificacion = " SELECT   TOP (100) PERCENT dbo.Kardex.clave_unica, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, dbo.Kardex.clave_materia, dbo.Kardex.clave_tipo_examen, " +
                        "          dbo.Kardex.calificacion, dbo.Kardex.id, dbo.Kardex.rpe_profesor, dbo.Profesores.nombre AS nombre_profesor, " +
                        "          dbo.Profesores.apellido_paterno AS apellido_paterno_profesor, dbo.Profesores.apellido_materno AS apellido_materno_profesor, dbo.Kardex.numero_oportunidad, " +
                        "          dbo.Kardex.id_modalidad_sd, dbo.ModalidadesSD.nombre_corto, CONVERT(varchar, dbo.Kardex.fecha_acta, 103) AS fecha_acta " +
                        " FROM     dbo.Kardex INNER JOIN " +
                        "          dbo.Profesores ON dbo.Kardex.rpe_profesor = dbo.Profesores.rpe_profesor INNER JOIN " +
                        "          dbo.ModalidadesSD ON dbo.Kardex.id_modalidad_sd = dbo.ModalidadesSD.id_modalidad_sd " +
                        " WHERE    (dbo.Kardex.clave_unica = " + ALUMNO.clave_unica.ToString() + ") AND (dbo.Kardex.clave_ciclo_escolar = '" + textoSql(clave_ciclo_escolar) + "') AND (dbo.Kardex.periodo = '" + textoSql(periodo) + "') AND (dbo.Kardex.mesregularizacion = '" + mes.ToString() + "') AND " +
                        "(dbo.Kardex.clave_materia = " + clave + ") AND (dbo.Kardex.clave_tipo_examen = " + materia.clave_tipo_examen.ToString() + ") AND (dbo.Kardex.rpe_profesor = " + materia.rpe_profesor.ToString() + ") " +
                        " ORDER BY dbo.Kardex.clave_tipo_examen ";
            }

            DataTable calificacion = new DataTable();
            consultaDatos(ref calificacion, txt_calificacion);
            if (calificacion.Rows.Count > 0)
            {
                materia.calificacion = calificacion.Rows[0]["calificacion"].ToString();
                materia.fecha_acta = calificacion.Rows[0]["fecha_acta"].ToString();
            }
            else
            {
                materia.calificacion = "";
                materia.fecha_acta = "";
            }
        }

        /// <summary>
        /// Looks up the receipt number and schedule the student already has in AlumnosExamenes for
        /// this subject and exam, trimmed, or sets both to empty strings when there is none.
        /// </summary>
        private void obtenNoReciboSiLoHay(ref Materia materia, string clave_ciclo_escolar, string periodo, decimal mes)
        {

            decimal clave = 0;
            if (materia.clave_tipo_examen == 3)
            {
                clave = materia.clave;
            }
            else
            {
                // Title exams and subjects with a permission or modality "4" are looked up by
                // their own key; the rest by clave_revalidada. For example, an entry with permiso
                // Ninguno and modality "5" is looked up by its revalidated key.
                if (materia.permiso == TipoPermiso.Ninguno && materia.id_tipo_modalidad != "4") clave = materia.clave_revalidada;
                else clave = materia.clave;
            }

            DataTable no_recibo = buscaAlumnoEnAlumnosExamenesTableAdapter.GetData(ALUMNO.clave_unica, clave, clave_ciclo_escolar, periodo, mes, materia.rpe_profesor, materia.clave_tipo_examen);
            if (no_recibo.Rows.Count > 0)
            {
                materia.no_recibo = no_recibo.Rows[0]["no_recibo"].ToString().Trim();
                materia.horario = no_recibo.Rows[0]["horario"].ToString().Trim();
            }
            else
            {
                materia.no_recibo = "";
                materia.horario = "";
            }
        }

        /// <summary>
        /// Returns the key of the subject this one was revalidated as, or 0. Only modality "5" runs
        /// the lookup. A key that is not numeric becomes 0 through the catch, and a key equal to
        /// clave_materia also returns 0. For example, with clave 1200, a lookup result of 1350
        /// returns 1350, while 1200 returns 0.
        /// </summary>
        private decimal obtenClaveMateriaYsiFueRevalidada(decimal clave_materia, string id_tipo_modalidad)
        {
            decimal clave_revalidadas = 0;

            if (id_tipo_modalidad == "5")
            {
                DataTable sifue = buscaSiFueRevalidadaTableAdapter.GetData(ALUMNO.clave_unica, clave_materia);
                if (sifue.Rows.Count > 0)
                {
                    try
                    {
                        clave_revalidadas = Convert.ToInt32(sifue.Rows[0]["clave_materia"].ToString());
                    }
                    catch
                    {
                        clave_revalidadas = 0;
                    }
                }
            }
            if (clave_revalidadas == clave_materia) return 0;
            else return clave_revalidadas;
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so abc'd becomes
        /// abc''d. A null value becomes an empty string.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }
    }

}
