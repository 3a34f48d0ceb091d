/*
 * Runs the school database's reads and writes through one small base class. Each adapter builds a
 * parameterized SQL string and passes it, with name/value pairs, either to consulta, which returns
 * a new DataTable, or to ejecuta, which returns the affected row count. Shared WHERE and SELECT
 * fragments are kept in constants and concatenated into the statements, so they depend on the
 * table aliases the host query uses. Nothing is cached between calls, so each GetData reflects the
 * database at the moment it runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters
{
    /// <summary>
    /// Base de los TableAdapters de escolarDataSet: cada uno consulta la base escolar por su Connection,
    /// cuya cadena pone cambiaCadenaConexion. Los parámetros se pasan como pares nombre, valor.
    /// </summary>
    public class TableAdapterEscolar
    {
        /// <summary>
        /// Each adapter instance starts with its own unopened SqlConnection that has no connection
        /// string, and opening it fails until a string is set or Connection is replaced. Replacing
        /// it is how several adapters come to share one connection.
        /// </summary>
        private SqlConnection _connection = new SqlConnection();
        public SqlConnection Connection { get { return _connection; } set { _connection = value; } }
        public bool ClearBeforeFill { get; set; }

        //nombre del profesor y condición que une un registro de AlumnosExamenes con su grupo
        protected const string NOMBRE_PROFESOR = " p.nombre + ' ' + p.apellido_paterno + ' ' + p.apellido_materno ";
        /// <summary>
        /// This fragment is used inside ON clauses, so the surrounding query must alias
        /// GruposExamenes as g and AlumnosExamenes as ae. A registration matches its section only
        /// when all seven key columns agree. In the LEFT OUTER JOINs below, a missing section
        /// leaves g columns such as horario NULL.
        /// </summary>
        protected const string GRUPO_DEL_ALUMNO = " g.rpe_profesor = ae.rpe_profesor AND g.clave_materia = ae.clave_materia AND g.clave_grupo_examen = ae.clave_grupo_examen AND " +
                                                  " g.clave_ciclo_escolar = ae.clave_ciclo_escolar AND g.periodo = ae.periodo AND g.mes = ae.mes AND g.clave_tipo_examen = ae.clave_tipo_examen ";

        /// <summary>
        /// Fills a fresh DataTable through SqlDataAdapter, which opens the connection itself when
        /// it is closed and closes it again afterwards, so callers do not manage the connection. A
        /// query that matches nothing gives a table with no rows.
        /// </summary>
        protected DataTable consulta(string sql, params object[] parametros)
        {
            DataTable tabla = new DataTable();
            new SqlDataAdapter(comando(sql, parametros)).Fill(tabla);
            return tabla;
        }

        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE, or a batch of them, and returns the row count that
        /// ExecuteNonQuery reports, for example 0 when the WHERE matches nothing.
        /// </summary>
        protected int ejecuta(string sql, params object[] parametros)
        {
            SqlCommand cmd = comando(sql, parametros);
            // Opens the connection only when it is closed and remembers doing so. A connection the
            // caller had already opened stays open after the call, and one opened here is closed
            // in finally even when the command throws.
            bool abre = Connection.State == ConnectionState.Closed;
            if (abre) Connection.Open();
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                if (abre) Connection.Close();
            }
        }

        /// <summary>
        /// Binds the command to the current Connection value, so a connection swapped in after
        /// construction is the one that gets used.
        /// </summary>
        private SqlCommand comando(string sql, object[] parametros)
        {
            SqlCommand cmd = new SqlCommand(sql, Connection);
            // Reads parametros as alternating name/value pairs: indexes 0 and 1 form the first
            // parameter, 2 and 3 the second, and so on. An odd count makes parametros[i + 1] run
            // past the end and throw IndexOutOfRangeException. A null value is sent as
            // DBNull.Value, which is SQL NULL, and a condition such as column = @x with NULL
            // matches no row.
            for (int i = 0; i < parametros.Length; i += 2) cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
            return cmd;
        }
    }

    public class DatosDelAlumnoInscritoTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// The string ends inside an open WHERE clause so that callers can append more AND
        /// conditions or an ORDER BY. The inner joins drop a student whose AlumnosDatosFacultad row
        /// has no matching Carreras or PlanesEstudios row. A student with several
        /// AlumnosDatosFacultad rows gets one result row for each.
        /// </summary>
        internal const string DATOS_ALUMNO = " SELECT a.clave_unica, a.apellido_paterno, a.apellido_materno, a.nombre, d.clave_carrera, c.nombre_carrera, d.clave_plan_estudios, d.generacion, " +
                                            "        d.clave_area_especializacion AS Clave_area_especializacion, d.clave_estatus, pe.Regularizacion_materia, pe.Regularizaciones_plan " +
                                            " FROM Alumnos a INNER JOIN AlumnosDatosFacultad d ON d.clave_unica = a.clave_unica " +
                                            "      INNER JOIN Carreras c ON c.clave_carrera = d.clave_carrera " +
                                            "      INNER JOIN PlanesEstudios pe ON pe.clave_plan_estudios = d.clave_plan_estudios AND pe.clave_carrera = d.clave_carrera " +
                                            " WHERE a.clave_unica = @clave_unica ";

        public DataTable GetData(decimal clave_unica)
        {
            // Returns the newest generacion first, so row 0 is the student's most recent
            // enrollment; for example, generacion values 7 and 9 come back as 9, then 7.
            return consulta(DATOS_ALUMNO + " ORDER BY d.generacion DESC ", "@clave_unica", clave_unica);
        }
    }

    public class DatosDelAlumnoTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, string clave_carrera, int clave_plan_estudios, decimal generacion)
        {
            // Narrows the shared query to one carrera, plan and generacion, so only the rows of
            // that single enrollment come back. No ORDER BY is added.
            return consulta(DatosDelAlumnoInscritoTableAdapter.DATOS_ALUMNO + " AND d.clave_carrera = @clave_carrera AND d.clave_plan_estudios = @clave_plan_estudios AND d.generacion = @generacion ",
                            "@clave_unica", clave_unica, "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }
    }

    public class BuscaAlumnoEnAlumnosExamenesTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia, string clave_ciclo_escolar, string periodo, decimal mes, decimal rpe_profesor, decimal clave_tipo_examen)
        {
            // Returns the registration's receipt number. The LEFT OUTER JOIN keeps the row when no
            // matching GruposExamenes row exists, and horario is then NULL. An empty table means
            // there is no registration for that subject, professor, exam type and month.
            return consulta(" SELECT ae.no_recibo, g.horario FROM AlumnosExamenes ae LEFT OUTER JOIN GruposExamenes g ON " + GRUPO_DEL_ALUMNO +
                            " WHERE ae.clave_unica = @clave_unica AND ae.clave_materia = @clave_materia AND ae.clave_ciclo_escolar = @clave_ciclo_escolar AND ae.periodo = @periodo " +
                            " AND ae.mes = @mes AND ae.rpe_profesor = @rpe_profesor AND ae.clave_tipo_examen = @clave_tipo_examen ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes,
                            "@rpe_profesor", rpe_profesor, "@clave_tipo_examen", clave_tipo_examen);
        }
    }

    public class MateriasATituloTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal clave_unica)
        {
            // Reads the student's Kardex rows with estado_materia 'R' for one cycle and period,
            // together with the subject and professor data. nombre_revalidada and
            // materia_comun_revalidada repeat the subject's own values, and
            // clave_materia_revalidacion_normal is NULL, so these rows carry the same revalidation
            // columns the revalidation queries return. A professor missing from Profesores drops
            // the row through the inner join.
            return consulta(" SELECT k.clave_materia, k.rpe_profesor, m.nombre AS nombre_materia, " + NOMBRE_PROFESOR + " AS nombre_profesor, m.materia_comun, m.duracion_examen, " +
                            "        p.abreviatura, k.id_tipo_modalidad, m.nombre AS nombre_revalidada, m.materia_comun AS materia_comun_revalidada, NULL AS clave_materia_revalidacion_normal " +
                            " FROM Kardex k INNER JOIN Materias m ON m.clave_materia = k.clave_materia INNER JOIN Profesores p ON p.rpe_profesor = k.rpe_profesor " +
                            " WHERE k.clave_unica = @clave_unica AND k.clave_ciclo_escolar = @clave_ciclo_escolar AND k.periodo = @periodo AND k.estado_materia = 'R' " +
                            " ORDER BY m.nombre ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_unica", clave_unica);
        }
    }

    public class BuscaGrupoTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Holds the key of one group with unaliased column names, so it is used only in statements
        /// against GruposExamenes alone, as in Quita.
        /// </summary>
        private const string GRUPO = " clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND mes = @mes AND rpe_profesor = @rpe_profesor " +
                                     " AND clave_materia = @clave_materia AND clave_tipo_examen = @clave_tipo_examen AND clave_grupo = @clave_grupo ";

        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal mes, decimal rpe_profesor, decimal clave_materia, string clave_carrera_grupo, decimal clave_tipo_examen, string clave_grupo)
        {
            // Lists a group's sections in clave_grupo_examen order, each with its registered
            // students. Each student gives one row, and a section with nobody registered gives a
            // single row with NULL clave_unica. The section code comes back under the name
            // clave_grupo, while the clave_grupo parameter filters the separate g.clave_grupo
            // column. For example, sections A1 with two students and A2 with none give three rows.
            return consulta(" SELECT ae.clave_unica, g.clave_grupo_examen AS clave_grupo, g.alumnos_inscritos FROM GruposExamenes g LEFT OUTER JOIN AlumnosExamenes ae ON " + GRUPO_DEL_ALUMNO +
                            " WHERE g.clave_ciclo_escolar = @clave_ciclo_escolar AND g.periodo = @periodo AND g.mes = @mes AND g.rpe_profesor = @rpe_profesor AND g.clave_materia = @clave_materia " +
                            " AND g.clave_carrera_grupo = @clave_carrera_grupo AND g.clave_tipo_examen = @clave_tipo_examen AND g.clave_grupo = @clave_grupo ORDER BY g.clave_grupo_examen ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia,
                            "@clave_carrera_grupo", clave_carrera_grupo, "@clave_tipo_examen", clave_tipo_examen, "@clave_grupo", clave_grupo);
        }

        /// <summary>
        /// Deletes only the one section named by clave_grupo_examen within the group, and this
        /// statement leaves its AlumnosExamenes rows untouched. Returns 0 when that section does
        /// not exist.
        /// </summary>
        public int Quita(string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_examen, decimal rpe_profesor, decimal clave_materia, string clave_grupo, string clave_grupo_examen)
        {
            return ejecuta(" DELETE FROM GruposExamenes WHERE " + GRUPO + " AND clave_grupo_examen = @clave_grupo_examen ",
                           "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_tipo_examen", clave_tipo_examen, "@rpe_profesor", rpe_profesor,
                           "@clave_materia", clave_materia, "@clave_grupo", clave_grupo, "@clave_grupo_examen", clave_grupo_examen);
        }
    }

    public class BuscaGrupoMasAltoTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_examen, decimal clave_materia)
        {
            // Returns the highest clave_grupo_examen, under the name clave_grupo, by the column's
            // own ordering. Every row shares the filtered clave_materia, so GROUP BY yields at
            // most one row. When no section exists yet it yields no row at all instead of one NULL
            // row, so callers must check for an empty table.
            return consulta(" SELECT MAX(clave_grupo_examen) AS clave_grupo FROM GruposExamenes WHERE clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo " +
                            " AND mes = @mes AND clave_tipo_examen = @clave_tipo_examen AND clave_materia = @clave_materia GROUP BY clave_materia ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_tipo_examen", clave_tipo_examen, "@clave_materia", clave_materia);
        }
    }

    public class GruposExamenesTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Inserts one new section with its starting alumnos_inscritos count. Returns the number of
        /// rows inserted, which is 1 on success; any database error comes out of ejecuta as a
        /// SqlException.
        /// </summary>
        public int Agrega(decimal rpe_profesor, decimal clave_materia, string clave_grupo_examen, string clave_ciclo_escolar, string periodo, decimal mes, int alumnos_inscritos,
                          decimal clave_tipo_examen, string clave_carrera_grupo, bool materia_comun, int clave_plan_estudios, string clave_grupo)
        {
            return ejecuta(" INSERT INTO GruposExamenes (rpe_profesor, clave_materia, clave_grupo_examen, clave_ciclo_escolar, periodo, mes, alumnos_inscritos, clave_tipo_examen, " +
                           "        clave_carrera_grupo, materia_comun, clave_plan_estudios, clave_grupo) " +
                           " VALUES (@rpe_profesor, @clave_materia, @clave_grupo_examen, @clave_ciclo_escolar, @periodo, @mes, @alumnos_inscritos, @clave_tipo_examen, " +
                           "        @clave_carrera_grupo, @materia_comun, @clave_plan_estudios, @clave_grupo) ",
                           "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo_examen", clave_grupo_examen, "@clave_ciclo_escolar", clave_ciclo_escolar,
                           "@periodo", periodo, "@mes", mes, "@alumnos_inscritos", alumnos_inscritos, "@clave_tipo_examen", clave_tipo_examen,
                           "@clave_carrera_grupo", clave_carrera_grupo, "@materia_comun", materia_comun, "@clave_plan_estudios", clave_plan_estudios, "@clave_grupo", clave_grupo);
        }

        /// <summary>
        /// Overwrites alumnos_inscritos with the given value and does not add to it, so the caller
        /// passes the recomputed count: for example 12 after one student leaves a section of 13.
        /// </summary>
        public int Actualiza(int alumnos_inscritos, decimal rpe_profesor, decimal clave_materia, string clave_grupo_examen, string clave_ciclo_escolar, string periodo, decimal mes,
                             decimal clave_tipo_examen, string clave_grupo)
        {
            return ejecuta(" UPDATE GruposExamenes SET alumnos_inscritos = @alumnos_inscritos WHERE rpe_profesor = @rpe_profesor AND clave_materia = @clave_materia " +
                           " AND clave_grupo_examen = @clave_grupo_examen AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND mes = @mes " +
                           " AND clave_tipo_examen = @clave_tipo_examen AND clave_grupo = @clave_grupo ",
                           "@alumnos_inscritos", alumnos_inscritos, "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo_examen", clave_grupo_examen,
                           "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_tipo_examen", clave_tipo_examen, "@clave_grupo", clave_grupo);
        }
    }

    public class AlumnosExamenesTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Inserts one registration of the student for one exam in one section. A null no_recibo is
        /// stored as NULL. Nothing here changes the section's alumnos_inscritos;
        /// GruposExamenesTableAdapter.Actualiza writes that count separately.
        /// </summary>
        public int Agregar(decimal clave_unica, decimal clave_materia, string clave_grupo_examen, string clave_ciclo_escolar, string periodo, decimal mes, string no_recibo,
                           decimal rpe_profesor, decimal clave_tipo_examen, string clave_carrera, bool materia_comun, int id_tipo_modalidad, int clave_plan_estudios,
                           string clave_grupo, decimal generacion)
        {
            return ejecuta(" INSERT INTO AlumnosExamenes (clave_unica, clave_materia, clave_grupo_examen, clave_ciclo_escolar, periodo, mes, no_recibo, rpe_profesor, " +
                           "        clave_tipo_examen, clave_carrera, materia_comun, id_tipo_modalidad, clave_plan_estudios, clave_grupo, generacion) " +
                           " VALUES (@clave_unica, @clave_materia, @clave_grupo_examen, @clave_ciclo_escolar, @periodo, @mes, @no_recibo, @rpe_profesor, " +
                           "        @clave_tipo_examen, @clave_carrera, @materia_comun, @id_tipo_modalidad, @clave_plan_estudios, @clave_grupo, @generacion) ",
                           "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_grupo_examen", clave_grupo_examen, "@clave_ciclo_escolar", clave_ciclo_escolar,
                           "@periodo", periodo, "@mes", mes, "@no_recibo", no_recibo, "@rpe_profesor", rpe_profesor, "@clave_tipo_examen", clave_tipo_examen,
                           "@clave_carrera", clave_carrera, "@materia_comun", materia_comun, "@id_tipo_modalidad", id_tipo_modalidad,
                           "@clave_plan_estudios", clave_plan_estudios, "@clave_grupo", clave_grupo, "@generacion", generacion);
        }
    }

    public class BuscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, string clave_carrera, DateTime fecha_ingreso, decimal clave_area_especializacion, int clave_plan_estudios, decimal generacion)
        {
            // COUNT(*) always returns exactly one row, holding 0 when nothing matches, so row 0
            // can be read without a check. Only Kardex rows with clave_tipo_examen 4 and a
            // fecha_acta on or after fecha_ingreso are counted. Kardex names its carrera and plan
            // columns cve_carrera and cve_plan_estudios.
            return consulta(" SELECT COUNT(*) AS numero_regularizaciones FROM Kardex WHERE clave_unica = @clave_unica AND cve_carrera = @clave_carrera " +
                            " AND cve_plan_estudios = @clave_plan_estudios AND generacion = @generacion AND clave_tipo_examen = 4 AND fecha_acta >= @fecha_ingreso ",
                            "@clave_unica", clave_unica, "@clave_carrera", clave_carrera, "@fecha_ingreso", fecha_ingreso,
                            "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }
    }

    public class TodasMateriasReprobadasSinSDniTallerNiSSTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, int clave_plan_estudios, string clave_carrera, decimal clave_area_especializacion, decimal generacion, string id_dependencia)
        {
            // Lists subjects with estado_materia 'R' in the enrollment, limited through
            // MateriasxPlanEstudio to the given area and to clave_tipo '1', '2' or '3'. DISTINCT
            // works on the subject and modality pair, so a subject failed twice under modality 1
            // and once under modality 2 returns two rows.
            return consulta(" SELECT DISTINCT k.clave_materia, k.id_tipo_modalidad FROM Kardex k INNER JOIN MateriasxPlanEstudio mp ON mp.clave_materia = k.clave_materia " +
                            "        AND mp.clave_plan_estudios = k.cve_plan_estudios AND mp.clave_carrera = k.cve_carrera " +
                            " WHERE k.clave_unica = @clave_unica AND k.cve_plan_estudios = @clave_plan_estudios AND k.cve_carrera = @clave_carrera AND k.generacion = @generacion " +
                            " AND k.estado_materia = 'R' AND mp.Clave_Area_Especializacion = @clave_area_especializacion AND mp.clave_tipo IN ('1', '2', '3') ",
                            "@clave_unica", clave_unica, "@clave_plan_estudios", clave_plan_estudios, "@clave_carrera", clave_carrera,
                            "@clave_area_especializacion", clave_area_especializacion, "@generacion", generacion);
        }
    }

    public class BuscaSiYaPasoLaMateriaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, int clave_materia, int clave_plan_estudios, string clave_carrera, decimal generacion)
        {
            // Returns one row per Kardex record with estado_materia 'A' for this subject and
            // enrollment. An empty table is the only sign that none was found.
            return consulta(" SELECT clave_materia FROM Kardex WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia AND cve_plan_estudios = @clave_plan_estudios " +
                            " AND cve_carrera = @clave_carrera AND generacion = @generacion AND estado_materia = 'A' ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_plan_estudios", clave_plan_estudios, "@clave_carrera", clave_carrera, "@generacion", generacion);
        }
    }

    public class BuscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia, int clave_plan_estudios, string clave_carrera, decimal generacion)
        {
            // Counts this subject's Kardex rows with clave_tipo_examen 4 for the enrollment. Like
            // the career-wide count, it always returns one row, holds 0 when there are none, and
            // has no date limit.
            return consulta(" SELECT COUNT(*) AS numero_regularizaciones FROM Kardex WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia " +
                            " AND cve_plan_estudios = @clave_plan_estudios AND cve_carrera = @clave_carrera AND generacion = @generacion AND clave_tipo_examen = 4 ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_plan_estudios", clave_plan_estudios, "@clave_carrera", clave_carrera, "@generacion", generacion);
        }
    }

    public class DatosDeLaMateriaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Returns every Kardex row of the student for the subject, newest fecha_acta first, so
            // row 0 holds the latest professor and modality. The NULL clave_tipo_autorizacion and
            // revalidation columns give these rows the same twelve column names as
            // DatosDeLaMateria_RevTemp and DatosDeLaMateria_RevNormal.
            return consulta(" SELECT k.clave_materia, m.nombre AS nombre_materia, m.materia_comun, m.duracion_examen, k.id_tipo_modalidad, k.rpe_profesor, " + NOMBRE_PROFESOR + " AS nombre_profesor, " +
                            "        p.abreviatura, m.nombre AS nombre_revalidada, m.materia_comun AS materia_comun_revalidada, NULL AS clave_materia_revalidacion_normal, NULL AS clave_tipo_autorizacion " +
                            " FROM Kardex k INNER JOIN Materias m ON m.clave_materia = k.clave_materia INNER JOIN Profesores p ON p.rpe_profesor = k.rpe_profesor " +
                            " WHERE k.clave_unica = @clave_unica AND k.clave_materia = @clave_materia ORDER BY k.fecha_acta DESC ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class DatosDeLaMateria_RevTempTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal clave_unica, decimal clave_materia)
        {
            // Works from InscripcionxMateriaRevTemp. The returned clave_materia and nombre_materia
            // describe clave_materia_revalidada, while nombre_revalidada describes the row's own
            // clave_materia. Professor data comes from that subject's Kardex rows, newest first,
            // and the subject gives no row when it has no Kardex record. id_tipo_modalidad is the
            // constant 6. When no RevalidacionesTemporales row matches the LEFT OUTER JOIN, ISNULL
            // reports clave_tipo_autorizacion as 1.
            return consulta(" SELECT i.clave_materia_revalidada AS clave_materia, m.nombre AS nombre_materia, m.materia_comun, m.duracion_examen, 6 AS id_tipo_modalidad, " +
                            "        ISNULL(rt.clave_tipo_autorizacion, 1) AS clave_tipo_autorizacion, NULL AS clave_materia_revalidacion_normal, k.rpe_profesor, " + NOMBRE_PROFESOR + " AS nombre_profesor, " +
                            "        p.abreviatura, mo.nombre AS nombre_revalidada, mo.materia_comun AS materia_comun_revalidada " +
                            " FROM InscripcionxMateriaRevTemp i INNER JOIN Materias m ON m.clave_materia = i.clave_materia_revalidada INNER JOIN Materias mo ON mo.clave_materia = i.clave_materia " +
                            "      INNER JOIN Kardex k ON k.clave_unica = i.clave_unica AND k.clave_materia = i.clave_materia INNER JOIN Profesores p ON p.rpe_profesor = k.rpe_profesor " +
                            "      LEFT OUTER JOIN RevalidacionesTemporales rt ON rt.clave_unica = i.clave_unica AND rt.clave_materia_revalidada = i.clave_materia " +
                            " WHERE i.clave_unica = @clave_unica AND i.clave_materia = @clave_materia AND i.clave_ciclo_escolar = @clave_ciclo_escolar AND i.periodo = @periodo " +
                            " ORDER BY k.fecha_acta DESC ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class DatosDeLaMateria_RevNormalTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, string clave_carrera, decimal clave_unica, decimal clave_materia)
        {
            // Returns the same twelve columns for a normal revalidation. Subject data comes from
            // rn.clave_materia, and the revalidated name and materia_comun come from
            // clave_materia_revalidacion_normal. Kardex rows are limited to the given carrera and
            // ordered newest first, giving one row per matching Kardex record.
            return consulta(" SELECT rn.clave_materia, m.nombre AS nombre_materia, m.materia_comun, m.duracion_examen, rn.id_tipo_modalidad, rn.clave_materia_revalidacion_normal, " +
                            "        rn.clave_tipo_autorizacion, k.rpe_profesor, " + NOMBRE_PROFESOR + " AS nombre_profesor, p.abreviatura, mr.nombre AS nombre_revalidada, " +
                            "        mr.materia_comun AS materia_comun_revalidada " +
                            " FROM RevalidacionesNormales rn INNER JOIN Materias m ON m.clave_materia = rn.clave_materia " +
                            "      INNER JOIN Materias mr ON mr.clave_materia = rn.clave_materia_revalidacion_normal " +
                            "      INNER JOIN Kardex k ON k.clave_unica = rn.clave_unica AND k.clave_materia = rn.clave_materia INNER JOIN Profesores p ON p.rpe_profesor = k.rpe_profesor " +
                            " WHERE rn.clave_unica = @clave_unica AND rn.clave_materia = @clave_materia AND rn.clave_ciclo_escolar = @clave_ciclo_escolar AND rn.periodo = @periodo " +
                            " AND k.cve_carrera = @clave_carrera ORDER BY k.fecha_acta DESC ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_carrera", clave_carrera, "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    /// <summary>
    /// PERMISOS stops inside its WHERE clause so that this adapter and CambiosDeSinodal can append
    /// their own clave_tipo_autorizacion filter and ORDER BY. Profesores is joined twice: as p for
    /// the assigned professor, whose name NOMBRE_PROFESOR builds, and as au for rpe_autorizo. The
    /// inner joins drop a permission when either professor is missing from Profesores.
    /// </summary>
    public class RegExtra_DerPasTableAdapter : TableAdapterEscolar
    {
        //permisos del consejo técnico con el profesor asignado y quien autorizó
        internal const string PERMISOS = " SELECT i.clave_materia, m.nombre, m.materia_comun, m.duracion_examen, i.clave_tipo_autorizacion, i.rpe_profesor AS rpe_profesor_autorizado, " +
                                         NOMBRE_PROFESOR + " AS nombre_profesor, p.abreviatura, i.rpe_autorizo, au.nombre + ' ' + au.apellido_paterno + ' ' + au.apellido_materno AS nombre_autorizo, " +
                                         "        au.abreviatura AS abreviatura_autorizo, i.fecha_autorizacion, NULL AS id_tipo_modalidad, m.nombre AS nombre_revalidada, " +
                                         "        m.materia_comun AS materia_comun_revalidada, NULL AS clave_materia_revalidacion_normal " +
                                         " FROM InscripcionxConsejoTecnico i INNER JOIN Materias m ON m.clave_materia = i.clave_materia " +
                                         "      INNER JOIN Profesores p ON p.rpe_profesor = i.rpe_profesor INNER JOIN Profesores au ON au.rpe_profesor = i.rpe_autorizo " +
                                         " WHERE i.clave_unica = @clave_unica AND i.clave_ciclo_escolar = @clave_ciclo_escolar AND i.periodo = @periodo AND i.mes = @mes ";

        public DataTable GetData(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_autorizacion_1, decimal clave_tipo_autorizacion_2,
                                 decimal clave_tipo_autorizacion_3)
        {
            // Matches any of three authorization types through IN. To ask for fewer types, repeat
            // a value: passing 2, 3 and 3 returns types 2 and 3 only. Rows come sorted by subject
            // name.
            return consulta(PERMISOS + " AND i.clave_tipo_autorizacion IN (@clave_tipo_autorizacion_1, @clave_tipo_autorizacion_2, @clave_tipo_autorizacion_3) ORDER BY m.nombre ",
                            "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes,
                            "@clave_tipo_autorizacion_1", clave_tipo_autorizacion_1, "@clave_tipo_autorizacion_2", clave_tipo_autorizacion_2,
                            "@clave_tipo_autorizacion_3", clave_tipo_autorizacion_3);
        }
    }

    public class CambiosDeSinodalTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_autorizacion)
        {
            // Uses the same PERMISOS base but filters on a single clave_tipo_autorizacion.
            return consulta(RegExtra_DerPasTableAdapter.PERMISOS + " AND i.clave_tipo_autorizacion = @clave_tipo_autorizacion ORDER BY m.nombre ",
                            "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes,
                            "@clave_tipo_autorizacion", clave_tipo_autorizacion);
        }
    }

    public class BuscaUltimoProfesorTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Returns every Kardex row for the subject, newest fecha_acta first, so row 0 names
            // the professor on the latest record. The table is empty when the student has no
            // record of the subject.
            return consulta(" SELECT k.rpe_profesor, " + NOMBRE_PROFESOR + " AS profesor FROM Kardex k INNER JOIN Profesores p ON p.rpe_profesor = k.rpe_profesor " +
                            " WHERE k.clave_unica = @clave_unica AND k.clave_materia = @clave_materia ORDER BY k.fecha_acta DESC ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class BuscaDatosMateriaRevalidadaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_materia)
        {
            // Returns only the subject's name, and an empty table when clave_materia is not in
            // Materias.
            return consulta(" SELECT nombre FROM Materias WHERE clave_materia = @clave_materia ", "@clave_materia", clave_materia);
        }
    }

    public class BuscaYEliminaAlumnoTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Identifies one student's registration without clave_grupo_examen, so GetData can match
        /// the section code loosely and Elimina can match it exactly.
        /// </summary>
        private const string REGISTRO = " clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND mes = @mes AND clave_tipo_examen = @clave_tipo_examen " +
                                        " AND rpe_profesor = @rpe_profesor AND clave_materia = @clave_materia AND clave_unica = @clave_unica ";

        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_examen, decimal rpe_profesor, decimal clave_materia, string clave_grupo, string clave_unica)
        {
            // clave_grupo goes through LIKE, so % or _ inside it act as wildcards: 'A%' lists the
            // registrations in every section code starting with A, and a value without wildcards
            // behaves as equality. The section code comes back as clave_grupo, along with
            // no_recibo, which Elimina requires to match.
            return consulta(" SELECT clave_grupo_examen AS clave_grupo, no_recibo FROM AlumnosExamenes WHERE " + REGISTRO + " AND clave_grupo_examen LIKE @clave_grupo ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_tipo_examen", clave_tipo_examen,
                            "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo", clave_grupo, "@clave_unica", clave_unica);
        }

        public int Elimina(decimal clave_unica, string no_recibo, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_examen, decimal rpe_profesor,
                           decimal clave_materia, string clave_grupo)
        {
            // Deletes only a row whose receipt and section code match exactly, and returns the
            // number of rows removed. A null no_recibo argument is sent as NULL and matches no
            // row.
            return ejecuta(" DELETE FROM AlumnosExamenes WHERE " + REGISTRO + " AND no_recibo = @no_recibo AND clave_grupo_examen = @clave_grupo ",
                           "@clave_unica", clave_unica, "@no_recibo", no_recibo, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes,
                           "@clave_tipo_examen", clave_tipo_examen, "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo", clave_grupo);
        }
    }

    public class BuscaYEliminaGrupoTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Here the clave_grupo parameter is compared with the clave_grupo_examen column. The
        /// separate clave_grupo column is not filtered, so one section code can match rows under
        /// several clave_grupo values, unlike BuscaGrupoTableAdapter.
        /// </summary>
        private const string GRUPO = " rpe_profesor = @rpe_profesor AND clave_materia = @clave_materia AND clave_grupo_examen = @clave_grupo AND clave_ciclo_escolar = @clave_ciclo_escolar " +
                                     " AND periodo = @periodo AND mes = @mes AND clave_tipo_examen = @clave_tipo_examen ";

        public DataTable GetData(decimal rpe_profesor, decimal clave_materia, string clave_grupo, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_examen)
        {
            // Returns the section's orden_pago and current alumnos_inscritos. An empty table means
            // no section matches.
            return consulta(" SELECT orden_pago, alumnos_inscritos FROM GruposExamenes WHERE " + GRUPO,
                            "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo", clave_grupo, "@clave_ciclo_escolar", clave_ciclo_escolar,
                            "@periodo", periodo, "@mes", mes, "@clave_tipo_examen", clave_tipo_examen);
        }

        public int Elimina(decimal rpe_profesor, decimal clave_materia, string clave_grupo, decimal clave_tipo_examen, string clave_ciclo_escolar, string periodo, decimal mes)
        {
            // Removes the section rows matched by GRUPO; AlumnosExamenes rows are not touched
            // here.
            return ejecuta(" DELETE FROM GruposExamenes WHERE " + GRUPO,
                           "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo", clave_grupo, "@clave_tipo_examen", clave_tipo_examen,
                           "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes);
        }

        public int Actualiza(int alumnos_inscritos, decimal rpe_profesor, decimal clave_materia, string clave_grupo, decimal clave_tipo_examen, string clave_ciclo_escolar,
                             string periodo, decimal mes)
        {
            // Writes an absolute count, as GruposExamenesTableAdapter.Actualiza does, but matches
            // the section on clave_grupo_examen alone: for example, it sets 4 once one of 5
            // registrations is gone.
            return ejecuta(" UPDATE GruposExamenes SET alumnos_inscritos = @alumnos_inscritos WHERE " + GRUPO,
                           "@alumnos_inscritos", alumnos_inscritos, "@rpe_profesor", rpe_profesor, "@clave_materia", clave_materia, "@clave_grupo", clave_grupo,
                           "@clave_tipo_examen", clave_tipo_examen, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes);
        }
    }

    public class InscripcionxConsejoTecnicoTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Holds the key of one student's permissions for a subject in one month. It has no
        /// authorization type, so statements add that condition when they need it.
        /// </summary>
        private const string PERMISO = " clave_unica = @clave_unica AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND mes = @mes AND clave_materia = @clave_materia ";

        /// <summary>
        /// Deletes every permission the student holds for the subject that month, whatever its
        /// clave_tipo_autorizacion, so two rows of different types are both removed. EliminaPermiso
        /// removes only the rows of one type.
        /// </summary>
        public int QuitaPermiso(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_materia)
        {
            return ejecuta(" DELETE FROM InscripcionxConsejoTecnico WHERE " + PERMISO,
                           "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_materia", clave_materia);
        }

        public int EliminaPermiso(decimal clave_unica, decimal clave_materia, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_tipo_autorizacion)
        {
            return ejecuta(" DELETE FROM InscripcionxConsejoTecnico WHERE " + PERMISO + " AND clave_tipo_autorizacion = @clave_tipo_autorizacion ",
                           "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes,
                           "@clave_tipo_autorizacion", clave_tipo_autorizacion);
        }

        public DataTable GetData(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_materia, decimal rpe_profesor,
                                 decimal clave_tipo_autorizacion, int rpe_autorizo)
        {
            // Looks up one exact permission, including the assigned professor, the type and the
            // authorizer. An empty table means that exact combination is not recorded.
            return consulta(" SELECT * FROM InscripcionxConsejoTecnico WHERE " + PERMISO + " AND rpe_profesor = @rpe_profesor AND clave_tipo_autorizacion = @clave_tipo_autorizacion " +
                            " AND rpe_autorizo = @rpe_autorizo ",
                            "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_materia", clave_materia,
                            "@rpe_profesor", rpe_profesor, "@clave_tipo_autorizacion", clave_tipo_autorizacion, "@rpe_autorizo", rpe_autorizo);
        }

        public int AgregaPermiso(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_materia, decimal rpe_profesor,
                                 decimal clave_tipo_autorizacion, DateTime fecha_autorizacion, int rpe_autorizo, string usuario, string clave_carrera,
                                 int clave_plan_estudios, decimal generacion)
        {
            // Inserts one permission row with the authorizer, the fecha_autorizacion and the given
            // usuario, and returns 1 on success.
            return ejecuta(" INSERT INTO InscripcionxConsejoTecnico (clave_unica, clave_ciclo_escolar, periodo, mes, clave_materia, rpe_profesor, clave_tipo_autorizacion, " +
                           "        fecha_autorizacion, rpe_autorizo, usuario, clave_carrera, clave_plan_estudios, generacion) " +
                           " VALUES (@clave_unica, @clave_ciclo_escolar, @periodo, @mes, @clave_materia, @rpe_profesor, @clave_tipo_autorizacion, " +
                           "        @fecha_autorizacion, @rpe_autorizo, @usuario, @clave_carrera, @clave_plan_estudios, @generacion) ",
                           "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_materia", clave_materia,
                           "@rpe_profesor", rpe_profesor, "@clave_tipo_autorizacion", clave_tipo_autorizacion, "@fecha_autorizacion", fecha_autorizacion,
                           "@rpe_autorizo", rpe_autorizo, "@usuario", usuario, "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }
    }

    public class MateriasxPlanEstudioTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(int clave_plan_estudios, string clave_carrera, string clave_tipo_1, string clave_tipo_2, string clave_tipo_3)
        {
            // Lists the plan's subjects whose clave_tipo is any of the three given codes, sorted
            // by clave_materia. Repeating a code asks for fewer than three types.
            return consulta(" SELECT mp.clave_materia, m.nombre, m.materia_comun, m.duracion_examen FROM MateriasxPlanEstudio mp INNER JOIN Materias m ON m.clave_materia = mp.clave_materia " +
                            " WHERE mp.clave_plan_estudios = @clave_plan_estudios AND mp.clave_carrera = @clave_carrera AND mp.clave_tipo IN (@clave_tipo_1, @clave_tipo_2, @clave_tipo_3) " +
                            " ORDER BY mp.clave_materia ",
                            "@clave_plan_estudios", clave_plan_estudios, "@clave_carrera", clave_carrera, "@clave_tipo_1", clave_tipo_1, "@clave_tipo_2", clave_tipo_2,
                            "@clave_tipo_3", clave_tipo_3);
        }
    }

    public class AlumnosInscripcionesTableAdapter : TableAdapterEscolar
    {
    }

    public class PlanesEstudiosTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_carrera)
        {
            // Lists the carrera's plans with the latest inicio_vigencia first, so row 0 is the
            // most recently started plan.
            return consulta(" SELECT clave_plan_estudios FROM PlanesEstudios WHERE clave_carrera = @clave_carrera ORDER BY inicio_vigencia DESC ", "@clave_carrera", clave_carrera);
        }
    }

    public class CreditosOptativosFaltantesTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica)
        {
            // Returns one row per AlumnosDatosFacultad record of the student, each holding the
            // plan's CreditosOptativosCursar minus creditos_optativos_pasados, for example 40 - 32
            // = 8. The value is negative when more credits are passed than required, and NULL when
            // either operand is NULL.
            return consulta(" SELECT pe.CreditosOptativosCursar - d.creditos_optativos_pasados AS creditos_optativos_faltantes FROM AlumnosDatosFacultad d " +
                            " INNER JOIN PlanesEstudios pe ON pe.clave_plan_estudios = d.clave_plan_estudios AND pe.clave_carrera = d.clave_carrera WHERE d.clave_unica = @clave_unica ",
                            "@clave_unica", clave_unica);
        }
    }

    public class ChecaPermisos_DerechoPasantiaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, int clave_materia, string clave_ciclo_escolar, string periodo, decimal mes)
        {
            // Returns a row for each type 7 permission for the subject in that month, and is empty
            // when there is none. ChecaDerPas checks the same type across all cycles and subjects.
            return consulta(" SELECT clave_materia FROM InscripcionxConsejoTecnico WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia " +
                            " AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND mes = @mes AND clave_tipo_autorizacion = 7 ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes);
        }
    }

    public class BuscaEstatusProfesorTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal rpe_profesor)
        {
            // The LEFT OUTER JOIN keeps the professor when clave_estado_profesor has no
            // EstadosProfesor row, leaving nombre NULL. An unknown rpe_profesor returns no row.
            return consulta(" SELECT p.clave_estado_profesor, e.nombre FROM Profesores p LEFT OUTER JOIN EstadosProfesor e ON e.clave_estado_profesor = p.clave_estado_profesor " +
                            " WHERE p.rpe_profesor = @rpe_profesor ", "@rpe_profesor", rpe_profesor);
        }
    }

    public class RevisaGrupoTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal mes, int extraordinario, int regularizacion, int derechoPasantias, int titulacion,
                                 int resguardosEscolares, decimal clave_materia, decimal rpe_profesor, string clave_grupo)
        {
            // Lists every registration in one section for the month whose exam type is any of the
            // five codes passed. Each row carries the student, plan, subject, professor and
            // schedule, sorted by clave_unica, and the clave_grupo parameter is compared with
            // ae.clave_grupo_examen. InscripcionxConsejoTecnico is joined on student, subject and
            // month only. A student holding two permissions for the subject therefore appears
            // twice, once per clave_tipo_autorizacion, and a student with none appears once with
            // it NULL.
            return consulta(" SELECT ae.clave_unica, a.nombre + ' ' + a.apellido_paterno + ' ' + a.apellido_materno AS nombre_alumno, ae.clave_carrera, ae.clave_plan_estudios, " +
                            "        ae.generacion, pe.Regularizacion_materia, pe.Regularizaciones_plan, m.clave_habitat, ae.clave_materia, m.nombre AS materia, ae.materia_comun, " +
                            "        m.duracion_examen, ae.clave_tipo_examen, ae.rpe_profesor, " + NOMBRE_PROFESOR + " AS profesor, p.abreviatura, i.clave_tipo_autorizacion, " +
                            "        ae.id_tipo_modalidad AS id_tipo_modalidad_RegistroAlumno, ae.no_recibo, g.horario, ae.id_tipo_modalidad, m.nombre AS nombre_revalidada, " +
                            "        ae.materia_comun AS materia_comun_revalidada, NULL AS clave_materia_revalidacion_normal " +
                            " FROM AlumnosExamenes ae INNER JOIN Alumnos a ON a.clave_unica = ae.clave_unica INNER JOIN Materias m ON m.clave_materia = ae.clave_materia " +
                            "      INNER JOIN Profesores p ON p.rpe_profesor = ae.rpe_profesor " +
                            "      INNER JOIN PlanesEstudios pe ON pe.clave_plan_estudios = ae.clave_plan_estudios AND pe.clave_carrera = ae.clave_carrera " +
                            "      LEFT OUTER JOIN GruposExamenes g ON " + GRUPO_DEL_ALUMNO +
                            "      LEFT OUTER JOIN InscripcionxConsejoTecnico i ON i.clave_unica = ae.clave_unica AND i.clave_materia = ae.clave_materia " +
                            "           AND i.clave_ciclo_escolar = ae.clave_ciclo_escolar AND i.periodo = ae.periodo AND i.mes = ae.mes " +
                            " WHERE ae.clave_ciclo_escolar = @clave_ciclo_escolar AND ae.periodo = @periodo AND ae.mes = @mes " +
                            " AND ae.clave_tipo_examen IN (@extraordinario, @regularizacion, @derechoPasantias, @titulacion, @resguardosEscolares) " +
                            " AND ae.clave_materia = @clave_materia AND ae.rpe_profesor = @rpe_profesor AND ae.clave_grupo_examen = @clave_grupo ORDER BY ae.clave_unica ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@extraordinario", extraordinario, "@regularizacion", regularizacion,
                            "@derechoPasantias", derechoPasantias, "@titulacion", titulacion, "@resguardosEscolares", resguardosEscolares, "@clave_materia", clave_materia,
                            "@rpe_profesor", rpe_profesor, "@clave_grupo", clave_grupo);
        }
    }

    public class FacultadTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData()
        {
            // Passes no parameters, so the pair loop in comando adds none; returns every Facultad
            // row.
            return consulta(" SELECT id_dependencia, nombre FROM Facultad ");
        }
    }

    public class BuscaGrupoInscripcionAlumnoTituloTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal clave_materia)
        {
            // Returns the student's preinscription rows for the subject in that cycle and period,
            // with the carrera and clave_grupo they were preinscribed under.
            return consulta(" SELECT clave_carrera_materia, clave_grupo FROM AlumnosPre_Inscripciones WHERE clave_unica = @clave_unica AND clave_ciclo_escolar = @clave_ciclo_escolar " +
                            " AND periodo = @periodo AND clave_materia = @clave_materia ",
                            "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_materia", clave_materia);
        }
    }

    public class BuscaCarreraGrupoTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_materia, string clave_ciclo_escolar, string periodo)
        {
            // Returns one row per preinscription by any student with a non-NULL
            // clave_carrera_materia. There is no DISTINCT, so a carrera with 30 preinscribed
            // students appears 30 times.
            return consulta(" SELECT clave_carrera_materia FROM AlumnosPre_Inscripciones WHERE clave_materia = @clave_materia AND clave_ciclo_escolar = @clave_ciclo_escolar " +
                            " AND periodo = @periodo AND clave_carrera_materia IS NOT NULL ",
                            "@clave_materia", clave_materia, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo);
        }
    }

    public class ChecaDerPasTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica)
        {
            // Uses the same authorization type as ChecaPermisos_DerechoPasantia, but across every
            // cycle, period, month and subject of the student.
            return consulta(" SELECT clave_materia FROM InscripcionxConsejoTecnico WHERE clave_unica = @clave_unica AND clave_tipo_autorizacion = 7 ", "@clave_unica", clave_unica);
        }
    }

    public class PlanesEstudiosValidosTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData()
        {
            // Returns every plan of every carrera, with the dates as text in SQL Server style 103
            // (dd/mm/yyyy) and total_periodos also converted to text, so every value in the
            // returned table is a string.
            return consulta(" SELECT clave_carrera, clave_plan_estudios, CONVERT(varchar, inicio_vigencia, 103) AS inicio_vigencia, CONVERT(varchar, fin_vigencia, 103) AS fin_vigencia, " +
                            "        CONVERT(varchar, total_periodos) AS total_periodos FROM PlanesEstudios ORDER BY clave_carrera, clave_plan_estudios ");
        }
    }

    public class BuscaCarreraMateriaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_materia, int clave_plan_estudios)
        {
            // Returns the carreras whose plan with this number includes the subject. There is more
            // than one row when several carreras share the plan number and the subject.
            return consulta(" SELECT clave_carrera FROM MateriasxPlanEstudio WHERE clave_materia = @clave_materia AND clave_plan_estudios = @clave_plan_estudios ",
                            "@clave_materia", clave_materia, "@clave_plan_estudios", clave_plan_estudios);
        }
    }

    public class CalculaMesSolicitudAlumnosTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_solicitud)
        {
            // Looks up the cycle, period and month assigned to a request code in
            // CalendarioSolicitudes, and is empty when the code is absent.
            return consulta(" SELECT clave_ciclo_escolar, periodo, mes FROM CalendarioSolicitudes WHERE clave_solicitud = @clave_solicitud ", "@clave_solicitud", clave_solicitud);
        }
    }

    public class RegularizacionesPresentadosTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_tipo_examen, string clave_ciclo_escolar, string periodo, decimal mes, decimal clave_unica)
        {
            // Lists the student's registrations of one exam type in one month, sorted by subject
            // name, with professor, receipt and schedule. The LEFT OUTER JOIN keeps a registration
            // whose section is missing from GruposExamenes, with horario NULL. The revalidation
            // columns repeat the registration's own values.
            return consulta(" SELECT ae.clave_materia, m.nombre AS materia, ae.materia_comun, m.duracion_examen, ae.clave_tipo_examen, ae.rpe_profesor, " + NOMBRE_PROFESOR + " AS profesor, " +
                            "        p.abreviatura, ae.no_recibo, g.horario, ae.id_tipo_modalidad, m.nombre AS nombre_revalidada, ae.materia_comun AS materia_comun_revalidada, " +
                            "        NULL AS clave_materia_revalidacion_normal " +
                            " FROM AlumnosExamenes ae INNER JOIN Materias m ON m.clave_materia = ae.clave_materia INNER JOIN Profesores p ON p.rpe_profesor = ae.rpe_profesor " +
                            "      LEFT OUTER JOIN GruposExamenes g ON " + GRUPO_DEL_ALUMNO +
                            " WHERE ae.clave_tipo_examen = @clave_tipo_examen AND ae.clave_ciclo_escolar = @clave_ciclo_escolar AND ae.periodo = @periodo AND ae.mes = @mes " +
                            " AND ae.clave_unica = @clave_unica ORDER BY m.nombre ",
                            "@clave_tipo_examen", clave_tipo_examen, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@mes", mes, "@clave_unica", clave_unica);
        }
    }

    public class DatosExtraDeMateriaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(int clave_plan_estudios, string clave_carrera, decimal clave_materia)
        {
            // Returns the name, materia_comun and duracion_examen of a subject as listed in the
            // plan and carrera, and an empty table when the subject is not in that plan.
            return consulta(" SELECT m.nombre, m.materia_comun, m.duracion_examen FROM MateriasxPlanEstudio mp INNER JOIN Materias m ON m.clave_materia = mp.clave_materia " +
                            " WHERE mp.clave_plan_estudios = @clave_plan_estudios AND mp.clave_carrera = @clave_carrera AND mp.clave_materia = @clave_materia ",
                            "@clave_plan_estudios", clave_plan_estudios, "@clave_carrera", clave_carrera, "@clave_materia", clave_materia);
        }
    }

    public class AlumnosInscripcionesYAprobadasEnKardexTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, string clave_tipo_1, string clave_tipo_2, string clave_tipo_3, string clave_carrera, int clave_plan_estudios, decimal generacion)
        {
            // Concatenates two lists of subject keys: Kardex rows with estado_materia 'A', and
            // preinscriptions with id_edo_preinscripcion 1, both limited to the three clave_tipo
            // codes. UNION ALL keeps duplicates, so a subject found in both lists, or passed
            // twice, appears more than once, and counting rows counts records rather than
            // subjects. The generacion filter applies only to the Kardex half.
            return consulta(" SELECT k.clave_materia FROM Kardex k INNER JOIN MateriasxPlanEstudio mp ON mp.clave_materia = k.clave_materia " +
                            "        AND mp.clave_plan_estudios = k.cve_plan_estudios AND mp.clave_carrera = k.cve_carrera " +
                            " WHERE k.clave_unica = @clave_unica AND k.estado_materia = 'A' AND k.cve_carrera = @clave_carrera AND k.cve_plan_estudios = @clave_plan_estudios " +
                            " AND k.generacion = @generacion AND mp.clave_tipo IN (@clave_tipo_1, @clave_tipo_2, @clave_tipo_3) " +
                            " UNION ALL " +
                            " SELECT ins.clave_materia FROM AlumnosPre_Inscripciones ins INNER JOIN MateriasxPlanEstudio mp ON mp.clave_materia = ins.clave_materia " +
                            "        AND mp.clave_plan_estudios = ins.cve_plan_estudios AND mp.clave_carrera = ins.cve_carrera " +
                            " WHERE ins.clave_unica = @clave_unica AND ins.id_edo_preinscripcion = 1 AND ins.cve_carrera = @clave_carrera AND ins.cve_plan_estudios = @clave_plan_estudios " +
                            " AND mp.clave_tipo IN (@clave_tipo_1, @clave_tipo_2, @clave_tipo_3) ",
                            "@clave_unica", clave_unica, "@clave_tipo_1", clave_tipo_1, "@clave_tipo_2", clave_tipo_2, "@clave_tipo_3", clave_tipo_3,
                            "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }
    }

    public class InscMat_RevTempTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Returns the cycles and periods of the student's temporary-revalidation enrollments
            // for the subject, one row per record.
            return consulta(" SELECT clave_ciclo_escolar, periodo FROM InscripcionxMateriaRevTemp WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class InscMat_RevTempErrorTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Reads the student's rows for the subject from InscripcionxMateriaRevTempError.
            return consulta(" SELECT clave_materia_revalidada, clave_materia_revalidacion_normal, clave_ciclo_escolar, periodo FROM InscripcionxMateriaRevTempError " +
                            " WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia ", "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }

        //pasa el registro de la tabla de errores a InscripcionxMateriaRevTemp
        public int Actualiza(decimal clave_materia, decimal clave_unica, int clave_materia_revalidada, string clave_ciclo_escolar, string periodo, int clave_materia_revalidacion_normal)
        {
            // Sends the INSERT and the DELETE as one batch on the same connection, and
            // ExecuteNonQuery reports the rows affected by both together: 1 inserted plus 1
            // deleted gives 2. The DELETE matches on clave_materia_revalidacion_normal, which the
            // INSERT does not store, so error rows for other values of it stay in place.
            return ejecuta(" INSERT INTO InscripcionxMateriaRevTemp (clave_unica, clave_materia, clave_materia_revalidada, clave_ciclo_escolar, periodo) " +
                           " VALUES (@clave_unica, @clave_materia, @clave_materia_revalidada, @clave_ciclo_escolar, @periodo); " +
                           " DELETE FROM InscripcionxMateriaRevTempError WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia " +
                           " AND clave_materia_revalidacion_normal = @clave_materia_revalidacion_normal; ",
                           "@clave_materia", clave_materia, "@clave_unica", clave_unica, "@clave_materia_revalidada", clave_materia_revalidada,
                           "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_materia_revalidacion_normal", clave_materia_revalidacion_normal);
        }
    }

    public class RevalidacionesTemporalesTableAdapter : TableAdapterEscolar
    {
        /// <summary>
        /// Holds the key of one temporary revalidation. The clave_materia parameter is compared
        /// with the clave_materia_inscribir column, and clave_materia_revalidada says which subject
        /// is being revalidated.
        /// </summary>
        private const string REVALIDACION = " clave_unica = @clave_unica AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND clave_materia_inscribir = @clave_materia " +
                                            " AND clave_carrera = @clave_carrera AND clave_plan_estudios = @clave_plan_estudios AND generacion = @generacion " +
                                            " AND clave_materia_revalidada = @clave_materia_revalidada ";

        public DataTable GetData(decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal clave_materia, string clave_carrera, int clave_plan_estudios,
                                 decimal generacion, string clave_materia_revalidada)
        {
            // Returns the revalidation row that matches the whole key, and an empty table when
            // none exists.
            return consulta(" SELECT * FROM RevalidacionesTemporales WHERE " + REVALIDACION,
                            "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_materia", clave_materia,
                            "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion, "@clave_materia_revalidada", clave_materia_revalidada);
        }

        public int InsertarPermisoParaPresentarExamen(decimal clave_unica, decimal clave_materia_revalidada, string clave_ciclo_escolar, string periodo, decimal clave_materia,
                                                      decimal clave_tipo_autorizacion, string clave_carrera, int clave_plan_estudios, decimal generacion)
        {
            // Inserts with id_tipo_modalidad fixed at 6, the same constant
            // DatosDeLaMateria_RevTemp reports. The clave_materia argument is stored as
            // clave_materia_inscribir.
            return ejecuta(" INSERT INTO RevalidacionesTemporales (clave_unica, clave_ciclo_escolar, periodo, clave_materia_inscribir, clave_materia_revalidada, id_tipo_modalidad, " +
                           "        clave_tipo_autorizacion, clave_carrera, clave_plan_estudios, generacion) " +
                           " VALUES (@clave_unica, @clave_ciclo_escolar, @periodo, @clave_materia, @clave_materia_revalidada, 6, @clave_tipo_autorizacion, @clave_carrera, " +
                           "        @clave_plan_estudios, @generacion) ",
                           "@clave_unica", clave_unica, "@clave_materia_revalidada", clave_materia_revalidada, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo,
                           "@clave_materia", clave_materia, "@clave_tipo_autorizacion", clave_tipo_autorizacion, "@clave_carrera", clave_carrera,
                           "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }

        public int ActualizaTipoAutorizacion(decimal clave_tipo_autorizacion, decimal clave_unica, string clave_ciclo_escolar, string periodo, decimal clave_materia,
                                             string clave_carrera, int clave_plan_estudios, decimal generacion, string clave_materia_revalidada)
        {
            // Changes only clave_tipo_autorizacion on rows matching the full key, and returns 0
            // when no such revalidation exists.
            return ejecuta(" UPDATE RevalidacionesTemporales SET clave_tipo_autorizacion = @clave_tipo_autorizacion WHERE " + REVALIDACION,
                           "@clave_tipo_autorizacion", clave_tipo_autorizacion, "@clave_unica", clave_unica, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo,
                           "@clave_materia", clave_materia, "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion,
                           "@clave_materia_revalidada", clave_materia_revalidada);
        }
    }

    public class BuscaRevalidacionTemporalTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Here clave_materia is matched against clave_materia_revalidada, not
            // clave_materia_inscribir. The row returned gives the subject to enroll, its modality
            // and its authorization type, with no limit to any cycle.
            return consulta(" SELECT id_tipo_modalidad, clave_materia_inscribir, clave_tipo_autorizacion FROM RevalidacionesTemporales " +
                            " WHERE clave_unica = @clave_unica AND clave_materia_revalidada = @clave_materia ", "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class BuscaRevalidacionNormalTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia, decimal id_tipo_modalidad)
        {
            // Returns the student's normal revalidations of the subject with the given modality,
            // joined to Materias for the name of the subject that revalidates it.
            return consulta(" SELECT rn.clave_materia_revalidacion_normal, m.nombre FROM RevalidacionesNormales rn INNER JOIN Materias m ON m.clave_materia = rn.clave_materia_revalidacion_normal " +
                            " WHERE rn.clave_unica = @clave_unica AND rn.clave_materia = @clave_materia AND rn.id_tipo_modalidad = @id_tipo_modalidad ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@id_tipo_modalidad", id_tipo_modalidad);
        }
    }

    public class BuscaSiFueRevalidadaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Works as a reverse lookup: it returns the subjects for which the given clave_materia
            // appears as clave_materia_revalidacion_normal, and is empty when there are none.
            return consulta(" SELECT clave_materia FROM RevalidacionesNormales WHERE clave_unica = @clave_unica AND clave_materia_revalidacion_normal = @clave_materia ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class InscMat_RevNormalTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Returns the cycles and periods of the student's normal revalidations of the subject.
            return consulta(" SELECT clave_ciclo_escolar, periodo FROM RevalidacionesNormales WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class EncuentraModalidad_RegExtraTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(decimal clave_unica, decimal clave_materia)
        {
            // Returns the modality recorded in AlumnosRegularizacionesExtraordinario for the
            // student and subject; it can return several rows.
            return consulta(" SELECT id_tipo_modalidad FROM AlumnosRegularizacionesExtraordinario WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia);
        }
    }

    public class PermisoDeMateriaCondicionadaTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, decimal clave_materia, decimal clave_unica, string periodo, string clave_carrera, int clave_plan_estudios, decimal generacion)
        {
            // Returns permission rows for the subject in that cycle, period and enrollment. mes
            // and clave_tipo_autorizacion are not part of the match.
            return consulta(" SELECT * FROM PermisoMateriasCondicionadas WHERE clave_ciclo_escolar = @clave_ciclo_escolar AND clave_materia = @clave_materia " +
                            " AND clave_unica = @clave_unica AND periodo = @periodo AND clave_carrera = @clave_carrera AND clave_plan_estudios = @clave_plan_estudios AND generacion = @generacion ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@clave_materia", clave_materia, "@clave_unica", clave_unica, "@periodo", periodo,
                            "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios, "@generacion", generacion);
        }

        public int Insertar(decimal clave_unica, decimal clave_materia, string clave_ciclo_escolar, string periodo, decimal clave_tipo_autorizacion, decimal mes, string clave_carrera,
                            int clave_plan_estudios, decimal generacion)
        {
            // Inserts one permission, including mes and clave_tipo_autorizacion, and returns 1 on
            // success.
            return ejecuta(" INSERT INTO PermisoMateriasCondicionadas (clave_unica, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_autorizacion, mes, clave_carrera, " +
                           "        clave_plan_estudios, generacion) " +
                           " VALUES (@clave_unica, @clave_materia, @clave_ciclo_escolar, @periodo, @clave_tipo_autorizacion, @mes, @clave_carrera, @clave_plan_estudios, @generacion) ",
                           "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo,
                           "@clave_tipo_autorizacion", clave_tipo_autorizacion, "@mes", mes, "@clave_carrera", clave_carrera, "@clave_plan_estudios", clave_plan_estudios,
                           "@generacion", generacion);
        }
    }

    public class BuscaTiempoMinimoPresentoMateriaTableAdapter : TableAdapterEscolar
    {
        //días desde la última vez que el alumno reprobó la materia
        public DataTable GetData(decimal clave_unica, decimal clave_materia, decimal generacion, string clave_carrera, int clave_plan_estudios)
        {
            // DATEDIFF(day, ...) counts the midnights crossed from the latest matching fecha_acta
            // to now, so an acta from yesterday evening, read this morning, gives 1. GROUP BY
            // makes the result empty, rather than one NULL row, when no Kardex record matches.
            return consulta(" SELECT DATEDIFF(day, MAX(fecha_acta), GETDATE()) AS dias FROM Kardex WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia " +
                            " AND generacion = @generacion AND cve_carrera = @clave_carrera AND cve_plan_estudios = @clave_plan_estudios AND estado_materia = 'R' GROUP BY clave_materia ",
                            "@clave_unica", clave_unica, "@clave_materia", clave_materia, "@generacion", generacion, "@clave_carrera", clave_carrera,
                            "@clave_plan_estudios", clave_plan_estudios);
        }
    }

    public class inscritasActualesTodasTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo, decimal clave_unica)
        {
            // Returns the subject keys of the student's preinscriptions with id_edo_preinscripcion
            // 1 in the cycle and period.
            return consulta(" SELECT clave_materia FROM AlumnosPre_Inscripciones WHERE clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo " +
                            " AND clave_unica = @clave_unica AND id_edo_preinscripcion = 1 ",
                            "@clave_ciclo_escolar", clave_ciclo_escolar, "@periodo", periodo, "@clave_unica", clave_unica);
        }
    }

    public class Autoridades_SecretariosTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(DateTime fecha)
        {
            // Returns the authorities whose term includes fecha, sorted by cargo. BETWEEN is
            // inclusive, so a fecha equal to fecha_inicio or fecha_fin counts as inside the term.
            return consulta(" SELECT au.rpe_profesor, p.abreviatura, " + NOMBRE_PROFESOR + " AS nombre_profesor, au.cargo, au.sexo FROM Autoridades au " +
                            " INNER JOIN Profesores p ON p.rpe_profesor = au.rpe_profesor WHERE @fecha BETWEEN au.fecha_inicio AND au.fecha_fin ORDER BY au.cargo ",
                            "@fecha", fecha);
        }
    }

    public class OpcionesProfesoresTableAdapter : TableAdapterEscolar
    {
        public DataTable GetData(string cadena)
        {
            // Searches for cadena as a substring of apellido_paterno, apellido_materno and nombre
            // joined by spaces, so the text must follow that order: 'Lopez Ga' finds Lopez Garcia
            // Ana, but 'Ana Lopez' does not. An empty cadena matches every professor, % and _
            // inside cadena act as wildcards, and a null cadena matches none.
            return consulta(" SELECT apellido_paterno, apellido_materno, nombre, rpe_profesor FROM Profesores " +
                            " WHERE apellido_paterno + ' ' + apellido_materno + ' ' + nombre LIKE '%' + @cadena + '%' ORDER BY apellido_paterno, apellido_materno, nombre ",
                            "@cadena", cadena);
        }
    }
}
