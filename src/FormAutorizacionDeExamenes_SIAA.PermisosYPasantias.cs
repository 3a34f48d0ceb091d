/*
 * Registers and unregisters exam subjects for the loaded student in three exam kinds: títulos
 * (type 3), regularizaciones (type 4) and derechos de pasantía (type 5). It also opens permit
 * dialogs and builds the list of subjects the student may take as derecho de pasantía. The
 * subject's exam type selects which cycle object (CICLO_TITULOS, CICLO_REGUS or CICLO_PASANTIAS)
 * supplies the school cycle, period and month for each query. ALUMNO, the MATERIAS lists,
 * PLANES_ESTUDIOS and the PLANES_* cache strings are form-level state that these methods read and
 * update. The capture button validates the selected row and either captures a receipt or marks the
 * subject for removal through MATERIA_BAJA and PROCESO_BAJA, which procesoBaja later uses. Helpers
 * inspect the default printer's queue through WMI and can end a process by name prefix.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Management;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        /// <summary>
        /// Undoes a student's registration in a subject's exam group. It finds the student's group,
        /// stops if the group already has a payment order, removes the student, then deletes the
        /// group or lowers its count, and finally frees the receipt. The result is the exact text
        /// "Bien" on success, which the callers compare against, or an error text otherwise.
        /// </summary>
        public string darDeBajaRegistro(Materia materia)
        {
            // For an exam type other than 3, 4 or 5 these stay empty and mes stays 0, so the
            // queries below run with empty cycle values.
            string clave_ciclo_escolar = "";
            string periodo = "";
            decimal mes = 0;
            if (materia.clave_tipo_examen == 3)
            {
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else if (materia.clave_tipo_examen == 4)
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            else if (materia.clave_tipo_examen == 5)
            {
                clave_ciclo_escolar = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
            }
            decimal clave_materia = materia.clave;

            // Only the first returned row is used, and only for its clave_grupo, which identifies
            // the group in every later delete and update.
            DataTable consulta = buscaYEliminaAlumnoTableAdapter.GetData(clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen,
                                                                         materia.rpe_profesor, clave_materia,
                                                                         "%", ALUMNO.clave_unica.ToString());

            if (consulta.Rows.Count > 0)
            {
                string clave_grupo = consulta.Rows[0]["clave_grupo"].ToString();

                DataTable table = buscaYEliminaGrupoTableAdapter.GetData(materia.rpe_profesor, clave_materia, clave_grupo,
                                                                         clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen);
                // A non-empty orden_pago stops everything before any row is deleted, so a group
                // whose payment order exists is never changed by this method.
                if (table.Rows.Count > 0)
                    if (table.Rows[0]["orden_pago"].ToString() != "")
                        return "ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida";

                // With no group row the count defaults to 1, which chooses deleting the whole
                // group. Example: 3 enrolled calls Actualiza with 2, while 1 enrolled deletes the
                // group record.
                int alumnos_inscritos = table.Rows.Count > 0 ? Convert.ToInt32(table.Rows[0]["alumnos_inscritos"].ToString()) : 1;
                bool eliminarlo_todo = alumnos_inscritos == 1;

                // Eliminar Alumno de la tabla Grupo
                buscaYEliminaAlumnoTableAdapter.Elimina(ALUMNO.clave_unica, materia.no_recibo,
                                                        clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen,
                                                        materia.rpe_profesor, clave_materia, clave_grupo);

                // Eliminar materia del alumno de la tabla GrupoyAlumnos
                if (eliminarlo_todo)
                {
                    // Eliminar registro completo de la tabla Grupo
                    buscaYEliminaGrupoTableAdapter.Elimina(materia.rpe_profesor, clave_materia, clave_grupo,
                                                           materia.clave_tipo_examen, clave_ciclo_escolar, periodo, mes);
                }
                else
                {
                    // Restar a la tabla Grupo
                    buscaYEliminaGrupoTableAdapter.Actualiza(alumnos_inscritos - 1, materia.rpe_profesor, clave_materia, clave_grupo,
                                                             materia.clave_tipo_examen, clave_ciclo_escolar, periodo, mes);
                }
            
                // Runs only after the group tables are updated. It flags the receipt row for this
                // student, cycle and period as unused (recibo_usado = 0), so the same receipt can
                // be attached again, as the permit methods below do right after calling this.
                string consulta_texto = " UPDATE AlumnosPagos " +
                                        " SET recibo_usado = 0 " +
                                        " WHERE numero_recibo = @numero_recibo AND clave_unica = @clave_unica AND ciclo_escolar = @ciclo_escolar AND periodo = @periodo ";
                DataTable consulta_2 = new DataTable();
                // consultaDatos only fills a table, and this UPDATE returns no rows, so consulta_2
                // stays empty and is never read. Null values are replaced with empty strings
                // before they are bound.
                this.consultaDatos(ref consulta_2, consulta_texto,
                                   new SqlParameter("@numero_recibo", materia.no_recibo ?? ""),
                                   new SqlParameter("@clave_unica", ALUMNO.clave_unica.ToString()),
                                   new SqlParameter("@ciclo_escolar", clave_ciclo_escolar ?? ""),
                                   new SqlParameter("@periodo", periodo ?? ""));

                return "Bien";
            }
            else
                return "Error: No se han encontrado el registro del Alumno en la Base de Datos";
            
        }

        /// <summary>
        /// Any exam type other than 3 uses the regularizaciones cycle. If a receipt is attached,
        /// the registration is undone first, and the permit form opens only when that succeeds. The
        /// receipt is then re-attached against the freshly reloaded list of the subject's type.
        /// </summary>
        public string cargaPermiso_CambioSinodal(Materia materia)
        {
            // Starts as "Bien" so that a subject without a receipt skips the unregistration and
            // still reaches the permit dialog.
            string mensaje = "Bien";
            string clave_ciclo_escolar = "";
            string periodo = "";
            decimal mes = 0;
            if (materia.clave_tipo_examen == 3)
            {
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            decimal clave_materia = materia.clave;
            string numero_recibo = materia.no_recibo;
            if (numero_recibo != "")
                mensaje = darDeBajaRegistro(materia);

            if (mensaje == "Bien")
            {

                // Permit type 4 goes with títulos and 5 with every other type, the same numbers
                // eliminaPermisoMateria maps from Titulo_CambioSinodal and
                // Regularizacion_CambioSinodal.
                decimal tipo_permiso = materia.clave_tipo_examen == 3 ? 4 : 5;
                // When sin_revalidacion is set, the permit is recorded under clave_revalidada
                // instead of the subject's own key.
                decimal clave_materia_permiso = materia.sin_revalidacion ? materia.clave_revalidada : materia.clave;

                FormCargaPermiso forma = new FormCargaPermiso(CADENA_CONEXION, ALUMNO.clave_unica,
                                            clave_ciclo_escolar, periodo, mes, tipo_permiso, clave_materia_permiso, materia.rpe_profesor,
                                            materia.nombre_profesor, ALUMNO.clave_carrera, ALUMNO.clave_plan_estudios, ALUMNO.generacion);
                // ShowDialog blocks until the permit form closes. Its RESPUESTA_PERMISO becomes
                // the result unless the re-registration below overwrites it.
                forma.ShowDialog();
                mensaje = forma.RESPUESTA_PERMISO;
                forma.Dispose();
                forma = null;

                try
                {
                    // recargaMateria rebuilds the list first, so the receipt is attached to the
                    // subject as it stands after the permit was saved, not to the copy passed in.
                    if (numero_recibo != "")
                        mensaje = darDeAltaRegistros(recargaMateria(clave_materia, materia.clave_tipo_examen), numero_recibo);
                }
                catch
                {
                    // Any exception during reload or re-registration leaves an empty result, which
                    // callers can tell apart from "Bien" and from an error text.
                    mensaje = "";
                }
            }
            return mensaje;
        }


        /// <summary>
        /// Opens the permit form with permit type 7 in the pasantía cycle, but only for exam type
        /// 5. Any other type returns an empty string without showing a form. Type 7 is the number
        /// eliminaPermisoMateria maps from TipoPermiso.DerechoPasantia.
        /// </summary>
        public string cargaPermiso_DerechoPasantia(Materia materia)
        {
            string mensaje = "";
            if (materia.clave_tipo_examen == 5)
            {
                FormCargaPermiso forma = new FormCargaPermiso(CADENA_CONEXION, ALUMNO.clave_unica,
                                            CICLO_PASANTIAS.clave_ciclo_escolar, CICLO_PASANTIAS.periodo, CICLO_PASANTIAS.mes,
                                            7,
                                            materia.clave, materia.rpe_profesor, materia.nombre_profesor,
                                            ALUMNO.clave_carrera, ALUMNO.clave_plan_estudios, ALUMNO.generacion);
                forma.ShowDialog();
                mensaje = forma.RESPUESTA_PERMISO;
                forma.Dispose();
                forma = null;
            }
            return mensaje;
        }

        /// <summary>
        /// Opens the permit form with permit type 6 in the regularizaciones cycle, only for exam
        /// type 4. Other types return an empty string without showing anything. Type 6 matches
        /// TipoPermiso.RegularizacionExtraordinario in eliminaPermisoMateria.
        /// </summary>
        public string cargaPermiso_RegularizacionExtraordinario(Materia materia)
        {
            string mensaje = "";
            if (materia.clave_tipo_examen == 4)
            {
                FormCargaPermiso forma = new FormCargaPermiso(CADENA_CONEXION, ALUMNO.clave_unica,
                                            CICLO_REGUS.clave_ciclo_escolar, CICLO_REGUS.periodo, CICLO_REGUS.mes,
                                            6,
                                            materia.clave, materia.rpe_profesor, materia.nombre_profesor,
                                            ALUMNO.clave_carrera, ALUMNO.clave_plan_estudios, ALUMNO.generacion);
                forma.ShowDialog();
                mensaje = forma.RESPUESTA_PERMISO;
                forma.Dispose();
                forma = null;
            }
            return mensaje;
        }

        /// <summary>
        /// Reloads the list of the subject's exam type (3 títulos, 4 regularizaciones, otherwise
        /// derechos de pasantía) before searching. When no entry matches, the result is a new
        /// empty Materia.
        /// </summary>
        Materia recargaMateria(decimal clave_materia, decimal clave_tipo_examen)
        {
            Materia materia = new Materia();
            if (clave_tipo_examen == 3) cargaTitulos();
            else if (clave_tipo_examen == 4) cargaRegularizaciones();
            else cargaDerechosDePasantia();
            // Searches MATERIAS after the reload, and the first entry whose key matches is
            // returned. The loop variable is overwritten on each pass, which is why the fallback
            // builds a fresh Materia instead of returning it.
            for (int i = 0; i < MATERIAS.Count; i++)
            {
                materia = (Materia)MATERIAS[i];
                if (materia.clave == clave_materia)
                    return materia;
            }
            return new Materia();
        }

        /// <summary>
        /// Deletes the subject's permit record. When a receipt is attached, it also releases the
        /// registration and registers the receipt again against the reloaded subject. The result is
        /// "Bien", a message from darDeBajaRegistro or darDeAltaRegistros, or a fixed error when
        /// any step throws.
        /// </summary>
        public string eliminaPermisoMateria(Materia materia)
        {
            string mensaje = "Bien";
            
            string clave_ciclo_escolar = "";
            string periodo = "";
            decimal mes = 0;
            // Unlike darDeBajaRegistro, every type other than 3 and 4 falls to the pasantía cycle
            // here, so the cycle values are never left empty.
            if (materia.clave_tipo_examen == 3)
            {
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else if (materia.clave_tipo_examen == 4)
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            else
            {
                clave_ciclo_escolar = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
            }
            // Maps the subject's TipoPermiso to the numeric permit type stored with the record.
            // Example: RegularizacionExtraordinario_CambioSinodal becomes 8. Ninguno, or any value
            // not listed, stays 0.
            decimal tipo_permiso = 0;

            if (materia.permiso == TipoPermiso.Titulo_CambioSinodal)
                tipo_permiso = 4;
            else if (materia.permiso == TipoPermiso.Regularizacion_CambioSinodal)
                tipo_permiso = 5;
            else if (materia.permiso == TipoPermiso.RegularizacionExtraordinario)
                tipo_permiso = 6;
            else if (materia.permiso == TipoPermiso.DerechoPasantia)
                tipo_permiso = 7;
            else if (materia.permiso == TipoPermiso.RegularizacionExtraordinario_CambioSinodal)
                tipo_permiso = 8;

            try
            {
                string recibo = materia.no_recibo;
                decimal clave_materia = materia.clave;

                // The permit is deleted before the receipt is touched. If darDeBajaRegistro then
                // fails, the permit is already gone and that method's message is returned.
                inscripcionxConsejoTecnicoTableAdapter.EliminaPermiso(ALUMNO.clave_unica, clave_materia, clave_ciclo_escolar,
                                                                periodo, mes, tipo_permiso);
                if (recibo != "")
                {
                    mensaje = darDeBajaRegistro(materia);
                    if (mensaje == "Bien")
                        mensaje = darDeAltaRegistros(recargaMateria(clave_materia, materia.clave_tipo_examen), recibo);
                }
            }
            catch
            {
                // Replaces whatever message was reached when an exception is thrown at any step,
                // including one thrown inside the re-registration.
                mensaje = "ERROR: No se ha podido quitar el permiso";
            }
            return mensaje;
        }

        /// <summary>
        /// Adds subjects to MATERIAS_DERECHOS_PASANTIA for a student close to finishing the plan.
        /// It lists the pasantía-eligible, non-type-'2' subjects of the student's career, plan and
        /// area that are not yet approved in Kardex. If three or fewer remain, it adds each of
        /// them. Then, if optional credits are still missing, it runs the same query for type '2'
        /// subjects and adds those too. A subject whose key is already in the list is skipped.
        /// </summary>
        private void cargaPasantias_ParaAdelantarse()
        {
            DataTable materias = new DataTable();
            // The EXCEPT removes subjects the student has approved ('A') in Kardex for the same
            // plan, career and generation, leaving only pending subjects. The single "<>" in this
            // text is swapped later to reuse the query.
            string consulta = " SELECT     clave_materia " +
                              " FROM         dbo.MateriasxPlanEstudio " +
                              " WHERE     (clave_carrera = @clave_carrera) AND (clave_plan_estudios = @clave_plan_estudios) AND (clave_tipo <> '2') " +
                              " AND (Clave_Area_Especializacion = @clave_area_especializacion) " +
                              " AND (aplica_pasantia = 1) " +
                              " EXCEPT " +
                              " SELECT     clave_materia " +
                              " FROM         dbo.Kardex " +
                              " WHERE     (clave_unica = @clave_unica) AND (estado_materia = 'A') AND (cve_plan_estudios = @clave_plan_estudios) " +
                              " AND (cve_carrera = @clave_carrera) " +
                              " AND (generacion = @generacion)";
            this.consultaDatos(ref materias, consulta, parametrosAlumno());
            // With four or more pending subjects nothing is added at all, not even the optional
            // ones checked further down.
            if (materias.Rows.Count <= 3)
            {
                for (int i = 0; i < materias.Rows.Count; i++)
                {
                    // The key is parsed as Int32 before it is widened to decimal, so a non-integer
                    // key throws.
                    decimal materia = Convert.ToInt32(materias.Rows[i]["clave_materia"].ToString());
                    DataTable materia_extra = datosExtraDeMateriaTableAdapter.GetData(Convert.ToInt32(ALUMNO.clave_plan_estudios),
                                                                                      ALUMNO.clave_carrera, materia);
                    if (materia_extra.Rows.Count > 0)
                    {
                        bool agrega_materia_Derecho_pasantia = true;

                        // Linear scan by key, so a subject already in the list is not added a
                        // second time.
                        for (int j = 0; j < MATERIAS_DERECHOS_PASANTIA.Count; j++)
                        {
                            if (((Materia)MATERIAS_DERECHOS_PASANTIA[j]).clave == materia)
                            {
                                agrega_materia_Derecho_pasantia = false;
                                break;
                            }
                        }

                        // agregaMateria_DerechoPasantia can still reject the subject through
                        // verificaMateria.
                        if (agrega_materia_Derecho_pasantia)
                            agregaMateria_DerechoPasantia(materia, materia_extra.Rows[0]["nombre"].ToString(),
                                                          materia_extra.Rows[0]["materia_comun"].ToString(),
                                                          materia_extra.Rows[0]["duracion_examen"].ToString());
                    }
                }
                
                DataTable faltantes = new DataTable();
                string consulta_texto = "";
                DataTable tblCarr = new DataTable();
                // Reads the plan's TotalCreditos, which decides whether missing optional work is
                // measured in credits or in approved subjects.
                string strSQL = " SELECT     clave_plan_estudios, clave_carrera, TotalCreditos, CreditosOptativosCursar " +
                                " FROM       dbo.PlanesEstudios " +
                                " WHERE      (clave_plan_estudios = @clave_plan_estudios) " +
                                " AND (clave_carrera = @clave_carrera) ";
                this.consultaDatos(ref tblCarr, strSQL, parametrosAlumno());
                int NumCred = -1;
                // A missing row or a non-numeric value leaves -1, which selects the count-based
                // branch below, as a zero total does.
                try
                {
                    NumCred = Convert.ToInt32(tblCarr.Rows[0]["TotalCreditos"].ToString());
                }
                catch
                {
                    NumCred = -1;
                }
                if (NumCred > 0)
                {
                    // Credit-based plans: missing equals CreditosOptativosCursar minus the
                    // student's creditos_optativos_pasados. Example: 30 required and 24 passed
                    // leaves 6. If the student or plan row is absent, the query returns no row and
                    // no optional subject is added.
                    consulta_texto = " SELECT   dbo.PlanesEstudios.CreditosOptativosCursar - dbo.AlumnosDatosFacultad.creditos_optativos_pasados AS creditos_optativos_faltantes " +
                                     " FROM     dbo.AlumnosDatosFacultad INNER JOIN           dbo.PlanesEstudios ON dbo.AlumnosDatosFacultad.clave_plan_estudios = dbo.PlanesEstudios.clave_plan_estudios AND " +
                                     "          dbo.AlumnosDatosFacultad.clave_carrera = dbo.PlanesEstudios.clave_carrera " +
                                     " WHERE    (dbo.AlumnosDatosFacultad.clave_unica = @clave_unica) AND (dbo.AlumnosDatosFacultad.clave_carrera = @clave_carrera) AND " +
                                     "          (dbo.AlumnosDatosFacultad.clave_plan_estudios = @clave_plan_estudios) AND " +
                                     "          (dbo.AlumnosDatosFacultad.generacion = @generacion); ";
                }

                else
                {
                    // Plans without a total: CreditosOptativosCursar is compared with the number
                    // of approved type '2' subjects. Example: a value of 4 with 3 approved leaves
                    // 1. An unreadable value counts as 0, so the result is zero or negative and
                    // nothing is added.
                    int cop = 0;
                    try
                    {
                        cop = Convert.ToInt32(tblCarr.Rows[0]["CreditosOptativosCursar"].ToString());
                    }
                    catch
                    {
                        cop = 0;
                    }
                    // cop comes from Convert.ToInt32, so only an integer is placed into the SQL
                    // text. COUNT without GROUP BY always yields exactly one row.
                    consulta_texto = " SELECT   " + cop.ToString() + " - COUNT(dbo.Kardex.clave_materia) AS creditos_optativos_faltantes " +
                                 " FROM     dbo.Kardex INNER JOIN           dbo.MateriasxPlanEstudio ON dbo.Kardex.clave_materia = dbo.MateriasxPlanEstudio.clave_materia AND " +
                                 "           dbo.Kardex.cve_plan_estudios = dbo.MateriasxPlanEstudio.clave_plan_estudios AND dbo.Kardex.cve_carrera = dbo.MateriasxPlanEstudio.clave_carrera " +
                                 " WHERE    (dbo.Kardex.clave_unica = @clave_unica) AND (dbo.Kardex.estado_materia = 'A') AND (dbo.Kardex.cve_plan_estudios = @clave_plan_estudios) AND (dbo.Kardex.cve_carrera = @clave_carrera) AND " +
                                 "           (dbo.MateriasxPlanEstudio.clave_tipo = '2') AND (dbo.Kardex.generacion = @generacion) ";
                }
                this.consultaDatos(ref faltantes, consulta_texto, parametrosAlumno());
                if (faltantes.Rows.Count > 0)
                {
                    int creditos = Convert.ToInt32(faltantes.Rows[0]["creditos_optativos_faltantes"].ToString());
                    // Zero or a negative value means the optional requirement is met, and no type
                    // '2' subject is offered.
                    if (creditos > 0)
                    {
                        DataTable pasantias = new DataTable();
                        // Reuses the first query with the filter switched to clave_tipo = '2', so
                        // it lists the optional subjects still not approved.
                        consulta = consulta.Replace("<>", "=");
                        this.consultaDatos(ref pasantias, consulta, parametrosAlumno());
                        for (int i = 0; i < pasantias.Rows.Count; i++)
                        {
                            // Each optional subject goes through the same detail lookup, duplicate
                            // check and add step as the mandatory subjects above.
                            decimal materia = Convert.ToInt32(pasantias.Rows[i]["clave_materia"].ToString());
                            DataTable materia_extra = datosExtraDeMateriaTableAdapter.GetData(Convert.ToInt32(ALUMNO.clave_plan_estudios),
                                                                                              ALUMNO.clave_carrera, materia);
                            if (materia_extra.Rows.Count > 0)
                            {
                                bool agrega_materia_Derecho_pasantia = true;

                                for (int j = 0; j < MATERIAS_DERECHOS_PASANTIA.Count; j++)
                                {
                                    if (((Materia)MATERIAS_DERECHOS_PASANTIA[j]).clave == materia)
                                    {
                                        agrega_materia_Derecho_pasantia = false;
                                        break;
                                    }
                                }

                                if (agrega_materia_Derecho_pasantia)
                                    agregaMateria_DerechoPasantia(materia, materia_extra.Rows[0]["nombre"].ToString(),
                                                                  materia_extra.Rows[0]["materia_comun"].ToString(),
                                                                  materia_extra.Rows[0]["duracion_examen"].ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new array is built on each call because a SqlParameter can belong to only one
        /// command's parameter collection at a time. Every query receives all five parameters,
        /// whether or not its text uses them.
        /// </summary>
        private SqlParameter[] parametrosAlumno()
        {
            return new SqlParameter[]
            {
                new SqlParameter("@clave_carrera", ALUMNO.clave_carrera ?? ""),
                new SqlParameter("@clave_plan_estudios", ALUMNO.clave_plan_estudios ?? ""),
                new SqlParameter("@clave_area_especializacion", ALUMNO.clave_area_especializacion.ToString()),
                new SqlParameter("@clave_unica", ALUMNO.clave_unica.ToString()),
                new SqlParameter("@generacion", ALUMNO.generacion.ToString())
            };
        }

        /// <summary>
        /// Runs the text as the select command of a new SqlDataAdapter on CADENA_CONEXION and fills
        /// the caller's table. Fill opens and closes the connection itself. The same path runs the
        /// UPDATE in darDeBajaRegistro, which returns no rows.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            SqlDataAdapter cmdConsulta = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            if (parametros != null)
                cmdConsulta.SelectCommand.Parameters.AddRange(parametros);
            cmdConsulta.Fill(consulta);
        }
        
        /// <summary>
        /// Offers derecho de pasantía for subjects of an older plan. It runs only when the
        /// student's plan differs from the first plan row returned for the career, and when
        /// checaDerPas returns at most four rows. It then adds each plan subject the student has
        /// not passed, provided the plan is still offered, the existence check reports an optional
        /// equivalent or a revalidated pool, and there is no pasantía permit and no checaDerPas row
        /// for that subject.
        /// </summary>
        private void cargaPasantias_ParaRegularizarse()
        {
            bool checa_materia_derecho_pasantia = true;
            // Only the first returned row is compared. If it equals the student's plan, or no row
            // exists, the flag decides whether the search runs.
            DataTable plan_estudios_mas_reciente = planesEstudiosTableAdapter.GetData(ALUMNO.clave_carrera);
            if (plan_estudios_mas_reciente.Rows.Count > 0)
            {
                if (plan_estudios_mas_reciente.Rows[0]["clave_plan_estudios"].ToString() == ALUMNO.clave_plan_estudios)
                    checa_materia_derecho_pasantia = false;
            }

            if (checa_materia_derecho_pasantia)
            {
                // A pasantes que regularizarse

                string periodos_recabar = "1 2 3";
                DataTable tabla_faltantes = creditosOptativosFaltantesTableAdapter.GetData(ALUMNO.clave_unica);
                if (tabla_faltantes.Rows.Count > 0)
                {
                    // A positive count keeps the default. Zero or a negative count changes the
                    // middle value to 0. With no row the default is kept.
                    if (Convert.ToInt32(tabla_faltantes.Rows[0]["creditos_optativos_faltantes"].ToString()) > 0)
                    {
                        // No modifica la cadena
                    }
                    else
                    {
                        periodos_recabar = "1 0 3";
                    }
                }
                DataTable pasantes = checaDerPasTableAdapter.GetData(ALUMNO.clave_unica);
                if (pasantes.Rows.Count <= 4)
                {
                    // Consulta materias especialización y generales aprobadas en Kardex
                    DataTable materias = materiasxPlanEstudioTableAdapter.GetData(Convert.ToInt32(ALUMNO.clave_plan_estudios),
                                                                                  ALUMNO.clave_carrera,
                                                                                  periodos_recabar.Split(' ')[0],
                                                                                  periodos_recabar.Split(' ')[1], periodos_recabar.Split(' ')[2]);

                    DataTable materias_cursadas = alumnosInscripcionesYAprobadasEnKardexTableAdapter.GetData(ALUMNO.clave_unica,
                                                                                                             periodos_recabar.Split(' ')[0],
                                                                              periodos_recabar.Split(' ')[1], periodos_recabar.Split(' ')[2],
                                                                              ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion);

                    // Picks which half of the cycle key gives the year. Periods S1, IV, S2 and VE
                    // take the first part and any other period takes the second, then 0.5 is
                    // added. Example: key "1-2" gives 1.5 for S1 and 2.5 for any other period.
                    int indice_ciclo_escolar = (CICLO_PASANTIAS.periodo == "S1" || CICLO_PASANTIAS.periodo == "IV" ||
                                    CICLO_PASANTIAS.periodo == "S2" || CICLO_PASANTIAS.periodo == "VE") ? 0 : 1;
                    decimal ano_revisado = Convert.ToInt32(CICLO_PASANTIAS.clave_ciclo_escolar.Split('-')[indice_ciclo_escolar]) + 0.5M;

                    // Must run before the loop, because laMateriaTodaviaSeOfrece reads
                    // PLANES_ESTUDIOS and the FechaReal values computed there.
                    cargaPlanesDeEstudios();
                    bool ya_la_curso = false;
                    for (int i = 0; i < materias.Rows.Count; i++)
                    {
                        string clave_materia = materias.Rows[i]["clave_materia"].ToString();
                        ya_la_curso = false;
                        for (int j = 0; j < materias_cursadas.Rows.Count; j++)
                        {
                            if (clave_materia == materias_cursadas.Rows[j]["clave_materia"].ToString())
                            {
                                // Removing the matched row consumes it, so one approved record
                                // matches only one plan subject. The break is required because the
                                // collection has just changed.
                                materias_cursadas.Rows.RemoveAt(j);
                                ya_la_curso = true;
                                break;
                            }
                        }
                        if (!ya_la_curso)
                        {
                            // Checa que la materia se siga ofreciendo
                            if (this.laMateriaTodaviaSeOfrece(ALUMNO.clave_carrera, ALUMNO.clave_plan_estudios, ano_revisado))
                            {
                                // The starting value 1 is overwritten through the ref argument by
                                // Regresa_Clave_Materia.
                                Int16 tipo_existe_materia = 1;
                                ExisteMateriaPlanEstudios.FExistePlanEstudios existeMateria = new ExisteMateriaPlanEstudios.FExistePlanEstudios(CADENA_CONEXION, ALUMNO.clave_unica.ToString(), clave_materia,
                                                                               ALUMNO.clave_carrera, Convert.ToInt16(ALUMNO.clave_plan_estudios), CICLO_PASANTIAS.clave_ciclo_escolar,
                                                                               CICLO_PASANTIAS.periodo, "L", (Int16)(TipoPermiso.DerechoPasantia));
                                existeMateria.Regresa_Clave_Materia(ref tipo_existe_materia);
                                // Only these two results make the subject a candidate. Every other
                                // result skips it.
                                if (tipo_existe_materia == (Int16)TipoExisteMateria.MateriaOptativaEquivalente ||
                                    tipo_existe_materia == (Int16)TipoExisteMateria.MateriaRevalidadaPool)
                                {

                                    // Any existing permit row for this subject in the pasantía
                                    // cycle and month excludes it.
                                    DataTable permisos_derecho_pasantia = checaPermisos_DerechoPasantiaTableAdapter.GetData(ALUMNO.clave_unica,
                                                                                                                Convert.ToInt32(clave_materia),
                                                                                                                CICLO_PASANTIAS.clave_ciclo_escolar,
                                                                                                                CICLO_PASANTIAS.periodo,
                                                                                                                CICLO_PASANTIAS.mes);
                                    if (permisos_derecho_pasantia.Rows.Count == 0)
                                    {
                                        // Checa que la materia no se haya revalidado en el cálculo de créditos optativos de pasantía
                                        bool materia_revalidada = false;
                                        // A checaDerPas row with the same subject key also
                                        // excludes it.
                                        for (int k = 0; k < pasantes.Rows.Count; k++)
                                        {
                                            if (pasantes.Rows[k]["clave_materia"].ToString() == clave_materia)
                                            {
                                                materia_revalidada = true;
                                                break;
                                            }
                                        }

                                        // Agrega Materia a Lista para autorizar Derecho de Pasantía
                                        if (!materia_revalidada)
                                        {
                                            agregaMateria_DerechoPasantia(Convert.ToInt32(clave_materia),
                                                                          materias.Rows[i]["nombre"].ToString(),
                                                                          materias.Rows[i]["materia_comun"].ToString(), materias.Rows[i]["duracion_examen"].ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a career/plan pair is still offered at ano_calculo. Answers are cached
        /// as " carrera,plan " tokens in the PLANES_POSIBLES and PLANES_NO_POSIBLES strings. In
        /// PLANES_ESTUDIOS the first row of a career is always accepted, and any later row is
        /// accepted only when its FechaReal (index 5) is at least ano_calculo. A pair not found
        /// returns false without being cached.
        /// </summary>
        private bool laMateriaTodaviaSeOfrece(string clave_carrera, string clave_plan_estudios, decimal ano_calculo)
        {
            // The spaces around each token keep matches exact. Example: " 1,2 " is not found
            // inside " 11,2 ".
            if (PLANES_POSIBLES.Contains(" " + clave_carrera + "," + clave_plan_estudios + " "))
                return true;
            else
            {
                if (!PLANES_NO_POSIBLES.Contains(" " + clave_carrera + "," + clave_plan_estudios + " "))
                {
                    int cuantos = 0;
                    for (int i = 0; i < PLANES_ESTUDIOS.Count; i++)
                    {
                        //{ ClaveCarrera, ClavePlanEstudios, FechaInicioVigencia, FechaFinVigencia, TotalPeriodos, FechaReal }
                        if (((ArrayList)PLANES_ESTUDIOS[i])[0].ToString() == clave_carrera)
                        {
                            cuantos++;
                            if (((ArrayList)PLANES_ESTUDIOS[i])[1].ToString() == clave_plan_estudios)
                            {
                                // cuantos counts the career's rows up to and including this one,
                                // so 1 means this plan is the first listed for the career.
                                if (cuantos == 1)
                                {
                                    PLANES_POSIBLES += " " + clave_carrera + "," + clave_plan_estudios + " ";
                                    return true;
                                }
                                else
                                {
                                    // Example: FechaReal 12.5 against ano_calculo 12.0 is accepted
                                    // and cached as possible, while 11.5 is cached as not
                                    // possible.
                                    if (Convert.ToDecimal(((ArrayList)PLANES_ESTUDIOS[i])[5].ToString()) >= ano_calculo)
                                    {
                                        PLANES_POSIBLES += " " + clave_carrera + "," + clave_plan_estudios + " ";
                                        return true;
                                    }
                                    else
                                    {
                                        PLANES_NO_POSIBLES += " " + clave_carrera + "," + clave_plan_estudios + " ";
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached when the pair is cached as not possible or does not appear in
                // PLANES_ESTUDIOS.
                return false;
            }
        }
  
        /// <summary>
        /// Appends each valid plan to PLANES_ESTUDIOS as a six-item ArrayList. It then computes
        /// FechaReal for each row that follows a row of the same career. The order in which the
        /// adapter returns rows therefore decides which plan counts as previous.
        /// </summary>
        private void cargaPlanesDeEstudios()
        {
            string rango_ciclo_escolar = CICLO_REGUS.periodo == "IV" ? "S1" : CICLO_REGUS.periodo == "VE" ? "S2" : CICLO_REGUS.periodo;

            DataTable planes_estudios = planesEstudiosValidosTableAdapter.GetData();

            for (int i = 0; i < planes_estudios.Rows.Count; i++)
            {
                ArrayList valores = new ArrayList();
                valores.Add(planes_estudios.Rows[i]["clave_carrera"].ToString());
                valores.Add(planes_estudios.Rows[i]["clave_plan_estudios"].ToString());
                valores.Add(planes_estudios.Rows[i]["inicio_vigencia"].ToString());
                valores.Add(planes_estudios.Rows[i]["fin_vigencia"].ToString());
                valores.Add(planes_estudios.Rows[i]["total_periodos"].ToString());
                // FechaReal starts at "0.0". A career's first row keeps it, and
                // laMateriaTodaviaSeOfrece accepts that row anyway.
                valores.Add("0.0");
                PLANES_ESTUDIOS.Add(valores);
            }

            for (int i = 0; i < PLANES_ESTUDIOS.Count; i++)
            {
                //{ ClaveCarrera, ClavePlanEstudios, FechaInicioVigencia, FechaFinVigencia, TotalPeriodos, FechaReal}
                ArrayList valores = (ArrayList)PLANES_ESTUDIOS[i];
                // Rows with blank total_periodos keep FechaReal at 0.0, so as a career's later
                // plan they are never accepted.
                if (valores[4].ToString().Trim() != "")
                {
                    if (i - 1 >= 0)
                    {
                        ArrayList valores_ant = (ArrayList)PLANES_ESTUDIOS[i - 1];
                        if (valores_ant[0].ToString() == valores[0].ToString())
                        {
                            if (valores_ant[2].ToString().Trim() != "")
                            {
                                // Splitting inicio_vigencia on '/' and ' ' takes the third field
                                // as a year. Note that the start date read is the previous row's
                                // while the period count is this row's. Example: year field 100
                                // gives 99.5, and 8 periods add 4.0, so FechaReal becomes 103.5.
                                decimal fecha_inicio_nuevo_plan = Convert.ToInt32(valores_ant[2].ToString().Trim().Split('/', ' ')[2]) - 1 + 0.5M;
                                decimal tiempo_adicional = Convert.ToInt32(valores[4].ToString().Trim()) * 0.5M;
                                valores[5] = fecha_inicio_nuevo_plan + tiempo_adicional;
                                PLANES_ESTUDIOS[i] = valores;
                            }
                        }
                    }
                }
            }        
        }


        /// <summary>
        /// Builds a Materia for exam type 5 with no permit, no teacher, empty receipt and grade,
        /// and modality "4". It is added to MATERIAS_DERECHOS_PASANTIA only when
        /// verificaMateria(materia, 0) accepts it.
        /// </summary>
        private void agregaMateria_DerechoPasantia(decimal clave_materia, string nombre, string materia_comun, string duracion_examen)
        {
            Materia materia = new Materia();
            materia.clave = clave_materia;
            materia.nombre = nombre;
            // Only the exact texts "0", "FALSE" and "FALSO" give false. Any other text, an empty
            // one included, gives true.
            materia.materia_comun = materia_comun == "0" || materia_comun == "FALSE" || materia_comun == "FALSO" ? false : true;
            materia.plan_estudios = ALUMNO.clave_plan_estudios;
            materia.duracion_examen = duracion_examen;
            materia.extra = false;
            materia.todos_extra = false;
            materia.clave_tipo_examen = 5;
            materia.permiso = TipoPermiso.Ninguno;
            materia.rpe_profesor = 0;
            materia.nombre_profesor = "";
            materia.abreviatura = "";
            materia.rpe_autorizo_permiso = -1;
            materia.nombre_autorizo_permiso = "";
            materia.abreviatura_autorizo = "";
            materia.fecha_autorizo = null;
            materia.rpe_anterior = -1;
            materia.nombre_anterior = "";
            // The revalidation fields point at the subject itself, so obtenMensajeRevalidacion
            // returns no notice for these entries.
            materia.clave_revalidada = materia.clave;
            materia.materia_comun_revalidada = materia.materia_comun;
            materia.nombre_revalidada = materia.nombre;
            materia.plan_estudios_revalidado = materia.plan_estudios;
            materia.info_mas_materias_revalidadas = "";
            materia.id_tipo_modalidad = "4";
            materia.no_recibo = "";
            materia.calificacion = "";
            materia.fecha_acta = "";
            materia.seleccionada = false;
            if (verificaMateria(materia, 0))
                MATERIAS_DERECHOS_PASANTIA.Add(materia);
        }

        /// <summary>
        /// Acts on the selected grid row. It picks the list by TIPO_LISTA_MOSTRADA (3 títulos, 5
        /// pasantía, otherwise regularizaciones), validates the subject and shows any revalidation
        /// notice. With no grade and no receipt it captures a receipt. With no grade and a receipt
        /// it asks whether to remove it. A graded subject only gets an error. It returns true only
        /// after a successful capture or a confirmed removal.
        /// </summary>
        private bool oprimeBotonAlumno()
        {
            int fila = -1;
            if (dataGridViewExamenes.Rows.Count > 0)
            {
                if (dataGridViewExamenes.SelectedRows.Count > 0)
                {
                    fila = dataGridViewExamenes.SelectedRows[0].Index;
                }
            }
            if (fila != -1)
            {
                ArrayList aux = TIPO_LISTA_MOSTRADA == 3 ?
                                                                MATERIAS_TITULOS : TIPO_LISTA_MOSTRADA == 5 ? MATERIAS_DERECHOS_PASANTIA : MATERIAS_REGULARIZACIONES;
                // The grid row index is used directly as the list index, so the grid has to show
                // the list in the same order.
                Materia materia = (Materia)aux[fila];
                if (validaMateria(materia))
                {
                    string mensaje = this.obtenMensajeRevalidacion(materia);
                    if (mensaje != "")
                    {
                        FormMensaje forma = new FormMensaje("ATENCIÓN", mensaje);
                        forma.TopMost = true;
                        forma.ShowDialog();
                        forma.Dispose();
                        forma = null;
                    }
                    if (materia.calificacion == "")
                    {
                        if (materia.no_recibo == "")
                        {
                            string respuesta = this.capturaNoDeRecibo(materia);
                            if (respuesta == "Bien")
                            { 
                                return true;
                            }
                            else
                            {
                                // Only the exact uppercase prefix "ERROR: " is stripped, since the
                                // dialog title already reads ERROR.
                                respuesta = respuesta.Replace("ERROR: ", "");
                                FormMensaje forma = new FormMensaje("ERROR", respuesta);
                                forma.TopMost = true;
                                forma.ShowDialog();
                                forma.Dispose();
                                forma = null;
                            }
                        }
                        else
                        {
                            FormMensaje forma = new FormMensaje("¿QUIERES QUITARLO?",
                                "\r\nEsta materia ya tiene asignado el recibo número: " + materia.no_recibo + "\r\n¿Quieres eliminarlo?");
                            forma.TopMost = true;
                            forma.ShowDialog();
                            // Only the answer "SI" marks the subject. The dialog is disposed after
                            // RESPUESTA is read on both paths.
                            if (forma.RESPUESTA == "SI")
                            {
                                // Nothing is removed here. MATERIA_BAJA and PROCESO_BAJA carry the
                                // choice forward, and procesoBaja reads MATERIA_BAJA to do the
                                // removal.
                                MATERIA_BAJA = materia;
                                PROCESO_BAJA = true;
                                forma.Dispose();
                                forma = null;
                                return true;
                            }
                            forma.Dispose();
                            forma = null;
                        }
                    }
                    else
                    {
                        FormMensaje forma = new FormMensaje("ERROR",
                                                            "\r\nEsta materia ya tiene calificación." + 
                                                            "\r\nLa calificación es: " + materia.calificacion);
                        forma.TopMost = true;
                        forma.ShowDialog();
                        forma.Dispose();
                        forma = null;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the registration of the subject stored in MATERIA_BAJA, so it relies on
        /// oprimeBotonAlumno having set it. PROCESO_BAJA is not reset here.
        /// </summary>
        private void procesoBaja()
        {
            string mensaje = darDeBajaRegistro(MATERIA_BAJA);
            if (mensaje == "Bien")
            {
                // Títulos (3), regularizaciones (4) and derechos de pasantia (5) are reloaded; any
                // other list is redisplayed as it is.
                if (TIPO_LISTA_MOSTRADA == 3)
                {
                    cargaTitulos();
                }
                else if (TIPO_LISTA_MOSTRADA == 4)
                {
                    cargaRegularizaciones();
                }
                else if (TIPO_LISTA_MOSTRADA == 5)
                {
                    cargaDerechosDePasantia();
                }
                muestraListaAlumnos(TIPO_LISTA_MOSTRADA);
            }
            else
            {
                // On failure the message is shown unchanged, including its "ERROR:" prefix, and
                // the list is redisplayed without a reload.
                FormMensaje forma = new FormMensaje("ERROR", mensaje);
                forma.ShowDialog();
                forma.Dispose();
                forma = null;
                muestraListaAlumnos(TIPO_LISTA_MOSTRADA);
            }
        }


        /// <summary>
        /// Ends the first running process whose name starts with the given prefix and returns true,
        /// or returns false when none matches. The return inside the loop means at most one process
        /// is ended per call, and an exception from Kill is not caught here.
        /// </summary>
        private static bool KillAdobe(string name)
        {
            foreach (var process in Process.GetProcesses().Where(
                clsProcess => clsProcess.ProcessName.StartsWith(name)))
            {
                process.Kill();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists all print jobs through WMI's Win32_PrintJob. The text before the first comma of a
        /// job's Name is its printer, which is compared without regard to case with the default
        /// printer. It returns true when a matching job's Document contains "solicitud_examen". Any
        /// exception, such as a null property or WMI being unavailable, ends in false.
        /// </summary>
        bool ChecaPrintJobsCollection()
        {
            string printer = GetDefaultPrinter();
            try
            {
                string query = "SELECT * FROM Win32_PrintJob";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection coll = searcher.Get();

                foreach (ManagementObject printJob in coll)
                {
                    string nombre = printJob.Properties["Name"].Value.ToString();
                    string nombre_printer = nombre.Split(',')[0];
                    string documento = printJob.Properties["Document"].Value.ToString();
                    // When no default printer is found, printer is empty and matches only a job
                    // whose printer part is empty.
                    if (string.Compare(nombre_printer, printer, true) == 0)
                    {
                        if (documento.Contains("solicitud_examen"))
                            return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Walks the installed printers with a single PrinterSettings instance, setting each name
        /// and checking IsDefaultPrinter. The first match is returned, or an empty string when none
        /// is the default.
        /// </summary>
        private string GetDefaultPrinter()
        {
            PrinterSettings settings = new PrinterSettings();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.IsDefaultPrinter) return printer;
            }
            return string.Empty;
        }

        private bool validaMateria(Materia materia)
        {
            if (materia.clave_tipo_examen == 4 &&
                materia.extra && materia.permiso == TipoPermiso.Ninguno)
            {
                FormMensaje forma = new FormMensaje("ERROR", "\r\nHaz agotado el número de exámenes a regularización disponibles para esta materia." +
                                                             "\r\nPara poder presentarla debes tramitar un permiso especial.");
                forma.TopMost = true;
                forma.ShowDialog();
                forma.Dispose();
                forma = null;
                return false;
            }
            else if (materia.clave_tipo_examen == 4 &&
                materia.todos_extra && materia.permiso == TipoPermiso.Ninguno)
            {
                FormMensaje forma = new FormMensaje("ERROR", "\r\nHaz agotado el número de exámenes a regularización disponibles en tu carrera." +
                                                             "\r\nPara poder presentar esta materia debes tramitar un permiso especial.");
                forma.TopMost = true;
                forma.ShowDialog();
                forma.Dispose();
                forma = null;
                return false;
            }
            else if (materia.clave_tipo_examen == 5 &&
                     materia.permiso == TipoPermiso.Ninguno)
            {
                FormMensaje forma = new FormMensaje("ERROR", "\r\nEsta materia sólo la puedes presentar como  Derecho de Pasantía." +
                                                             "\r\nPara poder presentarla debes tramitar este permiso.");
                forma.TopMost = true;
                forma.ShowDialog();
                forma.Dispose();
                forma = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a notice only outside the títulos list and only when the subject is revalidated
        /// under another key. With an empty or null info_mas_materias_revalidadas, the result stays
        /// empty even for a revalidated subject.
        /// </summary>
        private string obtenMensajeRevalidacion(Materia materia)
        {
            string mensaje = "";
            if (TIPO_LISTA_MOSTRADA != 3)
            {
                if (materia.clave_revalidada != materia.clave)
                {
                    string revalidadas = "";
                    if (materia.info_mas_materias_revalidadas != null)
                    {
                        if (materia.info_mas_materias_revalidadas != "")
                        {
                            // Entries are separated by '~', and the second '⌂'-separated field of
                            // each is taken as a name. An entry without '⌂' makes the [1] index
                            // throw.
                            string[] aux = materia.info_mas_materias_revalidadas.Split('~');
                            for (int i = 0; i < aux.Length; i++)
                            {
                                revalidadas += " ," + aux[i].Split('⌂')[1];
                            }
                            // Replaces the last separator with " y ". Example: names A and B give
                            // " ,A ,B", then " ,A ~,B", then " ,A  y B". A single name A gives "
                            // y A".
                            revalidadas = revalidadas.Insert(revalidadas.LastIndexOf(','), "~");
                            revalidadas = revalidadas.Replace("~,", " y ");
                            mensaje = "\r\nEsta materia está revalidada con " + materia.nombre_revalidada + revalidadas + ".";
                        }
                    }
                }
            }
            return mensaje;
        }

        /// <summary>
        /// When oprimeBotonAlumno returns false, nothing on screen changes. On true it hides the
        /// capture and exit buttons, shows the clock image and starts timerDarDeAlta.
        /// </summary>
        private void buttonCaptura_Click(object sender, EventArgs e)
        {
            if (oprimeBotonAlumno())
            {
                buttonCaptura.Visible = false;
                buttonSalir.Visible = false;
                pictureBoxRELOJ.Visible = true;

                timerDarDeAlta.Start();            
            }
        }

    }
}
