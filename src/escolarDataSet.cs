/*
 * Builds an in-memory DataSet named escolarDataSet that holds one empty table per name in TABLAS,
 * with no columns, keys or relations defined. The TableAdapters' GetData methods each return their
 * own new DataTable and do not fill these tables, so rows reach them only when code adds or merges
 * data into them by name.
 */
using System.Data;

namespace AutorizacionDeExamenes_SIAA
{
    /// <summary>
    /// DataSet de la base escolar: una tabla por cada DataMember de las BindingSource de los dos
    /// formularios. Los datos los traen los TableAdapters de escolarDataSetTableAdapters.
    /// </summary>
    public class escolarDataSet : DataSet
    {
        /// <summary>
        /// Holds 52 names, and each becomes one empty table in the same order in Tables. A repeated
        /// name would make Tables.Add throw DuplicateNameException inside the constructor.
        /// </summary>
        private static readonly string[] TABLAS = {
            "DatosDelAlumnoInscrito", "BuscaAlumnoEnAlumnosExamenes", "MateriasATitulo", "BuscaGrupo", "BuscaGrupoMasAlto", "GruposExamenes",
            "AlumnosExamenes", "BuscaNumeroDeRegularizacionesPresentadosEnLaCarrera", "TodasMateriasReprobadasSinSDniTallerNiSS", "BuscaSiYaPasoLaMateria",
            "BuscaNumerodeRegularizacionesPresentadosPorMateria", "DatosDeLaMateria", "RegExtra_DerPas", "CambiosDeSinodal", "BuscaUltimoProfesor",
            "BuscaDatosMateriaRevalidada", "BuscaYEliminaAlumno", "BuscaYEliminaGrupo", "InscripcionxConsejoTecnico", "MateriasxPlanEstudio",
            "AlumnosInscripciones", "PlanesEstudios", "CreditosOptativosFaltantes", "ChecaPermisos_DerechoPasantia", "BuscaEstatusProfesor", "RevisaGrupo",
            "Facultad", "BuscaGrupoInscripcionAlumnoTitulo", "BuscaCarreraGrupo", "ChecaDerPas", "PlanesEstudiosValidos", "BuscaCarreraMateria",
            "CalculaMesSolicitudAlumnos", "RegularizacionesPresentados", "DatosExtraDeMateria", "AlumnosInscripcionesYAprobadasEnKardex", "DatosDelAlumno",
            "DatosDeLaMateria_RevTemp", "InscMat_RevTemp", "RevalidacionesTemporales", "BuscaRevalidacionTemporal", "BuscaRevalidacionNormal",
            "BuscaSiFueRevalidada", "InscMat_RevNormal", "DatosDeLaMateria_RevNormal", "EncuentraModalidad_RegExtra", "PermisoDeMateriaCondicionada",
            "InscMat_RevTempError", "BuscaTiempoMinimoPresentoMateria", "inscritasActualesTodas", "Autoridades_Secretarios", "OpcionesProfesores" };

        /// <summary>
        /// Every table is created here, so any name from TABLAS can be looked up in Tables right
        /// after construction. A name that is not in the list returns null from the string indexer.
        /// </summary>
        public escolarDataSet()
        {
            DataSetName = "escolarDataSet";
            foreach (string tabla in TABLAS) Tables.Add(tabla);
        }
    }
}
