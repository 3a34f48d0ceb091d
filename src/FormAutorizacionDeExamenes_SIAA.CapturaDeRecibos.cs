/*
 * Validates a student for exam authorization, loads subjects with a sinodal change into the shared
 * MATERIAS list, and records an exam permission when a receipt is captured. validaAlumno reads the
 * enrollment row into the shared ALUMNO object and then checks status, payment through
 * RevisionPagosAlumno and the regularization limit. cargaMaterias_CambioSinodalSimples builds
 * Materia objects, resolves modality and revalidated subject through obtenDatosRevalidacion, and
 * adds each one only if verificaMateria finds no clash. capturaNoDeRecibo takes the lowest unused
 * receipt for the exam type and calls darDeAltaRegistros, which finds or creates an exam group and
 * inserts the student row. quitaPermiso removes a permission unless a receipt or a professor
 * payment order blocks it, and these methods read the cycle fields CICLO_TITULOS, CICLO_REGUS and
 * CICLO_PASANTIAS, so those must hold the current cycle.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management; //Identificadores MAC

using ExisteMateriaPlanEstudios;
using AlumnosPagos_Revision; //Dll para revisar pagos de los alumnos

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        /// <summary>
        /// Collapses three registration columns into RegAdmFO row by row: if any of them is exactly
        /// "ET", RegAdmFO becomes "ET"; otherwise the first non-empty value among RegAdmTitulo,
        /// RegAdmExtra and the existing RegAdmFO wins. For example FO "A", Extra "" and Titulo "B"
        /// gives "B". The table must contain all three columns, or the row indexer throws.
        /// </summary>
        public void UnificarColumnasConET(ref DataTable tabla)
        {
            foreach (DataRow fila in tabla.Rows)
            {
                // DBNull values turn into empty strings through ToString, so an empty cell and a
                // missing value are treated the same.
                string regFO = fila["RegAdmFO"]?.ToString();
                string regExtra = fila["RegAdmExtra"]?.ToString();
                string regTitulo = fila["RegAdmTitulo"]?.ToString();

                // Si alguna contiene 'ET', se marca directamente
                if (regFO == "ET" || regExtra == "ET" || regTitulo == "ET")
                {
                    // Only RegAdmFO is rewritten; the other two columns keep their values.
                    fila["RegAdmFO"] = "ET";
                }
                else
                {
                    // No hay ET, se aplica la lógica de prioridad: Titulo > Extra > RegAdmFO
                    object valor = regFO;

                    if (!string.IsNullOrEmpty(regTitulo))
                        valor = regTitulo;
                    else if (!string.IsNullOrEmpty(regExtra))
                        valor = regExtra;

                    // When all three are empty, regFO is the empty string, so an empty string is
                    // written back in place of DBNull.
                    fila["RegAdmFO"] = valor;
                }
            }
        }

        /// <summary>
        /// Hands the payment check to RevisionPagosAlumno with the connection string and the
        /// clave_unica and generacion held in ALUMNO. Only the exact reply "bien" counts as paid,
        /// so any other text, including an error message, counts as not up to date.
        /// </summary>
        private bool revisaPagoDelAlumnoEnElCicloEscolar(string clave_estatus)
        {
            AlumnosPagos_Revision.RevisionPagosAlumno alumnoPago;

            // ALUMNO.generacion must already be loaded; validaAlumno assigns it before it calls
            // this method.
            alumnoPago = new AlumnosPagos_Revision.RevisionPagosAlumno(CADENA_CONEXION, ALUMNO.clave_unica.ToString(), ALUMNO.generacion.ToString(),clave_estatus);

            string mensaje = alumnoPago.revisionPagosAlCorriente();

            if (mensaje == "bien") return true;
            else return false;
        }

        /// <summary>
        /// Loads the enrolled-student row, copies name, career, plan and generation into ALUMNO and
        /// the two regularization limits into the shared constants, then returns the first check
        /// that fails. No row gives NoSePudoCargarLaLista, a status outside the allowed set gives
        /// NoInscrito, and unpaid fees give NoPagoColegiatura. For exam type 4, reaching the plan
        /// limit gives SeTerminaronLosRegus, or SeTerminaronLosRegus_AlumnoValido when
        /// CONSIDERA_N_MAX_REGUS is false. If every check passes, the result is AlumnoValidado.
        /// </summary>
        private Respuesta validaAlumno(decimal tipo_examen)
        {
            DataTable datos = datosDelAlumnoInscritoTableAdapter.GetData(ALUMNO.clave_unica);
            // When several rows come back, only the first one is used.
            if (datos.Rows.Count>0)
            {
                string estatus=datos.Rows[0]["clave_estatus"].ToString();
                ALUMNO.nombre = datos.Rows[0]["apellido_paterno"].ToString() + " " + datos.Rows[0]["apellido_materno"].ToString() + " " + datos.Rows[0]["nombre"].ToString();
                // The entry date is month 8, day 1 of the generation year; a generation that is
                // empty or not numeric throws here.
                ALUMNO.fecha_ingreso = new DateTime(Convert.ToInt32(datos.Rows[0]["generacion"].ToString()), 8, 1);
                ALUMNO.clave_carrera = datos.Rows[0]["clave_carrera"].ToString();
                ALUMNO.nombre_carrera = datos.Rows[0]["nombre_carrera"].ToString();
                ALUMNO.clave_plan_estudios = datos.Rows[0]["clave_plan_estudios"].ToString();
                ALUMNO.generacion = Convert.ToInt32(datos.Rows[0]["generacion"].ToString());
                // These shared limits are overwritten on each validation and hold the values of
                // the last student loaded; an empty column makes Convert.ToInt32 throw.
                CTE_N_MAX_REGUS_POR_MATERIA =Convert.ToInt32(datos.Rows[0]["Regularizacion_materia"].ToString());
                CTE_N_EXA_REGUS_MAX =Convert.ToInt32(datos.Rows[0]["Regularizaciones_plan"].ToString());

                // Status codes are compared as text, and only these ten codes let the student
                // through.
                bool enviable = estatus == "1" || estatus == "7" || estatus == "8" || estatus == "11" || estatus == "12" || estatus == "13" || estatus == "14" || estatus == "16" || estatus == "17" || estatus=="18";
                // The payment check runs even when the status already fails; in the result, a
                // failed status takes precedence over an unpaid one.
                bool aldia = revisaPagoDelAlumnoEnElCicloEscolar(estatus);

                if (!enviable || !aldia)
                {
                    if (!enviable) {  return Respuesta.NoInscrito; }
                    else { return Respuesta.NoPagoColegiatura;}
                }

                if (tipo_examen == 4)
                {
                    // The count comes from numero_regularizaciones in the first row;
                    // ALUMNO.clave_area_especializacion is read as already set, because this
                    // method does not assign it.
                    int regus_presentadas = Convert.ToInt32(buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter.GetData(ALUMNO.clave_unica, ALUMNO.clave_carrera,ALUMNO.fecha_ingreso,ALUMNO.clave_area_especializacion, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion).Rows[0]["numero_regularizaciones"]);
                    // With a limit of 3, a student with 3 presented is stopped and one with 2
                    // passes.
                    if (regus_presentadas >= CTE_N_EXA_REGUS_MAX)
                    {
                        if (CONSIDERA_N_MAX_REGUS) return Respuesta.SeTerminaronLosRegus;
                        else return Respuesta.SeTerminaronLosRegus_AlumnoValido;
                    }
                }
            }
            else
            {
                return Respuesta.NoSePudoCargarLaLista;
            }
            return Respuesta.AlumnoValidado;
        }

        


        /// <summary>
        /// Queries the current student's sinodal-change subjects for the title or regularization
        /// cycle and turns each row into a Materia with its authorized professor and approver. It
        /// then resolves modality and revalidation, attaches any captured receipt and grade, and
        /// appends the subject to MATERIAS unless verificaMateria finds it is already there.
        /// Returns true whenever the query returned rows, even if none were added. Any other enum
        /// value leaves the cycle fields empty and uses exam type 0 in the query.
        /// </summary>
        private bool cargaMaterias_CambioSinodalSimples(TipoCambioSinodal tipo_cambio_sinodal)
        {
            decimal clave_tipo_examen = 0;
            decimal mes=0;
            string clave_ciclo_escolar = "";
            string periodo = "";
            if (tipo_cambio_sinodal == TipoCambioSinodal.Titulo)
            {
                // The query uses 4 for titles and 5 for regularizations, while the Materia objects
                // built below get 3 and 4, the codes that capturaNoDeRecibo, darDeAltaRegistros
                // and quitaPermiso branch on.
                clave_tipo_examen = 4;
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else if (tipo_cambio_sinodal == TipoCambioSinodal.Regularizacion)
            {
                clave_tipo_examen = 5;
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            DataTable materias = cambiosDeSinodalTableAdapter.GetData(ALUMNO.clave_unica, clave_ciclo_escolar, periodo, mes, clave_tipo_examen);
            if (materias.Rows.Count > 0)
            {
                for (int i = 0; i < materias.Rows.Count; i++)
                {
                    Materia nueva = new Materia();
                    nueva.clave = Convert.ToInt32(materias.Rows[i]["clave_materia"].ToString());
                    nueva.nombre = materias.Rows[i]["nombre"].ToString();
                    // materia_comun is false only for "0", "FALSE" or "FALSO" in any letter case;
                    // any other text, including an empty value, counts as common.
                    nueva.materia_comun = materias.Rows[i]["materia_comun"].ToString().ToUpper()== "0" || materias.Rows[i]["materia_comun"].ToString().ToUpper() == "FALSE" || materias.Rows[i]["materia_comun"].ToString().ToUpper() == "FALSO" ? false : true;
                    nueva.plan_estudios = ALUMNO.clave_plan_estudios;
                    nueva.duracion_examen = materias.Rows[i]["duracion_examen"].ToString();

                    // Subjects loaded through a sinodal change are never marked as extraordinary.
                    nueva.extra = false;
                    nueva.todos_extra = false;

                    if (tipo_cambio_sinodal == TipoCambioSinodal.Titulo)
                    {
                        nueva.clave_tipo_examen = 3;
                        nueva.permiso = TipoPermiso.Titulo_CambioSinodal;
                    }
                    else if (tipo_cambio_sinodal == TipoCambioSinodal.Regularizacion)
                    {
                        nueva.clave_tipo_examen = 4;
                        nueva.permiso = TipoPermiso.Regularizacion_CambioSinodal;
                    }
                    // A missing or non-numeric RPE for the professor or the approver throws here
                    // and stops the whole load.
                    nueva.rpe_profesor = Convert.ToInt32(materias.Rows[i]["rpe_profesor_autorizado"].ToString());
                    nueva.nombre_profesor = materias.Rows[i]["nombre_profesor"].ToString();
                    nueva.abreviatura = materias.Rows[i]["abreviatura"].ToString();
                    nueva.rpe_autorizo_permiso = Convert.ToInt32(materias.Rows[i]["rpe_autorizo"].ToString());
                    nueva.nombre_autorizo_permiso = materias.Rows[i]["nombre_autorizo"].ToString();
                    nueva.abreviatura_autorizo = materias.Rows[i]["abreviatura_autorizo"].ToString();
                    nueva.fecha_autorizo = materias.Rows[i]["fecha_autorizacion"].ToString();

                    //Obtenermos el ultimo profesor, para cuando se ocupe el id_tipo_modalidad.
                    obtenUltimoProfesor(ref nueva); //Obtenemos el profesor anterior

                    // A temporary revalidation takes priority: the "REVALIDACION:" prefix tells
                    // obtenDatosRevalidacion to keep this modality instead of reading it from the
                    // row, and that method strips the prefix.
                    DataTable revalidaciones_temporales = buscaRevalidacionTemporalTableAdapter.GetData(ALUMNO.clave_unica, nueva.clave);
                    if (revalidaciones_temporales.Rows.Count > 0)
                    {
                        nueva.id_tipo_modalidad = "REVALIDACION:" + revalidaciones_temporales.Rows[0]["id_tipo_modalidad"].ToString(); //2, 5, 6
                        nueva.clave_revalidada_temporal = Convert.ToInt32(revalidaciones_temporales.Rows[0]["clave_materia_inscribir"].ToString());
                        nueva.clave_tipo_autorizacion = Convert.ToInt32(revalidaciones_temporales.Rows[0]["clave_tipo_autorizacion"].ToString());
                    }
                    else
                    {
                        // An empty modality in the row defaults to 5 for the normal-revalidation
                        // lookup; for example "" gives 5 and " 2 " gives 2.
                        decimal id_tipo_modalidad = materias.Rows[i]["id_tipo_modalidad"].ToString().Trim() == "" ? 5 : Convert.ToInt32(materias.Rows[i]["id_tipo_modalidad"].ToString().Trim()); //Tienes que poner número de la especialización
                        DataTable revalidadas_normales = buscaRevalidacionNormalTableAdapter.GetData(ALUMNO.clave_unica, nueva.clave, id_tipo_modalidad);
                        if (revalidadas_normales.Rows.Count > 0)
                        {
                            try
                            {
                                // When the revalidated key differs from the subject key, the "YA
                                // TIENE:" prefix set just after it makes the second
                                // obtenDatosRevalidacion call below keep that key; a non-numeric
                                // key falls into the catch and resets clave_revalidada to 0.
                                nueva.clave_revalidada = Convert.ToInt32(revalidadas_normales.Rows[0]["clave_materia_revalidacion_normal"].ToString());
                                if (nueva.clave_revalidada != nueva.clave)
                                {
                                    obtenDatosRevalidacion(ref nueva, materias.Rows[i]);
                                    nueva.id_tipo_modalidad = "YA TIENE:REVALIDACION:5"; //2, 5
                                }
                            }
                            catch { nueva.clave_revalidada = 0; }
                        }
                    }

                    // Runs for every subject. For tagged modalities it only strips the prefixes;
                    // otherwise it resolves modality and revalidated key from the row.
                    obtenDatosRevalidacion(ref nueva, materias.Rows[i]);
                    // The receipt and grade lookups use the same cycle, period and month as the
                    // subject query.
                    obtenNoReciboSiLoHay(ref nueva, clave_ciclo_escolar, periodo, mes);
                    obtenCalificacionSiLaHay(ref nueva, clave_ciclo_escolar, periodo, mes);
                    nueva.seleccionada = false;

                    // Passing 0 skips the extra revalidated-key check in verificaMateria.
                    if (verificaMateria(nueva,0))
                    {
                        MATERIAS.Add(nueva);
                    }
                }

                return true;
            }
            else return false;
            
        }

        /// <summary>
        /// Returns false when any subject already in MATERIAS has the new subject's key, its
        /// revalidated key (checked only when the new subject has a revalidation) or the given
        /// fue_revalidada when that is non-zero. Otherwise it returns true, and it also returns
        /// true for an empty list. For example, subject 120 revalidated as 340 is rejected if 340
        /// is already listed.
        /// </summary>
        private bool verificaMateria(Materia nueva,decimal fue_revalidada)
        {
            for (int i = 0; i < MATERIAS.Count; i++)
            {
                Materia m_lista=(Materia)MATERIAS[i];
                if (nueva.sin_revalidacion == false)
                {
                    if(m_lista.clave == nueva.clave_revalidada) return false;
                }
                if (fue_revalidada != 0)
                {
                    if (m_lista.clave == fue_revalidada) return false;
                }
                if(m_lista.clave == nueva.clave) return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the professor's status, then picks the unused receipt with the lowest
        /// numero_recibo from the table for the exam type: 3 for titles, 4 for regularizations,
        /// anything else DP. It then registers the exam with that receipt. Returns "Bien" or an
        /// "ERROR:" message; the receipt row itself is not marked as used in this method.
        /// </summary>
        public string capturaNoDeRecibo(Materia materia)
        {
            string mensaje="";
            mensaje = validaEstatusProfesor(materia);
            if (mensaje == "Bien")
            {
                DataTable table_recibos = materia.clave_tipo_examen == 3 ? RECIBOS_DE_PAGO_TIT : materia.clave_tipo_examen == 4 ? RECIBOS_DE_PAGO_REG : RECIBOS_DE_PAGO_DP;
                DataRow[] datarows = table_recibos.Select("recibo_usado = 0", "numero_recibo");
                if (datarows.Length > 0)
                {
                    RECIBO_RECIEN_ASIGNADO = "";
                    try
                    {
                        // RECIBO_RECIEN_ASIGNADO is set whenever darDeAltaRegistros returns, even
                        // with an error message; only an exception clears it.
                        mensaje = darDeAltaRegistros(materia, datarows[0]["numero_recibo"].ToString());
                        RECIBO_RECIEN_ASIGNADO = datarows[0]["numero_recibo"].ToString();
                    }
                    catch {
                        mensaje = "ERROR: No se ha podido realizar esta operación.";
                        RECIBO_RECIEN_ASIGNADO = "";
                    }
                }
                else
                {
                    mensaje = "ERROR: Falta pagar el examen.";
                }
            }
            return mensaje;
        }

        /// <summary>
        /// Looks up the professor by RPE and checks only the first row. Status codes 9, 10, 12 and
        /// 14 block the exam with a message naming the status, any other code returns "Bien", and
        /// no row returns an error.
        /// </summary>
        private string validaEstatusProfesor(Materia materia)
        {
            string mensaje = "";
            DataTable estatus_profesor = buscaEstatusProfesorTableAdapter.GetData(materia.rpe_profesor);
            if (estatus_profesor.Rows.Count > 0)
            {
                string clave_estatus = estatus_profesor.Rows[0]["clave_estado_profesor"].ToString();
                if (clave_estatus == "9" || clave_estatus == "10" || clave_estatus == "12" || clave_estatus == "14") mensaje = "ERROR: El estatus actual del profesor es de: "+ estatus_profesor.Rows[0]["nombre"].ToString() + ".\r\nPara poder presentar este examen, debes tramitar un cambio de sinodal.";
                else mensaje = "Bien";
            }
            else
            {
                mensaje = "ERROR: No se han encontrado los datos completos del profesor";
            }
            return mensaje;
        }

        /// <summary>
        /// Chooses the subject key, common flag and plan to register, then picks the cycle and the
        /// career and group for the exam group. For modalities 6 and 2 it records a
        /// temporary-revalidation or conditioned-subject permission, then finds or creates the
        /// professor's exam group and inserts the student with the receipt. Each adapter call
        /// writes on its own, so an exception partway through leaves the earlier writes in place;
        /// capturaNoDeRecibo catches such exceptions.
        /// </summary>
        private string darDeAltaRegistros(Materia materia,string no_recibo)
        {
            // A newly created group starts with one enrolled student.
            int numero_alumnos_inscritos = 1;
            string clave_ciclo_escolar="";
            string periodo="";
            decimal mes = 0;
            bool materia_comun_aux=false;
            // "001" and "000" are used when none of the lookups below finds a career or group.
            string clave_carrera_grupo = "001";
            string clave_grupo = "000";
            decimal clave_materia_aux=0;
            decimal clave_materia_revalidada_aux=0;

            // With no revalidation or with modality 5 or 6, the exam is registered under the
            // subject's own key; otherwise the two keys swap roles. For example clave 120,
            // clave_revalidada 340 and modality "2" give clave_materia_aux 340 and
            // clave_materia_revalidada_aux 120.
            clave_materia_aux = materia.sin_revalidacion || materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6" ? materia.clave : materia.clave_revalidada;
            clave_materia_revalidada_aux = materia.sin_revalidacion || materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6" ? materia.clave_revalidada : materia.clave;

            materia_comun_aux = materia.sin_revalidacion || materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6" ? materia.materia_comun : materia.materia_comun_revalidada;
            string plan_estudios_aux = materia.sin_revalidacion || materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6" ? materia.plan_estudios : materia.plan_estudios_revalidado;

                    if (materia.clave_tipo_examen == 3)
                    {
                        clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                        periodo = CICLO_TITULOS.periodo;
                        mes = CICLO_TITULOS.mes;
                        // For dependency "019", career and group come from the student's title
                        // inscription, padded to three digits, so "7" becomes "007".
                        if (ID_DEPENDENCIA == "019")
                        {
                            DataTable materia_carrera_inscrita = buscaGrupoInscripcionAlumnoTituloTableAdapter.GetData(ALUMNO.clave_unica, clave_ciclo_escolar, periodo, clave_materia_aux);
                            if (materia_carrera_inscrita.Rows.Count > 0)
                            {
                                clave_carrera_grupo = materia_carrera_inscrita.Rows[0]["clave_carrera_materia"].ToString().Trim().PadLeft(3, '0');
                                clave_grupo = materia_carrera_inscrita.Rows[0]["clave_grupo"].ToString().Trim().PadLeft(3, '0');
                            }
                        }
                        /*Esto es usado por si el alumnno está llevando una extraordinario  de alguna materia, no puede seguir llevandolo*/
                        /*Pero si se puede autorizar disque para titulo, se coloca la carrera del alumno*/
                        else if (materia_comun_aux == false)
                        {
                            // Only the career comes from this lookup; the group stays "000".
                            DataTable carreras_grupo = buscaCarreraGrupoTableAdapter.GetData(clave_materia_aux, clave_ciclo_escolar, periodo);
                            if (carreras_grupo.Rows.Count > 0) clave_carrera_grupo = carreras_grupo.Rows[0]["clave_carrera_materia"].ToString().Trim().PadLeft(3, '0');
                        }
                    }
                    else
                    {
                        /*Esto es por si es una materia que compartida*/
                        if (materia_comun_aux == false)
                        {
                            // The student's own career is used if it offers the subject, otherwise
                            // the first career returned; when the subject has no careers, the
                            // revalidated key is tried the same way. plan_estudios_aux must be
                            // numeric.
                            DataTable carreras_materia = buscaCarreraMateriaTableAdapter.GetData(clave_materia_aux, Convert.ToInt32(plan_estudios_aux));
                            if (carreras_materia.Rows.Count > 0)
                            {

                                DataRow[] rows = carreras_materia.Select(" clave_carrera = '" + ALUMNO.clave_carrera + "' ");
                                if (rows.Length > 0) clave_carrera_grupo = ALUMNO.clave_carrera;
                                else clave_carrera_grupo = carreras_materia.Rows[0]["clave_carrera"].ToString();
                            }
                            else
                            {
                                DataTable carreras_materia_revalidada = buscaCarreraMateriaTableAdapter.GetData(clave_materia_revalidada_aux, Convert.ToInt32(plan_estudios_aux));
                                if (carreras_materia_revalidada.Rows.Count > 0)
                                {
                                    DataRow[] rows = carreras_materia_revalidada.Select(" clave_carrera = '" + ALUMNO.clave_carrera + "' ");
                                    if (rows.Length > 0) clave_carrera_grupo = ALUMNO.clave_carrera;
                                    else clave_carrera_grupo = carreras_materia_revalidada.Rows[0]["clave_carrera"].ToString();
                                }
                            }

                        }
                        // Exam type 4 uses the regularization cycle, and any other non-title type
                        // uses the internship cycle.
                        clave_ciclo_escolar = materia.clave_tipo_examen == 4 ? CICLO_REGUS.clave_ciclo_escolar : CICLO_PASANTIAS.clave_ciclo_escolar;
                        periodo = materia.clave_tipo_examen == 4 ? CICLO_REGUS.periodo : CICLO_PASANTIAS.periodo;
                        mes = materia.clave_tipo_examen == 4 ? CICLO_REGUS.mes : CICLO_PASANTIAS.mes;
                    }
                    //revisar si en la tabla RegularizacionesPermiso, Titulos_Permiso ó PermisoPasanteCarrera ya existe tal alumno y agregarlo o hacer la actualización del 
                    // Revisar id_tipo_modalidad para hacer el traspaso a la tabla RevalidacionesTemporales, ó insertarlo o actualizarlo.
                    if (materia.id_tipo_modalidad == "6")
                    {
                        // Modality 6 inserts a temporary-revalidation permission, or, if one
                        // already exists for the same keys, only updates its authorization type.
                        DataTable revalidacion_temporal=revalidacionesTemporalesTableAdapter.GetData(ALUMNO.clave_unica, clave_ciclo_escolar, periodo, clave_materia_aux,
                                ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion,materia.clave_revalidada_temporal.ToString());
                        if(revalidacion_temporal.Rows.Count < 1) revalidacionesTemporalesTableAdapter.InsertarPermisoParaPresentarExamen(ALUMNO.clave_unica, materia.clave_revalidada_temporal, clave_ciclo_escolar, periodo,
                                clave_materia_aux, materia.clave_tipo_autorizacion, ALUMNO.clave_carrera,
                                Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion);
                        else revalidacionesTemporalesTableAdapter.ActualizaTipoAutorizacion(materia.clave_tipo_autorizacion, ALUMNO.clave_unica, clave_ciclo_escolar, periodo,
                                clave_materia_aux, ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion, materia.clave_revalidada_temporal.ToString());
                    }
                    /*Esta parte es para Materias Condicionadas en lugar de que se vaya a la revalidación temporal va a la tabla de PermisoDeMateriasCondicionadasTableAdpater*/
                    else if (materia.id_tipo_modalidad == "2")
                    {
                        // Modality 2 inserts a conditioned-subject permission only when none
                        // exists; an existing one is left as it is.
                        DataTable permiso_condicionada=permisoDeMateriaCondicionadaTableAdapter.GetData( clave_ciclo_escolar, clave_materia_aux, ALUMNO.clave_unica, periodo, ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion);
                        if (permiso_condicionada.Rows.Count < 1) permisoDeMateriaCondicionadaTableAdapter.Insertar(ALUMNO.clave_unica, clave_materia_aux, clave_ciclo_escolar, periodo, materia.clave_tipo_autorizacion, mes,
                                    ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion);
                    }
                    // A returned row with an empty clave_unica is treated as a group with no
                    // students: it is removed and a fresh group number is taken.
                    DataTable grupo = buscaGrupoTableAdapter.GetData(clave_ciclo_escolar, periodo, mes, materia.rpe_profesor, clave_materia_aux,clave_carrera_grupo, materia.clave_tipo_examen, clave_grupo);
                    string clave_grupo_examen = "";
                    bool agregaGrupo=false;
                    if (grupo.Rows.Count == 0) agregaGrupo = true;
                    else
                    {
                        if (grupo.Rows[0]["clave_unica"].ToString() == "")
                        {
                            agregaGrupo = true;
                            clave_grupo_examen = grupo.Rows[0]["clave_grupo"].ToString();
                            /*Antes de agregar el grupo, de una vez podemos ver si no hay un grupo sin alumno, para poder agregar directamente a este
                             *si es que no, agregamos directamente a este grupo*/
                        }
                    }
                    if (agregaGrupo == true)
                    {
                        if(clave_grupo_examen != "") buscaGrupoTableAdapter.Quita(clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen, materia.rpe_profesor, clave_materia_aux, clave_grupo,clave_grupo_examen);
                        // The new group number is the highest existing one plus one.
                        clave_grupo_examen = obtenGrupoSiguiente(materia.clave_tipo_examen, clave_materia_aux, clave_ciclo_escolar, periodo, mes);
                        // A group whose professor payment order was already issued cannot be
                        // changed, so its message is returned before the group and student tables
                        // are written.
                        string mensaje_modificacion=validaModificacion(clave_materia_aux, clave_grupo_examen, materia, clave_ciclo_escolar, periodo, mes);
                        if (mensaje_modificacion == "Bien") gruposExamenesTableAdapter.Agrega(materia.rpe_profesor,
                        clave_materia_aux, clave_grupo_examen, clave_ciclo_escolar, periodo, mes,
                        numero_alumnos_inscritos, materia.clave_tipo_examen,
                        clave_carrera_grupo,materia_comun_aux, Convert.ToInt32(plan_estudios_aux),
                        clave_grupo);
                        else return mensaje_modificacion;
                    }
                    else
                    {
                        clave_grupo_examen = grupo.Rows[0]["clave_grupo"].ToString();
                        string mensaje_modificacion = validaModificacion(clave_materia_aux, clave_grupo_examen, materia, clave_ciclo_escolar, periodo, mes);
                        // Reusing a group adds one to the alumnos_inscritos value that was read,
                        // so 4 becomes 5.
                        if (mensaje_modificacion == "Bien") gruposExamenesTableAdapter.Actualiza((Convert.ToInt32(grupo.Rows[0]["alumnos_inscritos"].ToString()) + 1),
                            materia.rpe_profesor, clave_materia_aux,
                            clave_grupo_examen, clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen,
                            clave_grupo);
                        else return mensaje_modificacion;
                    }
                    // id_tipo_modalidad must be a plain numeric code by this point, or
                    // Convert.ToInt32 throws.
                    alumnosExamenesTableAdapter.Agregar(ALUMNO.clave_unica, clave_materia_aux,
                        clave_grupo_examen, clave_ciclo_escolar, periodo, mes, no_recibo, materia.rpe_profesor,
                        materia.clave_tipo_examen, ALUMNO.clave_carrera, materia_comun_aux,Convert.ToInt32(materia.id_tipo_modalidad), 
                        Convert.ToInt32(ALUMNO.clave_plan_estudios),clave_grupo,ALUMNO.generacion);

            return "Bien";
        }

        /// <summary>
        /// Returns an error when the matching group already has a non-empty orden_pago, and "Bien"
        /// otherwise, including when no group is found. Only the first row is checked.
        /// </summary>
        private string validaModificacion(decimal clave_materia, string clave_grupo, Materia materia, string clave_ciclo_escolar,string periodo,decimal mes)
        {
            DataTable grupo = buscaYEliminaGrupoTableAdapter.GetData(materia.rpe_profesor, clave_materia, clave_grupo, clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen);
            if (grupo.Rows.Count > 0) if (grupo.Rows[0]["orden_pago"].ToString() != "") return "ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida";
            return "Bien";
        }

        /// <summary>
        /// Returns "grupo,inscritos" for the first group whose clave_carrera_grupo equals the
        /// student's career, for example "002,5", or "-1" when none matches, so a caller must split
        /// on the comma.
        /// </summary>
        private string buscaGrupoDeLaCarrera(DataTable grupos,string alumno_clave_carrera)
        {
           for (int i = 0; i < grupos.Rows.Count; i++)
           {
               if (grupos.Rows[i]["clave_carrera_grupo"].ToString() == alumno_clave_carrera) return grupos.Rows[i]["clave_grupo"].ToString() + "," + grupos.Rows[i]["alumnos_inscritos"].ToString();
           }
            return "-1";
        }

        /// <summary>
        /// Takes the highest existing group plus one, padded to three digits, so "009" gives "010";
        /// with no row the result is "001", and an empty or non-numeric clave_grupo throws.
        /// </summary>
        private string obtenGrupoSiguiente(decimal tipo_examen, decimal clave_materia, string clave_ciclo_escolar, string periodo, decimal mes)
        {
            string clave_grupo = "001";
            int int_num = 0;
            DataTable grupo_siguiente = buscaGrupoMasAltoTableAdapter.GetData(clave_ciclo_escolar, periodo, mes, tipo_examen, clave_materia);
            if (grupo_siguiente.Rows.Count > 0)
            {
                int_num = Convert.ToInt32(grupo_siguiente.Rows[0]["clave_grupo"].ToString()) + 1;
                clave_grupo = int_num.ToString().PadLeft(3, '0');
            }
            return clave_grupo;
        }

        /// <summary>
        /// Fills in modality, authorization type and revalidated subject for a Materia from its
        /// data row, following markers left by the caller: a "REVALIDACION:" prefix keeps the
        /// modality already set, and "YA TIENE:" also keeps clave_revalidada. It ends by setting
        /// sin_revalidacion, the revalidated name, plan and common flag. omiteEstoModalidad stops a
        /// revalidated key that is already known from being replaced.
        /// </summary>
        private void obtenDatosRevalidacion(ref Materia materia, DataRow info)
        {
            bool EntraModalidad = true;
            bool omiteEstoModalidad=false;

            if (!string.IsNullOrEmpty(materia.id_tipo_modalidad)) 
                if (materia.id_tipo_modalidad.Contains("REVALIDACION:")) EntraModalidad = false;

            if (EntraModalidad == true) //Carranza(2),Especialidades(5),Especialidades con permiso(6),
            {
                // With no modality in the row, fallbacks are tried column by column:
                // id_tipo_modalidad_AluExa, then id_tipo_modalidad_RegistroAlumno, then the
                // extraordinary-regularization table. Each catch fires when that column does not
                // exist in the row's table, which lets the method work with rows from different
                // queries.
                if (info["id_tipo_modalidad"].ToString().Trim() == "") //id_tipo_modalidad, //clave_tipo_autorizacion
                {
                    try
                    {
                        if (info["id_tipo_modalidad_AluExa"].ToString().Trim() != "")
                            materia.id_tipo_modalidad = info["id_tipo_modalidad_AluExa"].ToString().Trim();
                        else materia.id_tipo_modalidad = "4"; //Ninguno
                    }
                    catch
                    {
                        try
                        {
                            // Only the value 5 is taken from this column; any other value leaves
                            // the modality unchanged.
                            if(info["id_tipo_modalidad_RegistroAlumno"].ToString().Trim()=="5")
                            {
                                materia.id_tipo_modalidad = "5"; // Especializaciones
                                // When a revalidated key is already known, the revalidation
                                // lookups below are skipped.
                                if (materia.clave_revalidada != 0) omiteEstoModalidad = true;
                            }
                        }
                        catch
                        {
                            if(materia.permiso==TipoPermiso.RegularizacionExtraordinario || materia.permiso ==TipoPermiso.RegularizacionExtraordinario_CambioSinodal)
                            {
                                //Buscamos la modalidad en la tabla AlumnosRegularizacionesExtraordinario recibe --=(clave_unica, clave_materia
                                DataTable modalidad = encuentraModalidad_RegExtraTableAdapter.GetData(ALUMNO.clave_unica, materia.clave);
                                if (modalidad.Rows.Count > 0) materia.id_tipo_modalidad = modalidad.Rows[0]["id_tipo_modalidad"].ToString();
                                else materia.id_tipo_modalidad = "4";
                            }
                            else materia.id_tipo_modalidad = "4"; //Ninguno
                        }
                    }
                }
                else
                {
                    materia.id_tipo_modalidad = info["id_tipo_modalidad"].ToString().Trim();
                    // Modality 2 always gets authorization type 2, and modalities 5 and 6 take it
                    // from the row, defaulting to 1 when it is missing or non-numeric; any other
                    // modality keeps its current value.
                    if (materia.id_tipo_modalidad == "2") materia.clave_tipo_autorizacion = 2;
                    else if (materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6")
                    {
                        try { materia.clave_tipo_autorizacion = Convert.ToInt32(info["clave_tipo_autorizacion"].ToString()); }
                        catch { materia.clave_tipo_autorizacion = 1; }
                    }
                }
            }
            else //AUTORIZAMOS REVALIDACIONES, POR ESO YA NO ENTRA EN ESTE IF
            {
                // For example "REVALIDACION:6" becomes "6", and "YA TIENE:REVALIDACION:5" becomes
                // "YA TIENE:5" and then "5".
                materia.id_tipo_modalidad = materia.id_tipo_modalidad.Replace("REVALIDACION:", "");
                if (materia.id_tipo_modalidad.Contains("YA TIENE:"))
                {
                    materia.id_tipo_modalidad = materia.id_tipo_modalidad.Replace("YA TIENE:", "");
                    omiteEstoModalidad = true;
                }
            }
            if (omiteEstoModalidad == false)
            {
                // For modalities 5 and 6 with no revalidated key in the row, the
                // normal-revalidation table is queried; a hit sets both the key and the name.
                if ((materia.id_tipo_modalidad == "5" || materia.id_tipo_modalidad == "6") && info["clave_materia_revalidacion_normal"].ToString() == "")
                {
                    DataTable revalidadas_normales = buscaRevalidacionNormalTableAdapter.GetData(ALUMNO.clave_unica, materia.clave, Convert.ToInt32(materia.id_tipo_modalidad));
                    if (revalidadas_normales.Rows.Count > 0)
                    {
                        try { materia.clave_revalidada = Convert.ToInt32(revalidadas_normales.Rows[0]["clave_materia_revalidacion_normal"].ToString());
                        materia.nombre_revalidada = revalidadas_normales.Rows[0]["nombre"].ToString();
                        omiteEstoModalidad = true;
                        }
                        catch { }
                    }
                }
                if (omiteEstoModalidad == false)
                {
                    // Otherwise the row's key is used, or the subject's own key when that value is
                    // empty or non-numeric. clave_revalidada_temporal is then set to match, unless
                    // it already holds a non-zero key for a different subject.
                    try { materia.clave_revalidada = Convert.ToInt32(info["clave_materia_revalidacion_normal"].ToString());
                    if (materia.clave == materia.clave_revalidada_temporal || materia.clave_revalidada_temporal == 0) materia.clave_revalidada_temporal = materia.clave_revalidada;
                    }
                    catch {
                        materia.clave_revalidada = materia.clave;
                        if (materia.clave == materia.clave_revalidada_temporal || materia.clave_revalidada_temporal == 0) materia.clave_revalidada_temporal = materia.clave_revalidada;
                    }
                }
            }
            // sin_revalidacion is true only when the revalidated key equals the subject key, for
            // example 120 and 120.
            materia.sin_revalidacion = materia.clave_revalidada == materia.clave;
            if (info["nombre_revalidada"].ToString() != "") materia.nombre_revalidada = info["nombre_revalidada"].ToString();
            // The revalidated plan is always taken from the subject's own plan.
            materia.plan_estudios_revalidado = materia.plan_estudios;
            // After trimming, and in any letter case, "0", "FALSE" or "FALSO" mean not common; any
            // other text, including an empty value, means common.
            materia.materia_comun_revalidada = info["materia_comun_revalidada"].ToString().Trim().ToUpper() == "0" || info["materia_comun_revalidada"].ToString().Trim().ToUpper() == "FALSE" || info["materia_comun_revalidada"].ToString().Trim().ToUpper() == "FALSO" ? false : true;
            materia.info_mas_materias_revalidadas = "";

        }

        /// <summary>
        /// Builds "clave⌂nombre" pairs joined by "~" for every key after the first, so
        /// {"10","20","30"} gives entries for 20 and 30 only. A single key or an empty array gives
        /// "", a key with no data gets an empty name, and a non-numeric key throws.
        /// </summary>
        private string obtenInfo_MasMateriasRevalidadas(string[] claves_materia)
        {
            string info_materia = "";
            if (claves_materia.Length > 1)
            {
                for (int i = 1; i < claves_materia.Length; i++)
                {

                    decimal clave_materia = Convert.ToInt32(claves_materia[i]);
                    DataTable datos_materia_revalidada = buscaDatosMateriaRevalidadaTableAdapter.GetData(clave_materia);
                    string nombre_materia = datos_materia_revalidada.Rows.Count > 0 ? datos_materia_revalidada.Rows[0]["nombre"].ToString() : "";

                    info_materia = info_materia + claves_materia[i] + "⌂" + nombre_materia + "~";
                }
                // Trim removes the trailing separator left by the loop.
                info_materia=info_materia.Trim(new Char[]{'~'});
            }
            return info_materia;
        }

        /// <summary>
        /// Removes the student's permission for the subject in the cycle matching its exam type,
        /// but refuses when a receipt is already captured or the student's group has a professor
        /// payment order. Returns "Bien" or an "ERROR:" message, and any exception from the removal
        /// becomes a generic error. An exam type other than 3, 4 or 5 leaves the cycle values
        /// empty.
        /// </summary>
        public string quitaPermiso(Materia materia)
        {
            string clave_ciclo_escolar="";
            string periodo="";
            decimal mes=0;
            if (materia.clave_tipo_examen == 3)// == TITULO)
            {
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else if (materia.clave_tipo_examen == 4)// == REGULARIZACION) //EXAMENES
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            else if (materia.clave_tipo_examen == 5)// == PASANTIA) //Dictamen Profesional
            {
                clave_ciclo_escolar = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
            }
            // A null no_recibo is not equal to "", so it also blocks the removal.
            if(materia.no_recibo != "") return "ERROR: Esta materia ya tiene un número de recibo capturado.\r\nNo se puede quitar el permiso.";
            else
            {
                    DataTable alumno = buscaYEliminaAlumnoTableAdapter.GetData(clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen, materia.rpe_profesor, materia.clave, "%", ALUMNO.clave_unica.ToString());
                    // Only the group of the first student row is checked for a payment order; when
                    // there is no student row, the check is skipped and removal goes ahead.
                    if (alumno.Rows.Count > 0)
                    {
                        string clave_grupo=alumno.Rows[0]["clave_grupo"].ToString();
                        DataTable grupo = buscaYEliminaGrupoTableAdapter.GetData(materia.rpe_profesor, materia.clave, clave_grupo, clave_ciclo_escolar, periodo, mes, materia.clave_tipo_examen);
                        if (grupo.Rows.Count > 0) if (grupo.Rows[0]["orden_pago"].ToString() != "") return "ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida";
                    }
                
                try
                {
                    // The permission is removed under the subject's own key when it has no
                    // revalidation, and under the revalidated key otherwise.
                    decimal clave_materia_aux = materia.sin_revalidacion ? materia.clave : materia.clave_revalidada;
                    inscripcionxConsejoTecnicoTableAdapter.QuitaPermiso(ALUMNO.clave_unica, clave_ciclo_escolar, periodo, mes, clave_materia_aux);
                }
                catch { return "ERROR: No se ha podido realizar la operación."; }

                return "Bien";
            }
            
        }

        /// <summary>
        /// Selects the cycle, period and month for exam types 3, 4 and 5 in the same way as
        /// quitaPermiso, then returns an empty string.
        /// </summary>
        public string modificarNoRecibo(Materia materia)
        {
            string clave_ciclo_escolar = "";
            string periodo = "";
            decimal mes = 0;
            if (materia.clave_tipo_examen == 3)// == TITULO)
            {
                clave_ciclo_escolar = CICLO_TITULOS.clave_ciclo_escolar;
                periodo = CICLO_TITULOS.periodo;
                mes = CICLO_TITULOS.mes;
            }
            else if (materia.clave_tipo_examen == 4)// == REGULARIZACION)
            {
                clave_ciclo_escolar = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            else if (materia.clave_tipo_examen == 5)// == PASANTIA)
            {
                clave_ciclo_escolar = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
            }
            return "";
        }
    }
}
