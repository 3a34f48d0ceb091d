using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        /// <summary>
        /// Estructura para guardar los datos generales de un alumno
        /// </summary>
        private struct Alumno
        {
            public decimal clave_unica;
            public string nombre;
            public string clave_carrera;
            public decimal clave_area_especializacion;
            public string nombre_carrera;
            public string clave_plan_estudios;
            public DateTime fecha_ingreso;
            public decimal generacion;
        }

        /// <summary>
        /// Estructura para guardar los datos del ciclo escolar actual
        /// </summary>
        private struct CicloEscolar
        {
            public string clave_ciclo_escolar;
            public string periodo;
            public decimal mes;
        }

        /// <summary>
        /// Materia is a struct, so copies taken out of a list or array are independent; changing
        /// seleccionada or permiso on a copy leaves the stored element unchanged.
        /// </summary>
        public struct Materia
        {
            /* PARA SIRVE A LAS CALIFICACIONES Y/O VACIOS */
            public decimal clave;
            public string nombre;
            public bool materia_comun;
            public string plan_estudios;
            public string duracion_examen;
            public Boolean extra; /*Si es una materia de regularización extraordinaria*/
            public Boolean todos_extra; /*Por extraordinario exento*/
            /* AQUI ESTARA LA MATERIA REVALIDADA */
            public decimal clave_revalidada;
            public string nombre_revalidada;
            public bool materia_comun_revalidada;
            public string plan_estudios_revalidado;
            public string info_mas_materias_revalidadas;
            public Boolean sin_revalidacion; /*1 No esta revalidada, 0 Si esta revalidada o puede estar revalidada*/
            /// <summary>
            /// This stays separate from clave_revalidada because a temporary transfer can cover a
            /// subject the student has not yet taken.
            /// </summary>
            public decimal clave_revalidada_temporal; /*La clave de la materia se guarda cuando el alumno cuenta con revalidación temporal de la misma materia que no ha cursado*/
            /* DATOS DE LA CONFIGURACION DE LA MATERIA */
            public decimal clave_tipo_autorizacion;
            public decimal clave_tipo_examen;
            public string id_tipo_modalidad;
            public decimal rpe_profesor;
            public string nombre_profesor;
            public string abreviatura;
            public string no_recibo;
            public string horario; /* Grupo */
            public string calificacion;
            public string fecha_acta;
            /* CONTROLA SI LA MATERIA SE VA A AUTORIZAR O NO */
            public bool seleccionada;
            /*NUEVO SEGUN LA DOCUMENTACIÓN*/
            public TipoPermiso permiso;
            public decimal rpe_autorizo_permiso;
            public string nombre_autorizo_permiso;
            public string abreviatura_autorizo;
            public string fecha_autorizo;
            /// <summary>
            /// This holds the teacher who was replaced, and it is only set when the examiner was
            /// changed.
            /// </summary>
            public decimal rpe_anterior;/*en caso de ser modificado*/
            public string nombre_anterior;/*en caso de ser modificado*/
            public string alumno_desconocido_clave_unica;
            public string alumno_desconocido_nombre;
            public string materia_desconocida_clave_habitat;
        }

        /// <summary>
        /// Estructura para guardar las materias Candidatas a las que pudo haber sido revalidada una materia
        /// </summary>
        private struct MateriasCandidatas
        {
            public decimal clave_materia;
            public decimal clave_fue_revalidada;
            public string letra_extra;
        }

        /// <summary>
        /// ENUM PARA LAS RESPUESTAS 
        /// </summary>
        public enum Respuesta { Nada, NoPagoColegiatura, SeTerminaronLosRegus, NoInscrito, NoSePudoCargarLaLista, MateriasCargadas, SeTerminaronLosRegus_MateriasCargadas, AlumnoValidado, SeTerminaronLosRegus_AlumnoValido};
        private enum TipoCambioSinodal { Titulo, Regularizacion};
        /// <summary>
        /// These names index the columns of a study plan entry, so their order has to match the
        /// order in which that data is read.
        /// </summary>
        private enum pe { clave_carrera, clave_plan_estudios,inicio_vigencia, fin_vigencia, total_periodos, caducidad_plan };
        /// <summary>
        /// Values start at 1, not 0, so a default(TipoPermiso) is 0 and matches no named member; a
        /// Materia created with default fields holds no valid permiso until one is assigned.
        /// </summary>
        public enum TipoPermiso
        {
            Ninguno = 1,
            Titulo_CambioSinodal = 2,
            Regularizacion_CambioSinodal = 3,
            RegularizacionExtraordinario = 4,
            DerechoPasantia = 5,
            //Posterior a la 2da materia extraordinaria, se deberá considerar un cambio de sinodal
            RegularizacionExtraordinario_CambioSinodal = 6,
        };
    }
}
