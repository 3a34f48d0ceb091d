/*
 * Builds the MATERIAS list of exam subjects for the form from several sources: regularization
 * candidates derived from the student's failed subjects, regularization or derecho de pasantía
 * exams already registered, title exams, and every row of one exam group. Each loader reads the
 * shared ALUMNO object and one of the cycle objects (CICLO_REGUS, CICLO_PASANTIAS, CICLO_TITULOS),
 * queries typed table adapters or raw parameterized SQL through consultaDatosConParametros, and
 * fills one Materia per accepted row. All loaders except revisaGrupo pass each Materia through
 * verificaMateria before adding it, and they only append to MATERIAS. revisaGrupo clears MATERIAS
 * itself and rewrites ALUMNO and both regularization limits on every row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;
using ExisteMateriaPlanEstudios;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        private void cargaMaterias_Regularizacion(string todos_extras)
        {
            // Requires ALUMNO and ID_DEPENDENCIA to be filled first; ALUMNO.clave_plan_estudios is
            // a string, and Convert.ToInt32 throws FormatException here if it is not an integer.
            var materiasReprobadas = todasMateriasReprobadasSinSDniTallerNiSSTableAdapter.GetData(ALUMNO.clave_unica, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.clave_carrera, ALUMNO.clave_area_especializacion, ALUMNO.generacion, ID_DEPENDENCIA);

            var materiasCandidatas = new ArrayList();
            for (var i = 0; i < materiasReprobadas.Rows.Count; i++)
            {
                // The key goes through its string form, so a null clave_materia column becomes an
                // empty string and throws FormatException rather than yielding 0.
                var clave_materia = Convert.ToInt32(materiasReprobadas.Rows[i]["clave_materia"].ToString());

                // Zero rows means no passing record exists, so the subject stays a candidate; a
                // single returned row is enough to drop it.
                if (buscaSiYaPasoLaMateriaTableAdapter.GetData(ALUMNO.clave_unica, clave_materia, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.clave_carrera, ALUMNO.generacion).Rows.Count == 0)
                {
                    // The failed row's modality is passed along with the key; the result is stored
                    // as clave_fue_revalidada, and a value of 0 makes the next stage fall back to
                    // the subject's own key.
                    var clave_fue_revalidada = obtenClaveMateriaYsiFueRevalidada(clave_materia, materiasReprobadas.Rows[i]["id_tipo_modalidad"].ToString());

                    var materiaCandidata = new MateriasCandidatas
                    {
                        clave_materia = clave_materia,
                        clave_fue_revalidada = clave_fue_revalidada
                    };
                    materiasCandidatas.Add(materiaCandidata);
                }
            }

            var materiasCandidatasFiltradas = new ArrayList();
            for (var i = 0; i < materiasCandidatas.Count; i++)
            {
                var materiaCandidata = (MateriasCandidatas) materiasCandidatas[i];

                // The waiting-time lookup uses the revalidated key when one exists. For example,
                // clave_materia 1200 with clave_fue_revalidada 0 queries 1200, while the same
                // subject with clave_fue_revalidada 1300 queries 1300.
                var clave = materiaCandidata.clave_fue_revalidada == 0 ? materiaCandidata.clave_materia : materiaCandidata.clave_fue_revalidada;

                var fechaUltimaReprobacion = buscaTiempoMinimoPresentoMateriaTableAdapter.GetData(ALUMNO.clave_unica, clave, ALUMNO.generacion, ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios));

                // A subject with no previous attempt row counts as eligible. Otherwise the first
                // row's dias must be at least 60, so 59 drops the subject and 60 keeps it.
                var cumpleDiasMinimos = fechaUltimaReprobacion.Rows.Count != 0 ? Convert.ToInt32(fechaUltimaReprobacion.Rows[0]["dias"].ToString()) >= 60 : true;

                if (cumpleDiasMinimos)
                    materiasCandidatasFiltradas.Add(materiaCandidata);
            }

            // Only materiasCandidatasFiltradas is read from here on; the objects themselves carry
            // on in that list.
            materiasCandidatas.Clear();

            // Obtener las materias de regularización que se quieren inscribir en ciclo actual
            var materiasCandidatasNoInscritasActual = new ArrayList();
            // Enrollments are read for the regularization cycle CICLO_REGUS and the student, which
            // is the cycle the new exams belong to.
            var materiasInscritasPorAlumno = inscritasActualesTodasTableAdapter.GetData(CICLO_REGUS.clave_ciclo_escolar, CICLO_REGUS.periodo, ALUMNO.clave_unica);

            // The Hashtable is used as a set of subject keys. The ContainsKey guard is needed
            // because Hashtable.Add throws ArgumentException on a repeated key, which would happen
            // when the student has the same subject in more than one enrollment row.
            var materiasCandidatasActuales = new Hashtable();
            for (var i = 0; i < materiasInscritasPorAlumno.Rows.Count; i++)
            {
                var clave_materia = Convert.ToDecimal(materiasInscritasPorAlumno.Rows[i]["clave_materia"]);
                if (!materiasCandidatasActuales.ContainsKey(clave_materia))
                    materiasCandidatasActuales.Add(clave_materia, true);
            }

            for (var i = 0; i < materiasCandidatasFiltradas.Count; i++)
            {
                var materiaCandidata = (MateriasCandidatas) materiasCandidatasFiltradas[i];

                var clave_materia = materiaCandidata.clave_materia;

                // Subjects already enrolled this cycle are left out.
                var yaInscritaEnElCiclo = materiasCandidatasActuales.ContainsKey(clave_materia);

                if (!yaInscritaEnElCiclo)
                    materiasCandidatasNoInscritasActual.Add(materiaCandidata);
            }

            var materiasCandidatasConLetraExtra = new ArrayList();
            for (var i = 0; i < materiasCandidatasNoInscritasActual.Count; i++)
            {
                var materiaCandidata = (MateriasCandidatas) materiasCandidatasNoInscritasActual[i];

                // letra_extra becomes "E" once the number of regularizations already presented
                // reaches CTE_N_MAX_REGUS_POR_MATERIA. With a limit of 2, counts 0 and 1 give ""
                // and a count of 2 or more gives "E". The query must return a row; an empty result
                // makes Rows[0] throw IndexOutOfRangeException.
                materiaCandidata.letra_extra = Convert.ToInt32(buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.clave_carrera, ALUMNO.generacion).Rows[0]["numero_regularizaciones"].ToString()) < CTE_N_MAX_REGUS_POR_MATERIA ? "" : "E";

                materiasCandidatasConLetraExtra.Add(materiaCandidata);
            }
            materiasCandidatasNoInscritasActual.Clear();

            // Optener los datos de las materias (clave, nombre, maestro, calf, fecha acta, si es materia común etc.)
            for (var j = 0; j < materiasCandidatasConLetraExtra.Count; j++)
            {
                var materiaCandidata = (MateriasCandidatas) materiasCandidatasConLetraExtra[j];

                // Subjects for which no data row comes back are skipped with no message, so they
                // never reach MATERIAS.
                var materias = datosDeLaMateriaTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia);

                if (materias.Rows.Count > 0)
                {
                    // Modality 6 and modality 5 rows replace materias with data from their own
                    // tables and allow enrollment only if that second lookup returns a row. Any
                    // other modality keeps the original row and is always allowed.
                    var bPuedeInscribir = false;

                    if (materias.Rows[0]["id_tipo_modalidad"].ToString() == "6")
                    {
                        // For modality 6, a row here supplies the cycle and period used to fetch
                        // the subject's data. Without it, the error table is consulted instead,
                        // and the subject is allowed only if the revalidation keys there match and
                        // the update succeeds.
                        var materia_NoTemporal = inscMat_RevTempTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia);
                        if (materia_NoTemporal.Rows.Count > 0)
                        {
                            materias.Clear();
                            materias = datosDeLaMateria_RevTempTableAdapter.GetData(materia_NoTemporal.Rows[0]["clave_ciclo_escolar"].ToString(), materia_NoTemporal.Rows[0]["periodo"].ToString(), ALUMNO.clave_unica, materiaCandidata.clave_materia);
                            if (materias.Rows.Count > 0)
                                bPuedeInscribir = true;
                        }
                        else
                        {
                            var materiaInscRevError = inscMat_RevTempErrorTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia);
                            if (materiaInscRevError.Rows.Count > 0)
                            {
                                var materiaRevalidada = materiaInscRevError.Rows[0]["clave_materia_revalidada"].ToString();
                                var materiaRevalidacionNormal = materiaInscRevError.Rows[0]["clave_materia_revalidacion_normal"].ToString();
                                // Nota que este caso aplica cuando ha dado de alta una materia de revalidación mediante Registro de alumnos para la condición de revalidación
                                // "Temporal" y no ha pasado la materia; por ejemplo: llevo 3 reprobadas y la segunda la presento con Sustitución de materia del SIAA/XDES.
                                // Estoy obteniendo información de la regularización que no transfiere este tipo de materias en la tabla "InscripcionxMateriaRevTemp" y
                                // se les debe transferir para que este API obtenga sus datos y los muestre en XDES.

                                // Tests:
                                // 1. Una materia revalidada normalmente (clave: 123345) y presentada (se le debe considerar en regularización y derecho a pasantía)
                                // 2. Una materia revalidada de temporal (temporal aún, se obtiene el dato de la tabla "inscripcionxmateriaRevalidacionTemporalError") y presentada (esta no se
                                // debe usar para examen de Regularizaciones ni Derecho a pasantías)
                                // 3. Una materia revalidada normalmente (clave: 90001) y presentada (esta no se debe usar para examen de Regularizaciones ni Derecho a pasantías)
                                // 4. Materia revalidada normalmente (de clave_materia = 90001 a 123345), la materia revalidada se presentó correctamente (como un caso normal) y esta materia sí se le
                                // debe de tomar como parte de los exámenes de regularización - Materias 90001 y 123345

                                if (materiaRevalidada == materiaRevalidacionNormal)
                                {
                                    // Hasta este punto quiere decir que la "materiaInscRevError" es de alguno de los tipos no temporales y que no se presentó; el caso 4 de los anteriores

                                    inscMat_RevTempErrorTableAdapter.Actualiza(materiaCandidata.clave_materia, ALUMNO.clave_unica, Convert.ToInt32(materiaRevalidada), materiaInscRevError.Rows[0]["clave_ciclo_escolar"].ToString(), materiaInscRevError.Rows[0]["periodo"].ToString(), Convert.ToInt32(materiaRevalidacionNormal));
                                    // Aquí se verifica si se pudo transferir la materia al SIAA/XDES; en caso de que haya sucedido la transferencia se obtienen los datos de esta materia y se prosigue sin problemas
                                    materia_NoTemporal = inscMat_RevTempTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia);
                                    if (materia_NoTemporal.Rows.Count > 0)
                                    {
                                        materias.Clear();
                                        materias = datosDeLaMateria_RevTempTableAdapter.GetData(materia_NoTemporal.Rows[0]["clave_ciclo_escolar"].ToString(), materia_NoTemporal.Rows[0]["periodo"].ToString(), ALUMNO.clave_unica, materiaCandidata.clave_materia);
                                        if (materias.Rows.Count > 0)
                                            bPuedeInscribir = true;
                                    }
                                    // Fin del caso 4; sino se pudo transferir entonces no consulto sus datos por lo que no inscribe nada
                                }
                            }
                        }
                    } // Fin del IF del "6"
                    else if (materias.Rows[0]["id_tipo_modalidad"].ToString() == "5")
                    {
                        // Modality 5 uses its own pair of adapters, and the data query also
                        // filters by the student's career; with no row from the first adapter,
                        // bPuedeInscribir stays false and the subject is skipped.
                        var materia_NoTemporal = inscMat_RevNormalTableAdapter.GetData(ALUMNO.clave_unica, materiaCandidata.clave_materia);
                        if (materia_NoTemporal.Rows.Count > 0)
                        {
                            materias.Clear();
                            materias = datosDeLaMateria_RevNormalTableAdapter.GetData(materia_NoTemporal.Rows[0]["clave_ciclo_escolar"].ToString(), materia_NoTemporal.Rows[0]["periodo"].ToString(), ALUMNO.clave_carrera, ALUMNO.clave_unica, materiaCandidata.clave_materia);
                            if (materias.Rows.Count > 0)
                                bPuedeInscribir = true;
                        }
                    }
                    else
                        bPuedeInscribir = true;

                    // From here materias.Rows[0] is whichever row the modality branch settled on,
                    // so every field read below comes from that table, and its columns must
                    // include those read here.
                    if (bPuedeInscribir)
                    {
                        // The comparison is case-insensitive: "0", "false" and the third listed
                        // literal mean not common. Any other text, including the empty string
                        // produced by a database null, means common.
                        var materia_comun = materias.Rows[0]["materia_comun"].ToString().ToUpper() == "0" ||
                                            materias.Rows[0]["materia_comun"].ToString().ToUpper() == "FALSE" ||
                                            materias.Rows[0]["materia_comun"].ToString().ToUpper() == "FALOS"
                            ? false
                            : true;

                        var materia = new Materia
                        {
                            clave = Convert.ToInt32(materias.Rows[0]["clave_materia"].ToString()),
                            nombre = materias.Rows[0]["nombre_materia"].ToString(),
                            materia_comun = materia_comun
                        };

                        // The plan is resolved against the regularization cycle and period; an
                        // empty result falls back to the student's own plan, so plan_estudios is
                        // never left empty by this step unless the student's plan is empty too.
                        materia.plan_estudios = obtenPlanDeEstudios(materia.clave.ToString(), CICLO_REGUS.clave_ciclo_escolar, CICLO_REGUS.periodo);
                        if (materia.plan_estudios == "")
                            materia.plan_estudios = ALUMNO.clave_plan_estudios;

                        materia.duracion_examen = materias.Rows[0]["duracion_examen"].ToString();
                        materia.extra = materiaCandidata.letra_extra == "E";
                        materia.todos_extra = todos_extras == "TE";

                        // Modality details are recorded only when the resolved row points to a
                        // different subject. For 6 the row's key must differ from the candidate
                        // key, and for 5 the revalidation key must differ from the row's key.
                        // Modality 2 is always recorded, and anything else gets an empty modality.
                        if (materias.Rows[0]["id_tipo_modalidad"].ToString() == "6" &&
                            materias.Rows[0]["clave_materia"].ToString() != materiaCandidata.clave_materia.ToString())
                        {
                            materia.id_tipo_modalidad = "6";
                            // clave already holds the resolved row's key, so the candidate's own
                            // key is kept separately as the temporal revalidation key.
                            materia.clave_revalidada_temporal = materiaCandidata.clave_materia;
                            materia.clave_tipo_autorizacion = Convert.ToInt32(materias.Rows[0]["clave_tipo_autorizacion"].ToString());
                        }
                        else if (materias.Rows[0]["id_tipo_modalidad"].ToString() == "5" &&
                                 materias.Rows[0]["clave_materia_revalidacion_normal"].ToString() !=
                                 materias.Rows[0]["clave_materia"].ToString())
                        {
                            materia.id_tipo_modalidad = "5";
                            materia.clave_revalidada = Convert.ToInt32(materias.Rows[0]["clave_materia_revalidacion_normal"].ToString());
                            materia.clave_tipo_autorizacion = Convert.ToInt32(materias.Rows[0]["clave_tipo_autorizacion"].ToString());
                        }
                        else if (materias.Rows[0]["id_tipo_modalidad"].ToString() == "2")
                        {
                            materia.id_tipo_modalidad = "2";
                            materia.clave_revalidada = materiaCandidata.clave_materia;
                            // Modality 2 reads no authorization column; the authorization type is
                            // fixed at 2 and the candidate key doubles as clave_revalidada.
                            materia.clave_tipo_autorizacion = 2;
                        }
                        else
                            materia.id_tipo_modalidad = "";

                        // Aqui se especifica que es un tipo de examen regularización
                        materia.clave_tipo_examen = 4;

                        // rpe_profesor must be numeric; a null teacher column converts to an empty
                        // string and Convert.ToInt32 throws FormatException, aborting the whole
                        // load.
                        materia.rpe_profesor = Convert.ToInt32(materias.Rows[0]["rpe_profesor"].ToString());
                        materia.nombre_profesor = materias.Rows[0]["nombre_profesor"].ToString();
                        materia.abreviatura = materias.Rows[0]["abreviatura"].ToString();

                        // Permission and previous-teacher fields start at their empty values (-1
                        // for keys, empty string for names, null for the date), since a new
                        // candidate carries no authorization yet.
                        materia.permiso = TipoPermiso.Ninguno;
                        materia.rpe_autorizo_permiso = -1;
                        materia.nombre_autorizo_permiso = "";
                        materia.fecha_autorizo = null;

                        materia.rpe_anterior = -1;
                        materia.nombre_anterior = "";
                        obtenDatosRevalidacion(ref materia, materias.Rows[0]);

                        // A grade is looked up only when a receipt number was found; without a
                        // receipt, both the grade and the acta date are set to empty strings.
                        obtenNoReciboSiLoHay(ref materia, CICLO_REGUS.clave_ciclo_escolar, CICLO_REGUS.periodo, CICLO_REGUS.mes);
                        if (materia.no_recibo != "")
                            obtenCalificacionSiLaHay(ref materia, CICLO_REGUS.clave_ciclo_escolar, CICLO_REGUS.periodo, CICLO_REGUS.mes);
                        else
                        {
                            materia.calificacion = "";
                            materia.fecha_acta = "";
                        }

                        materia.seleccionada = false;

                        // verificaMateria also receives clave_fue_revalidada from the first stage;
                        // subjects it rejects are dropped without notice.
                        if (verificaMateria(materia, materiaCandidata.clave_fue_revalidada))
                            MATERIAS.Add(materia);
                    }
                }
            } // Fin del "for" J

            materiasCandidatasConLetraExtra.Clear();
        }

        /// <summary>
        /// Picks the study plan to record for a subject, trying three sources in order. Every
        /// candidate must be one of the subject's plans in the student's career. First comes the
        /// plan of the student's latest enrollment of the subject in an earlier period of the same
        /// cycle. Next comes the plan most students in the career used in that period, then the
        /// subject's first listed plan. It returns an empty string when the subject has no plan in
        /// the career.
        /// </summary>
        private string obtenPlanDeEstudios(string clave_materia, string clave_ciclo_escolar, string periodo)
        {
            // Obtener los planes estudios de la materia a revisar
            var sql = " SELECT    clave_plan_estudios" +
                      " FROM      dbo.MateriasxPlanEstudio" +
                      " WHERE     (clave_materia = @clave_materia) AND" +
                      "(clave_carrera = @clave_carrera) ";
            // planesEstudios acts as the allow list that each later candidate plan is checked
            // against with DataTable.Select.
            var planesEstudios = new DataTable();
            consultaDatosConParametros(ref planesEstudios, sql,
                new SqlParameter("@clave_materia", clave_materia),
                new SqlParameter("@clave_carrera", ALUMNO.clave_carrera));

            // Obtener los planes de estudio más recientes en que se inscribió la materia (entre periodos)
            // posteriores a la de la regularización; si se inscribió en S2-2015, y en AN-2014 y en FEB-2013 y en AN-2012 entonces debe regresar
            // los planes de AN-2014 y de S2-2015 de la materia inscrita en el alumno
            var ciclo_periodo = periodo == "AN" ? "0" : periodo == "S1" ? "1" : periodo == "IV" ? "2" : periodo == "S2" ? "3" : periodo == "VE" ? "4" : "5";
            // The period code becomes the digit used in the SQL REPLACE chain, so cycle key plus
            // digit orders periods in time: AN 0, S1 1, IV 2, S2 3, VE 4, any other code 5. For
            // periodo "S2" the parameter is the cycle key followed by "3", so only AN, S1 and IV
            // enrollments of that same cycle count as earlier. Rows come newest first, ties broken
            // by the higher plan key.
            var sqlSegundo =
                " SELECT      TOP(100) PERCENT cve_plan_estudios, periodo, clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4') AS ciclo_periodo" +
                " FROM        dbo.AlumnosPre_Inscripciones" +
                " WHERE       (clave_materia = @clave_materia) AND" +
                "(clave_ciclo_escolar = @clave_ciclo_escolar) AND" +
                "(id_edo_preinscripcion = 1) AND" +
                "(cve_carrera = @clave_carrera) AND" +
                "(clave_unica = @clave_unica) AND" +
                "              (clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4') < @ciclo_periodo) " +
                " ORDER BY    ciclo_periodo DESC, cve_plan_estudios DESC ";
            var materiasPlanesEstudios = new DataTable();
            consultaDatosConParametros(ref materiasPlanesEstudios, sqlSegundo,
                new SqlParameter("@clave_materia", clave_materia),
                new SqlParameter("@clave_ciclo_escolar", clave_ciclo_escolar),
                new SqlParameter("@clave_carrera", ALUMNO.clave_carrera),
                new SqlParameter("@clave_unica", ALUMNO.clave_unica),
                new SqlParameter("@ciclo_periodo", clave_ciclo_escolar + ciclo_periodo));

            // The first row's period is the latest one, and the loop stops at the first row of a
            // different period, so only that period's plans are tried. If no row exists,
            // periodoMasReciente stays empty and is passed as the period to the third query.
            var periodoMasReciente = "";
            for (var i = 0; i < materiasPlanesEstudios.Rows.Count; i++)
            {
                if (periodoMasReciente == "")
                    periodoMasReciente = materiasPlanesEstudios.Rows[i]["periodo"].ToString();
                else
                    if (materiasPlanesEstudios.Rows[i]["periodo"].ToString() != periodoMasReciente)
                        break;

                // The filter text is built from the plan key, so a plan of 12 becomes "
                // clave_plan_estudios = 12"; the first enrollment plan found among the subject's
                // plans is returned.
                if (planesEstudios.Select(" clave_plan_estudios = " + materiasPlanesEstudios.Rows[i]["cve_plan_estudios"].ToString()).Length != 0)
                    return materiasPlanesEstudios.Rows[i]["cve_plan_estudios"].ToString();
            }

            // Si no se encontró recuento de la materia en planes posteriores la regularización (usando planes de estudio anteriores) no quedó satisfecho, usar todos los planes de la materia de forma mayoritaria
            var sqlTercero =
                " SELECT    cve_plan_estudios, COUNT(*) AS n" +
                " FROM      dbo.AlumnosPre_Inscripciones" +
                " WHERE     (clave_materia = @clave_materia) AND" +
                "(clave_ciclo_escolar = @clave_ciclo_escolar) AND" +
                "(periodo = @periodo) AND" +
                "(id_edo_preinscripcion = 1) AND" +
                "(cve_carrera = @clave_carrera) " +
                " GROUP BY  cve_plan_estudios" +
                " ORDER BY  n DESC, cve_plan_estudios DESC ";
            // Counts enrollments by all students of the career in that cycle and period, with the
            // most frequent plan first and ties broken by the higher plan key. Unlike the previous
            // query, it has no student filter.
            var materiasPlanesEstudiosTercero = new DataTable();
            consultaDatosConParametros(ref materiasPlanesEstudiosTercero, sqlTercero,
                new SqlParameter("@clave_materia", clave_materia),
                new SqlParameter("@clave_ciclo_escolar", clave_ciclo_escolar),
                new SqlParameter("@periodo", periodoMasReciente),
                new SqlParameter("@clave_carrera", ALUMNO.clave_carrera));

            for (var i = 0; i < materiasPlanesEstudiosTercero.Rows.Count; i++)
            {
                if (planesEstudios.Select(" clave_plan_estudios = " + materiasPlanesEstudiosTercero.Rows[i]["cve_plan_estudios"].ToString()).Length !=
                    0)
                    return materiasPlanesEstudiosTercero.Rows[i]["cve_plan_estudios"].ToString();
            }

            // De no encontrar ni en planesEstudios ni en los anteriores devolver el primero y punto
            try
            {
                // The final fallback is the subject's first plan in the career. With no rows, the
                // IndexOutOfRangeException is caught and an empty string returned, which both
                // callers replace with the student's plan.
                return planesEstudios.Rows[0]["clave_plan_estudios"].ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs a parameterized query and appends its rows to tabla, keeping any rows already
        /// there. SqlDataAdapter.Fill opens and closes the connection itself, and the using blocks
        /// dispose the command and connection even if Fill throws.
        /// </summary>
        private void consultaDatosConParametros(ref DataTable tabla, string sql, params SqlParameter[] parametros)
        {
            using (var conn = new SqlConnection(CADENA_CONEXION))
            {
                using (var cmd = new SqlCommand(sql, conn))
                {
                    foreach (var parametro in parametros)
                    {
                        // A SqlParameter whose Value is null is not sent at all, and SQL Server
                        // then reports it as missing. Replacing it with DBNull.Value sends an
                        // explicit NULL instead.
                        if (parametro.Value == null)
                            parametro.Value = DBNull.Value;
                        cmd.Parameters.Add(parametro);
                    }

                    var da = new SqlDataAdapter(cmd);
                    da.Fill(tabla);
                }
            }
        }

        /// <summary>
        /// Loads every exam application of one group and rebuilds MATERIAS with one entry per row,
        /// each entry also holding the student's key and name and the habitat key. ALUMNO and both
        /// regularization limits are overwritten on every row, so afterward they hold the last
        /// row's values. No verificaMateria check is made, so every returned row is added.
        /// </summary>
        public void revisaGrupo(decimal clave_tipo_examen, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_materia, string clave_grupo, decimal rpe_profesor)
        {
            MATERIAS.Clear();

            // Each flag equals its exam type when clave_tipo_examen matches and 0 otherwise, so
            // type 4 sends 0, 4, 0, 0, 0 to the adapter. A type outside 3 to 7 sends all zeros.
            var extraordinario = clave_tipo_examen == 3 ? 3 : 0;
            var regularizacion = clave_tipo_examen == 4 ? 4 : 0;
            var derechoPasantias = clave_tipo_examen == 5 ? 5 : 0;
            var titulacion = clave_tipo_examen == 6 ? 6 : 0;
            var resguardosEscolares = clave_tipo_examen == 7 ? 7 : 0;

            var aplicacionesGrupos = revisaGrupoTableAdapter.GetData(clave_ciclo_escolar, periodo, mes, extraordinario, regularizacion, derechoPasantias, titulacion, resguardosEscolares, clave_materia, rpe_profesor, clave_grupo);

            for (var i = 0; i < aplicacionesGrupos.Rows.Count; i++)
            {
                // Asignando valores de alumno
                ALUMNO.clave_unica = Convert.ToInt32(aplicacionesGrupos.Rows[i]["clave_unica"].ToString());
                ALUMNO.nombre = aplicacionesGrupos.Rows[i]["nombre_alumno"].ToString();
                ALUMNO.clave_carrera = aplicacionesGrupos.Rows[i]["clave_carrera"].ToString();
                ALUMNO.clave_plan_estudios = aplicacionesGrupos.Rows[i]["clave_plan_estudios"].ToString();
                ALUMNO.generacion = Convert.ToInt32(aplicacionesGrupos.Rows[i]["generacion"].ToString());
                // These limits are class-wide and stay set after the loop, so later code that
                // reads them sees the values of the last row processed.
                CTE_N_MAX_REGUS_POR_MATERIA = Convert.ToInt32(aplicacionesGrupos.Rows[i]["Regularizacion_materia"].ToString());
                CTE_N_EXA_REGUS_MAX = Convert.ToInt32(aplicacionesGrupos.Rows[i]["Regularizaciones_plan"].ToString());

                var materia = new Materia
                {
                    alumno_desconocido_clave_unica = ALUMNO.clave_unica.ToString(),
                    alumno_desconocido_nombre = ALUMNO.nombre,
                    materia_desconocida_clave_habitat = aplicacionesGrupos.Rows[i]["clave_habitat"].ToString(),

                    clave = Convert.ToInt32(aplicacionesGrupos.Rows[i]["clave_materia"].ToString()),
                    nombre = aplicacionesGrupos.Rows[i]["materia"].ToString(),
                    materia_comun = aplicacionesGrupos.Rows[i]["materia_comun"].ToString().ToUpper() == "0" || aplicacionesGrupos.Rows[i]["materia_comun"].ToString().ToUpper() == "FALSE" || aplicacionesGrupos.Rows[i]["materia_comun"].ToString().ToUpper() == "FALOS" ? false : true,
                    plan_estudios = "",

                    duracion_examen = aplicacionesGrupos.Rows[i]["duracion_examen"].ToString(),
                    extra = false,
                    todos_extra = false,

                    clave_tipo_examen = Convert.ToInt32(aplicacionesGrupos.Rows[i]["clave_tipo_examen"].ToString()),
                    rpe_profesor = Convert.ToInt32(aplicacionesGrupos.Rows[i]["rpe_profesor"].ToString()),
                    nombre_profesor = aplicacionesGrupos.Rows[i]["profesor"].ToString(),
                    abreviatura = aplicacionesGrupos.Rows[i]["abreviatura"].ToString()
                };

                // The row's clave_tipo_autorizacion maps to a permission. Empty gives Ninguno, 4
                // gives Titulo_CambioSinodal, 5 Regularizacion_CambioSinodal, 6
                // RegularizacionExtraordinario, 7 DerechoPasantia and 8
                // RegularizacionExtraordinario_CambioSinodal. Any other value also gives Ninguno.
                if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "")
                    materia.permiso = TipoPermiso.Ninguno;
                else if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "4")
                    materia.permiso = TipoPermiso.Titulo_CambioSinodal;
                else if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "5")
                    materia.permiso = TipoPermiso.Regularizacion_CambioSinodal;
                else if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "6")
                    materia.permiso = TipoPermiso.RegularizacionExtraordinario;
                else if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "7")
                    materia.permiso = TipoPermiso.DerechoPasantia;
                else if (aplicacionesGrupos.Rows[i]["clave_tipo_autorizacion"].ToString() == "8")
                    materia.permiso = TipoPermiso.RegularizacionExtraordinario_CambioSinodal;
                else materia.permiso = TipoPermiso.Ninguno;

                // Authorizer and previous-teacher details are not read from the group row and are
                // left at their empty values regardless of the permission just set.
                materia.rpe_autorizo_permiso = -1;
                materia.nombre_autorizo_permiso = "";
                materia.fecha_autorizo = null;

                materia.rpe_anterior = -1;
                materia.nombre_anterior = "";

                // For modality 6, a hit in the temporal revalidation lookup stores "REVALIDACION:"
                // followed by that row's modality. id_tipo_modalidad therefore holds prefixed text
                // here, unlike the bare code stored by cargaMaterias_Regularizacion.
                if (aplicacionesGrupos.Rows[i]["id_tipo_modalidad_RegistroAlumno"].ToString() == "6")
                {
                    var datosRevalidacionTemporal = buscaRevalidacionTemporalTableAdapter.GetData(ALUMNO.clave_unica, materia.clave);
                    if (datosRevalidacionTemporal.Rows.Count > 0)
                    {
                        materia.id_tipo_modalidad = "REVALIDACION:" + datosRevalidacionTemporal.Rows[0]["id_tipo_modalidad"];
                        materia.clave_revalidada_temporal = Convert.ToInt32(datosRevalidacionTemporal.Rows[0]["clave_materia_inscribir"].ToString());
                        materia.clave_tipo_autorizacion = Convert.ToInt32(datosRevalidacionTemporal.Rows[0]["clave_tipo_autorizacion"].ToString());
                    }
                }
                else if (aplicacionesGrupos.Rows[i]["id_tipo_modalidad_RegistroAlumno"].ToString() == "5" || aplicacionesGrupos.Rows[i]["id_tipo_modalidad_RegistroAlumno"].ToString() == "6")
                {
                    var datosInscRevNormal = buscaRevalidacionNormalTableAdapter.GetData(ALUMNO.clave_unica, materia.clave, Convert.ToInt32(aplicacionesGrupos.Rows[i]["id_tipo_modalidad_RegistroAlumno"].ToString()));
                    if (datosInscRevNormal.Rows.Count > 0)
                    {
                        // A null or non-numeric clave_materia_revalidacion_normal, such as the
                        // empty string from a database null, makes the conversion throw, and the
                        // catch leaves clave_revalidada at 0.
                        try
                        {
                            materia.clave_revalidada = Convert.ToInt32(datosInscRevNormal.Rows[0]["clave_materia_revalidacion_normal"].ToString());
                        }
                        catch
                        {
                            materia.clave_revalidada = 0;
                        }
                    }
                }

                obtenDatosRevalidacion(ref materia, aplicacionesGrupos.Rows[i]);

                // Receipt and schedule come straight from the group row, so no receipt lookup is
                // made. The grade is then looked up for the cycle, period and month passed in
                // rather than for a stored cycle object.
                materia.no_recibo = aplicacionesGrupos.Rows[i]["no_recibo"].ToString();
                materia.horario = aplicacionesGrupos.Rows[i]["horario"].ToString();
                obtenCalificacionSiLaHay(ref materia, clave_ciclo_escolar, periodo, mes);

                materia.seleccionada = false;

                MATERIAS.Add(materia);
            }
        }

        /// <summary>
        /// Loads exams of type tipo_examen already registered for the student in the matching
        /// cycle: 4 reads CICLO_REGUS, and 5 reads CICLO_PASANTIAS. Any other value queries with an
        /// empty cycle and period and month 0. Each accepted subject goes to MATERIAS and to the
        /// per-type list chosen by the row's own clave_tipo_examen.
        /// </summary>
        private void cargaMaterias_RegDerPas_Presentadas(decimal tipo_examen)
        {
            string periodo = "", ciclo = "";
            decimal mes = 0;

            if (tipo_examen == 4)
            {
                ciclo = CICLO_REGUS.clave_ciclo_escolar;
                periodo = CICLO_REGUS.periodo;
                mes = CICLO_REGUS.mes;
            }
            else
                if (tipo_examen == 5)
            {
                ciclo = CICLO_PASANTIAS.clave_ciclo_escolar;
                periodo = CICLO_PASANTIAS.periodo;
                mes = CICLO_PASANTIAS.mes;
            }

            var materiasPresentadas = regularizacionesPresentadosTableAdapter.GetData(tipo_examen, ciclo, periodo, mes, ALUMNO.clave_unica);
            for (var i = 0; i < materiasPresentadas.Rows.Count; i++)
            {
                var materia = new Materia
                {
                    clave = Convert.ToInt32(materiasPresentadas.Rows[i]["clave_materia"].ToString()),
                    nombre = materiasPresentadas.Rows[i]["materia"].ToString(),
                    materia_comun = materiasPresentadas.Rows[i]["materia_comun"].ToString().ToUpper() == "0" || materiasPresentadas.Rows[i]["materia_comun"].ToString().ToUpper() == "FALSE" ||
                                        materiasPresentadas.Rows[i]["materia_comun"].ToString().ToUpper() == "FALOS"
                        ? false
                        : true,
                    plan_estudios = ALUMNO.clave_plan_estudios,

                    duracion_examen = materiasPresentadas.Rows[i]["duracion_examen"].ToString(),
                    extra = false,
                    todos_extra = false,

                    clave_tipo_examen = Convert.ToInt32(materiasPresentadas.Rows[i]["clave_tipo_examen"].ToString()),
                    rpe_profesor = Convert.ToInt32(materiasPresentadas.Rows[i]["rpe_profesor"].ToString()),
                    nombre_profesor = materiasPresentadas.Rows[i]["profesor"].ToString(),
                    abreviatura = materiasPresentadas.Rows[i]["abreviatura"].ToString()
                };
                // A change-of-sinodal permission found for the subject fills the permission fields
                // and is followed by obtenUltimoProfesor. Without one, all permission and
                // previous-teacher fields are reset to their empty values.
                if (buscaPermiso_CambioSinodal_Reg(ref materia))
                    obtenUltimoProfesor(ref materia);
                else
                {
                    materia.permiso = TipoPermiso.Ninguno;
                    materia.rpe_autorizo_permiso = -1;
                    materia.nombre_autorizo_permiso = "";
                    materia.fecha_autorizo = null;

                    materia.rpe_anterior = -1;
                    materia.nombre_anterior = "";
                }
                obtenDatosRevalidacion(ref materia, materiasPresentadas.Rows[i]);

                materia.no_recibo = materiasPresentadas.Rows[i]["no_recibo"].ToString();
                materia.horario = materiasPresentadas.Rows[i]["horario"].ToString();
                // The grade lookup uses the same cycle, period and month chosen at the start, so
                // for tipo_examen 5 it follows CICLO_PASANTIAS.
                obtenCalificacionSiLaHay(ref materia, ciclo, periodo, mes);

                materia.seleccionada = false;

                // The revalidated key passed to verificaMateria is 0 here, unlike the
                // regularization loader, which passes the key from its first stage.
                if (verificaMateria(materia, 0))
                {
                    MATERIAS.Add(materia);
                    // A row whose type is neither 4 nor 5 still enters MATERIAS but goes into
                    // neither per-type list.
                    if (materia.clave_tipo_examen == 4)
                        MATERIAS_REGULARIZACIONES.Add(materia);
                    else if (materia.clave_tipo_examen == 5)
                        MATERIAS_DERECHOS_PASANTIA.Add(materia);
                }
            }
        }

        /// <summary>
        /// Looks up an authorization of type 5 for the student and subject in the CICLO_REGUS
        /// cycle, period and month, for every caller. On a hit, it sets
        /// Regularizacion_CambioSinodal, copies the authorizer key, name and date from the first
        /// row, and returns true. Otherwise nueva is left unchanged and false is returned.
        /// </summary>
        private bool buscaPermiso_CambioSinodal_Reg(ref Materia nueva)
        {
            // CONVERT style 103 turns the authorization date into dd/mm/yyyy text. The LEFT OUTER
            // JOIN keeps the row when the authorizer is absent from Profesores, in which case the
            // concatenated name comes back null and ends up as an empty string.
            var sql = " SELECT   dbo.InscripcionxConsejoTecnico.rpe_autorizo AS rpe_autorizo_permiso," +
                      "          dbo.Profesores.abreviatura + ' ' + dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre_autorizo_permiso, CONVERT(VARCHAR," +
                      "          dbo.InscripcionxConsejoTecnico.fecha_autorizacion, 103) AS fecha_autorizo" +
                      " FROM     dbo.InscripcionxConsejoTecnico LEFT OUTER JOIN" +
                      "          dbo.Profesores ON dbo.InscripcionxConsejoTecnico.rpe_autorizo = dbo.Profesores.rpe_profesor" +
                      " WHERE   (dbo.InscripcionxConsejoTecnico.clave_unica = @clave_unica) AND" +
                      "(dbo.InscripcionxConsejoTecnico.clave_ciclo_escolar = @clave_ciclo_escolar) AND" +
                      "(dbo.InscripcionxConsejoTecnico.periodo = @periodo) AND" +
                      "          (dbo.InscripcionxConsejoTecnico.clave_materia = @clave_materia) AND" +
                      "(dbo.InscripcionxConsejoTecnico.mes = @mes) AND(dbo.InscripcionxConsejoTecnico.clave_tipo_autorizacion = 5) ";

            var tabla = new DataTable();
            consultaDatosConParametros(ref tabla, sql,
                new SqlParameter("@clave_unica", ALUMNO.clave_unica),
                new SqlParameter("@clave_ciclo_escolar", CICLO_REGUS.clave_ciclo_escolar),
                new SqlParameter("@periodo", CICLO_REGUS.periodo),
                new SqlParameter("@clave_materia", nueva.clave),
                new SqlParameter("@mes", CICLO_REGUS.mes));

            if (tabla.Rows.Count > 0)
            {
                nueva.permiso = TipoPermiso.Regularizacion_CambioSinodal;
                // rpe_autorizo must hold a number; a null value converts to an empty string and
                // Convert.ToInt32 throws FormatException.
                nueva.rpe_autorizo_permiso = Convert.ToInt32(tabla.Rows[0]["rpe_autorizo_permiso"].ToString());
                nueva.nombre_autorizo_permiso = tabla.Rows[0]["nombre_autorizo_permiso"].ToString();
                nueva.fecha_autorizo = tabla.Rows[0]["fecha_autorizo"].ToString();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds title exam entries with clave_tipo_examen 3 for CICLO_TITULOS. A subject from the
        /// adapter is kept only when the student's grade list has an 'ET' row for it under
        /// ClaveMateria or ClaveMateriaReval. ID_DEPENDENCIA is reset first, from the first faculty
        /// row or to an empty string.
        /// </summary>
        private void cargaMaterias_Titulo()
        {
            var dependencias = facultadTableAdapter.GetData();
            if (dependencias.Rows.Count > 0)
                ID_DEPENDENCIA = dependencias.Rows[0]["id_dependencia"].ToString();
            else
                ID_DEPENDENCIA = "";

            var materiasReprobadas = materiasATituloTableAdapter.GetData(CICLO_TITULOS.clave_ciclo_escolar, CICLO_TITULOS.periodo, ALUMNO.clave_unica);

            var calificaciones = new DataTable();
            // Grades are loaded once for the title cycle and period before the loop and then
            // filtered in memory for each subject, avoiding one query per subject.
            obtenCalificacionesPorAlumnoInscrito(ref calificaciones, ALUMNO.clave_unica.ToString(), CICLO_TITULOS.clave_ciclo_escolar, CICLO_TITULOS.periodo);

            for (var i = 0; i < materiasReprobadas.Rows.Count; i++)
            {
                var clave_materia = Convert.ToInt32(materiasReprobadas.Rows[i]["clave_materia"].ToString());
                var rpe_profesor = Convert.ToInt32(materiasReprobadas.Rows[i]["rpe_profesor"].ToString());

                var puedeTomarMateria = false;

                // The filter is concatenated from the integer key, so subject 1200 yields
                // "ClaveMateria = 1200 AND RegAdmFO = 'ET'". The revalidated column is checked
                // with the same key, and a match in either column is enough.
                var reprobadasFiltradasExt = calificaciones.Select("ClaveMateria = " + clave_materia + " AND RegAdmFO = 'ET'").Length;
                var reprobadasFiltradasExtReval = calificaciones.Select("ClaveMateriaReval = " + clave_materia + " AND RegAdmFO = 'ET'").Length;

                if (reprobadasFiltradasExt > 0)
                    puedeTomarMateria = true;
                else if (reprobadasFiltradasExtReval > 0)
                    puedeTomarMateria = true;

                if (puedeTomarMateria)
                {
                    var nombre_materia = materiasReprobadas.Rows[i]["nombre_materia"].ToString();
                    var nombre_profesor = materiasReprobadas.Rows[i]["nombre_profesor"].ToString();

                    var materia_comun = materiasReprobadas.Rows[i]["materia_comun"].ToString().ToUpper() == "0" ||
                                        materiasReprobadas.Rows[i]["materia_comun"].ToString().ToUpper() == "FALSE" ||
                                        materiasReprobadas.Rows[i]["materia_comun"].ToString().ToUpper() == "FALOS"
                        ? false
                        : true;

                    var materia = new Materia
                    {
                        clave = clave_materia,
                        nombre = nombre_materia,
                        materia_comun = materia_comun
                    };

                    // The plan is resolved against the title cycle and period, with the same
                    // fallback to the student's plan as in the regularization loader.
                    materia.plan_estudios = obtenPlanDeEstudios(materia.clave.ToString(), CICLO_TITULOS.clave_ciclo_escolar, CICLO_TITULOS.periodo);
                    if (materia.plan_estudios == "")
                        materia.plan_estudios = ALUMNO.clave_plan_estudios;

                    materia.duracion_examen = materiasReprobadas.Rows[i]["duracion_examen"].ToString();
                    materia.extra = false;
                    materia.todos_extra = false;

                    materia.clave_tipo_examen = 3;
                    materia.rpe_profesor = rpe_profesor;
                    materia.nombre_profesor = nombre_profesor;
                    materia.abreviatura = materiasReprobadas.Rows[i]["abreviatura"].ToString();

                    materia.permiso = TipoPermiso.Ninguno;
                    materia.rpe_autorizo_permiso = -1;
                    materia.nombre_autorizo_permiso = "";
                    materia.fecha_autorizo = null;

                    materia.rpe_anterior = -1;
                    materia.nombre_anterior = "";
                    obtenDatosRevalidacion(ref materia, materiasReprobadas.Rows[i]);

                    // Unlike cargaMaterias_Regularizacion, the grade lookup runs whether or not a
                    // receipt number was found.
                    obtenNoReciboSiLoHay(ref materia, CICLO_TITULOS.clave_ciclo_escolar, CICLO_TITULOS.periodo, CICLO_TITULOS.mes);
                    obtenCalificacionSiLaHay(ref materia, CICLO_TITULOS.clave_ciclo_escolar, CICLO_TITULOS.periodo, CICLO_TITULOS.mes);
                    materia.seleccionada = false;

                    if (verificaMateria(materia, 0))
                        MATERIAS.Add(materia);
                }
            }
        }

        /// <summary>
        /// Fills calificaciones from the stored procedure span_ListadoCalificacionesAlumno for one
        /// student, cycle and period. It then hands the filled table to UnificarColumnasConET
        /// before returning, and cargaMaterias_Titulo filters the result by ClaveMateria,
        /// ClaveMateriaReval and RegAdmFO. AddWithValue sends each argument as a string parameter,
        /// including the student key that the caller converted with ToString.
        /// </summary>
        private void obtenCalificacionesPorAlumnoInscrito(ref DataTable calificaciones, string clave_unica, string clave_ciclo_escolar, string periodo)
        {
            using (var conn = new SqlConnection(CADENA_CONEXION))
            {
                using (var cmd = new SqlCommand("span_ListadoCalificacionesAlumno", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ClaveUnica", clave_unica);
                    cmd.Parameters.AddWithValue("@CicloEscolar", clave_ciclo_escolar);
                    cmd.Parameters.AddWithValue("@Periodo", periodo);

                    var da = new SqlDataAdapter(cmd);
                    da.Fill(calificaciones);

                    UnificarColumnasConET(ref calificaciones);
                }
            }
        }
    }
}
