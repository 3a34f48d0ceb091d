/*
 * Runs exam authorization for one student in a Windows Forms window, reading everything through
 * typed table adapters that all point at the connection string given to the constructor. Each
 * constructor stores that string, builds the controls, rewires every adapter to it and, where a
 * student key is given, fills ALUMNO from the first matching row. A caller then sets the title,
 * regularization or pasantía cycle and month and calls muestraExamenes with a list type, which
 * only records the type, hides the buttons, shows the clock image and starts a one-shot timer. On
 * that tick the cycle parameters are reloaded unless CONSULTA_ESPECIFICA is set, today's date is
 * stored, the chosen list is loaded and its answer saved in RESPUESTA_AL_CARGAR_EXAMENES. A second
 * one-shot timer then reads that answer and may show a single warning about enrollment or payment
 * status.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using System.Collections;
using ExisteMateriaPlanEstudios;
using AlumnosPagos_Revision;

namespace AutorizacionDeExamenes_SIAA
{
    public partial class FormAutorizacionDeExamenes_SIAA : Form
    {
        /// <summary>
        /// Each typed table adapter declared from here on runs one query or table of the escolar
        /// data set; an adapter added to this list must also get a line in cambiaCadenaConexion, or
        /// it will not use the connection string passed to the constructor.
        /// </summary>
        private BindingSource buscaGrupoMasAltoBindingSource;
        private escolarDataSet escolarDataSet;
        private BindingSource datosDelAlumnoInscritoBindingSource;
        private escolarDataSetTableAdapters.DatosDelAlumnoInscritoTableAdapter datosDelAlumnoInscritoTableAdapter;
        private BindingSource buscaAlumnoEnAlumnosExamenesBindingSource;
        private escolarDataSetTableAdapters.BuscaAlumnoEnAlumnosExamenesTableAdapter buscaAlumnoEnAlumnosExamenesTableAdapter;
        private BindingSource materiasATituloBindingSource;
        private escolarDataSetTableAdapters.MateriasATituloTableAdapter materiasATituloTableAdapter;
        private BindingSource buscaGrupoBindingSource;
        private escolarDataSetTableAdapters.BuscaGrupoTableAdapter buscaGrupoTableAdapter;
        private escolarDataSetTableAdapters.BuscaGrupoMasAltoTableAdapter buscaGrupoMasAltoTableAdapter;
        private BindingSource gruposExamenesBindingSource;
        private escolarDataSetTableAdapters.GruposExamenesTableAdapter gruposExamenesTableAdapter;
        private BindingSource alumnosExamenesBindingSource;
        private escolarDataSetTableAdapters.AlumnosExamenesTableAdapter alumnosExamenesTableAdapter;
        private BindingSource buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource;
        private escolarDataSetTableAdapters.BuscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter;
        private BindingSource todasMateriasReprobadasSinSDniTallerNiSSBindingSource;
        private escolarDataSetTableAdapters.TodasMateriasReprobadasSinSDniTallerNiSSTableAdapter todasMateriasReprobadasSinSDniTallerNiSSTableAdapter;
        private BindingSource buscaSiYaPasoLaMateriaBindingSource;
        private escolarDataSetTableAdapters.BuscaSiYaPasoLaMateriaTableAdapter buscaSiYaPasoLaMateriaTableAdapter;
        private BindingSource buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource;
        private escolarDataSetTableAdapters.BuscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter;
        private BindingSource datosDeLaMateriaBindingSource;
        private escolarDataSetTableAdapters.DatosDeLaMateriaTableAdapter datosDeLaMateriaTableAdapter;
        private BindingSource regExtraDerPasBindingSource;
        private escolarDataSetTableAdapters.RegExtra_DerPasTableAdapter regExtra_DerPasTableAdapter;
        private BindingSource cambiosDeSinodalBindingSource;
        private escolarDataSetTableAdapters.CambiosDeSinodalTableAdapter cambiosDeSinodalTableAdapter;
        private BindingSource buscaUltimoProfesorBindingSource;
        private escolarDataSetTableAdapters.BuscaUltimoProfesorTableAdapter buscaUltimoProfesorTableAdapter;
        private BindingSource buscaDatosMateriaRevalidadaBindingSource;
        private escolarDataSetTableAdapters.BuscaDatosMateriaRevalidadaTableAdapter buscaDatosMateriaRevalidadaTableAdapter;
        private BindingSource buscaYEliminaAlumnoBindingSource;
        private escolarDataSetTableAdapters.BuscaYEliminaAlumnoTableAdapter buscaYEliminaAlumnoTableAdapter;
        private BindingSource buscaYEliminaGrupoBindingSource;
        private escolarDataSetTableAdapters.BuscaYEliminaGrupoTableAdapter buscaYEliminaGrupoTableAdapter;
        private BindingSource inscripcionxConsejoTecnicoBindingSource;
        private escolarDataSetTableAdapters.InscripcionxConsejoTecnicoTableAdapter inscripcionxConsejoTecnicoTableAdapter;
        private BindingSource materiasxPlanEstudioBindingSource;
        private escolarDataSetTableAdapters.MateriasxPlanEstudioTableAdapter materiasxPlanEstudioTableAdapter;
        private BindingSource alumnosInscripcionesBindingSource;
        private escolarDataSetTableAdapters.AlumnosInscripcionesTableAdapter alumnosInscripcionesTableAdapter;
        private BindingSource planesEstudiosBindingSource;
        private escolarDataSetTableAdapters.PlanesEstudiosTableAdapter planesEstudiosTableAdapter;
        private BindingSource creditosOptativosFaltantesBindingSource;
        private escolarDataSetTableAdapters.CreditosOptativosFaltantesTableAdapter creditosOptativosFaltantesTableAdapter;
        private BindingSource checaPermisosDerechoPasantiaBindingSource;
        private escolarDataSetTableAdapters.ChecaPermisos_DerechoPasantiaTableAdapter checaPermisos_DerechoPasantiaTableAdapter;
        private DataGridView dataGridViewExamenes;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox pictureBox1;
        private DataGridViewTextBoxColumn num;
        private DataGridViewTextBoxColumn nom_materia;
        private DataGridViewTextBoxColumn nom_profesor;
        private DataGridViewTextBoxColumn no_recibo;
        private Label labelTitulos;
        private Label labelRegus;
        private Panel panelExamenes;
        private BindingSource buscaEstatusProfesorBindingSource;
        private escolarDataSetTableAdapters.BuscaEstatusProfesorTableAdapter buscaEstatusProfesorTableAdapter;
        private BindingSource revisaGrupoBindingSource;
        private escolarDataSetTableAdapters.RevisaGrupoTableAdapter revisaGrupoTableAdapter;
        private BindingSource facultadBindingSource;
        private escolarDataSetTableAdapters.FacultadTableAdapter facultadTableAdapter;
        private BindingSource buscaGrupoInscripcionAlumnoTituloBindingSource;
        private escolarDataSetTableAdapters.BuscaGrupoInscripcionAlumnoTituloTableAdapter buscaGrupoInscripcionAlumnoTituloTableAdapter;
        private Button buttonCaptura;
        private Button buttonSalir;
        private Button buttonAbajo;
        private Button buttonArriba;
        private Timer timerGenerandoImpresion;
        /// <summary>
        /// Started at the end of the loading tick, so its own tick reads
        /// RESPUESTA_AL_CARGAR_EXAMENES only after the chosen list has been loaded and shown.
        /// </summary>
        private Timer timerMensajeInscripcionYPago;
        private BindingSource buscaCarreraGrupoBindingSource;
        private escolarDataSetTableAdapters.BuscaCarreraGrupoTableAdapter buscaCarreraGrupoTableAdapter;
        private BindingSource checaDerPasBindingSource;
        private escolarDataSetTableAdapters.ChecaDerPasTableAdapter checaDerPasTableAdapter;
        private BindingSource planesEstudiosValidosBindingSource;
        private escolarDataSetTableAdapters.PlanesEstudiosValidosTableAdapter planesEstudiosValidosTableAdapter;
        private BindingSource buscaCarreraMateriaBindingSource;
        private escolarDataSetTableAdapters.BuscaCarreraMateriaTableAdapter buscaCarreraMateriaTableAdapter;
        private BindingSource calculaMesSolicitudAlumnosBindingSource;
        private escolarDataSetTableAdapters.CalculaMesSolicitudAlumnosTableAdapter calculaMesSolicitudAlumnosTableAdapter;
        private BindingSource regularizacionesPresentadosBindingSource;
        private escolarDataSetTableAdapters.RegularizacionesPresentadosTableAdapter regularizacionesPresentadosTableAdapter;
        private BindingSource datosExtraDeMateriaBindingSource;
        private escolarDataSetTableAdapters.DatosExtraDeMateriaTableAdapter datosExtraDeMateriaTableAdapter;
        private BindingSource alumnosInscripcionesYAprobadasEnKardexBindingSource;
        private escolarDataSetTableAdapters.AlumnosInscripcionesYAprobadasEnKardexTableAdapter alumnosInscripcionesYAprobadasEnKardexTableAdapter;
        private BindingSource datosDelAlumnoBindingSource;
        private escolarDataSetTableAdapters.DatosDelAlumnoTableAdapter datosDelAlumnoTableAdapter;
        private BindingSource datosDeLaMateriaRevTempBindingSource;
        private escolarDataSetTableAdapters.DatosDeLaMateria_RevTempTableAdapter datosDeLaMateria_RevTempTableAdapter;
        private BindingSource inscMatRevTempBindingSource;
        private escolarDataSetTableAdapters.InscMat_RevTempTableAdapter inscMat_RevTempTableAdapter;
        private escolarDataSet escolarDataSet1;
        private BindingSource revalidacionesTemporalesBindingSource;
        private escolarDataSetTableAdapters.RevalidacionesTemporalesTableAdapter revalidacionesTemporalesTableAdapter;
        private BindingSource buscaRevalidacionTemporalBindingSource;
        private escolarDataSetTableAdapters.BuscaRevalidacionTemporalTableAdapter buscaRevalidacionTemporalTableAdapter;
        private BindingSource buscaRevalidacionNormalBindingSource;
        private escolarDataSetTableAdapters.BuscaRevalidacionNormalTableAdapter buscaRevalidacionNormalTableAdapter;
        private BindingSource buscaSiFueRevalidadaBindingSource;
        private escolarDataSetTableAdapters.BuscaSiFueRevalidadaTableAdapter buscaSiFueRevalidadaTableAdapter;
        /// <summary>
        /// Started by muestraExamenes; the loading work runs on the next tick of this timer on the
        /// UI thread, after the form has been able to repaint with the clock image visible and the
        /// buttons hidden.
        /// </summary>
        private Timer timerCargaModuloAlumnos;
        private PictureBox pictureBoxRELOJ;
        private Timer timerDarDeAlta;
        private BindingSource inscMatRevNormalBindingSource;
        private escolarDataSetTableAdapters.InscMat_RevNormalTableAdapter inscMat_RevNormalTableAdapter;
        private BindingSource datosDeLaMateriaRevNormalBindingSource;
        private escolarDataSetTableAdapters.DatosDeLaMateria_RevNormalTableAdapter datosDeLaMateria_RevNormalTableAdapter;
        private BindingSource encuentraModalidadRegExtraBindingSource;
        private escolarDataSetTableAdapters.EncuentraModalidad_RegExtraTableAdapter encuentraModalidad_RegExtraTableAdapter;
        private TextBox textBoxNRecibosDisponibles;
        private BindingSource permisoDeMateriaCondicionadaBindingSource;
        private escolarDataSetTableAdapters.PermisoDeMateriaCondicionadaTableAdapter permisoDeMateriaCondicionadaTableAdapter;
        private BindingSource inscMatRevTempErrorBindingSource;
        private escolarDataSetTableAdapters.InscMat_RevTempErrorTableAdapter inscMat_RevTempErrorTableAdapter;
        private BindingSource buscaTiempoMinimoPresentoMateriaBindingSource;
        private escolarDataSetTableAdapters.BuscaTiempoMinimoPresentoMateriaTableAdapter buscaTiempoMinimoPresentoMateriaTableAdapter;
        private BindingSource inscritasActualesTodasBindingSource;
        private escolarDataSetTableAdapters.inscritasActualesTodasTableAdapter inscritasActualesTodasTableAdapter;

        //variables
        private Alumno ALUMNO = new Alumno();//datos del alumno
        /// <summary>
        /// Each of these cycle objects is filled either by the caller through the public asigna
        /// methods or, on the loading tick, by cargaParametros_ModuloAlumnos, which overwrites the
        /// caller's values for titles and regularizations unless CONSULTA_ESPECIFICA is true.
        /// </summary>
        private CicloEscolar CICLO_TITULOS = new CicloEscolar();//periodo que se esta considerando para examenes de título
        private CicloEscolar CICLO_REGUS = new CicloEscolar();//periodo que se esta considerando para examenes de regularización
        private CicloEscolar CICLO_PASANTIAS = new CicloEscolar();//periodo que se esta considerando para examenes de derechos de pasantia

        public ArrayList MATERIAS = new ArrayList();//arreglo de todas las materias
        public ArrayList MATERIAS_TITULOS = new ArrayList();//arreglo de todas las materias de la lista de examenes de título
        public ArrayList MATERIAS_REGULARIZACIONES = new ArrayList();//arreglo de todas las materias de la lista de examenes de regularización
        public ArrayList MATERIAS_DERECHOS_PASANTIA = new ArrayList();
        
        private int CTE_N_EXA_REGUS_MAX = 0;//constante que indica el número máximo de exámenes de regularización a los cuales se pueden inscribir los alumnos por cada periodo por ciclo
        private int CTE_N_MAX_REGUS_POR_MATERIA = 0;
        public string MENSAJE_ERROR = "";//mensajes de error
        private bool CONSIDERA_N_MAX_REGUS = false;

        //variables que indican que tipo de lista se esta desplegando actualmente
        private int TIPO_LISTA_MOSTRADA = 0;

        //variables que indican a partir de que posición se despliega la lista mostrada
        private int POS_INI = 0;

        /// <summary>
        /// Set on the loading tick to today's date with the time cut off, for example a load at
        /// 14:35 stores midnight of that same day, before any of the lists is loaded.
        /// </summary>
        private DateTime FECHA_ACTUAL = new DateTime();

        /// <summary>
        /// Kept as given by whichever constructor ran; every table adapter receives this same
        /// string in cambiaCadenaConexion.
        /// </summary>
        private string CADENA_CONEXION = "";

        private string ID_DEPENDENCIA = "";

        private string PATH_ADOBE_READER="";

        private ArrayList PLANES_ESTUDIOS = new ArrayList();
        private string PLANES_POSIBLES = "";
        private string PLANES_NO_POSIBLES = "";

        private DataTable RECIBOS_DE_PAGO_TIT=null;

        private DataTable RECIBOS_DE_PAGO_REG = null;

        private DataTable RECIBOS_DE_PAGO_DP = null;

        private bool HAY_RECIBOS_DISPONIBLES = false;

        private bool CARGANDO_LISTA = false;

        public int DISPONIBLES_TIT = 0;
        public int DISPONIBLES_REG = 0;
        public int DISPONIBLES_DP = 0;

        private bool PROCESO_BAJA = false;
        private Materia MATERIA_BAJA = new Materia();

        /// <summary>
        /// When true, the loading tick skips cargaParametros_ModuloAlumnos, so the caller must have
        /// set the cycle and month through the asigna methods before calling muestraExamenes, or
        /// the cycles keep their defaults.
        /// </summary>
        public bool CONSULTA_ESPECIFICA = false;

        public string RECIBO_RECIEN_ASIGNADO = "";

        /// <summary>
        /// Written on each loading tick by the list that was loaded and read once by
        /// timerMensajeInscripcionYPago_Tick; starting at Nada means no warning appears if no list
        /// was loaded.
        /// </summary>
        private Respuesta RESPUESTA_AL_CARGAR_EXAMENES = Respuesta.Nada;

        private IContainer components = null;

        //impide mover el formulario, tanto desde el menú del sistema como arrastrándolo por la barra de título
        protected override void WndProc(ref Message m)
        {
            // Returning before base.WndProc drops the message, so Windows never carries out the
            // move; the check needs both the message and its WParam to match.
            if (m.Msg == 0x112 && (m.WParam.ToInt32() == 0xF010)) return;//bloquea el comando mover del menú del sistema
            if (m.Msg == 0xA1 && m.WParam.ToInt32() == 2) return;//bloquea el arrastre por la barra de título
            // Every message not dropped above reaches the default handling; without this call the
            // form would process no messages at all.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Holds the list type between muestraExamenes and the timer tick, since a tick handler
        /// receives no argument; 3 loads titles, 4 regularizations and 5 derechos de pasantía, and
        /// any other value loads no list.
        /// </summary>
        private int G_TIPO_LISTA_TMP = 0;

        /// <summary>
        /// Builds the form for a student known only by clave_unica; the key is stored before the
        /// controls are built, and the student query runs last, after every adapter has the new
        /// connection string.
        /// </summary>
        public FormAutorizacionDeExamenes_SIAA(string cadena_conexion, decimal clave_unica)
        {
            CADENA_CONEXION = cadena_conexion;
            ALUMNO.clave_unica = clave_unica;
            InitializeComponent();
            cambiaCadenaConexion(CADENA_CONEXION);
            tomaDatosDelAlumno();
        }

        /// <summary>
        /// Builds the form for a student whose carrera, plan and generación are already known, so
        /// ALUMNO takes them from the arguments and only the remaining fields come from the query
        /// in tomaDatosDelAlumno2.
        /// </summary>
        public FormAutorizacionDeExamenes_SIAA(string cadena_conexion, decimal clave_unica, string clave_carrera, string clave_plan_estudios, decimal generacion)
        {
            CADENA_CONEXION = cadena_conexion;
            ALUMNO.clave_unica = clave_unica;
            ALUMNO.clave_carrera = clave_carrera;
            ALUMNO.clave_plan_estudios = clave_plan_estudios;
            ALUMNO.generacion = generacion;
            InitializeComponent();
            cambiaCadenaConexion(CADENA_CONEXION);
            tomaDatosDelAlumno2();
        }

        /// <summary>
        /// Looks the student up by all four keys already in ALUMNO and copies name, area, carrera
        /// name and entry date from the first row; with no rows ALUMNO keeps only the keys set by
        /// the constructor.
        /// </summary>
        private void tomaDatosDelAlumno2()
        {
            // The plan key is held as a string but passed as an integer, so a value that is not a
            // whole number makes Convert.ToInt32 throw a FormatException here.
            DataTable T = datosDelAlumnoTableAdapter.GetData(ALUMNO.clave_unica, ALUMNO.clave_carrera, Convert.ToInt32(ALUMNO.clave_plan_estudios), ALUMNO.generacion);

            if (T.Rows.Count > 0)
            {
                // The full name is built as apellido paterno, apellido materno and nombre
                // separated by single spaces; a null column becomes an empty string, which leaves
                // a double space.
                ALUMNO.nombre = T.Rows[0]["apellido_paterno"].ToString() + " " + T.Rows[0]["apellido_materno"].ToString() + " " + T.Rows[0]["nombre"].ToString();
                // A null or empty area column turns into an empty string, on which Convert.ToInt32
                // throws a FormatException, so the student must have an area recorded.
                ALUMNO.clave_area_especializacion = Convert.ToInt32(T.Rows[0]["Clave_area_especializacion"].ToString());
                ALUMNO.nombre_carrera = T.Rows[0]["nombre_carrera"].ToString();
                // Entry date is fixed at the first of August of the generation year, for example
                // generación 2015 gives 1 August 2015.
                ALUMNO.fecha_ingreso = new DateTime(Convert.ToInt32(T.Rows[0]["generacion"].ToString()), 8, 1);
            }
        }

        /// <summary>
        /// Looks the student up by clave_unica alone and takes carrera, plan and generación from
        /// the first row as well as the name data; with no rows ALUMNO keeps only clave_unica.
        /// </summary>
        private void tomaDatosDelAlumno()
        {
            DataTable T = datosDelAlumnoInscritoTableAdapter.GetData(ALUMNO.clave_unica);

            if (T.Rows.Count > 0)
            {
                ALUMNO.nombre = T.Rows[0]["apellido_paterno"].ToString() + " " + T.Rows[0]["apellido_materno"].ToString() + " " + T.Rows[0]["nombre"].ToString();
                ALUMNO.clave_carrera = T.Rows[0]["clave_carrera"].ToString();
                ALUMNO.clave_area_especializacion = Convert.ToInt32(T.Rows[0]["Clave_area_especializacion"].ToString());
                ALUMNO.nombre_carrera = T.Rows[0]["nombre_carrera"].ToString();
                ALUMNO.clave_plan_estudios = T.Rows[0]["clave_plan_estudios"].ToString();
                // The same generation column is read twice, once as the number stored in
                // ALUMNO.generacion and once as the year of the entry date below.
                ALUMNO.generacion = Convert.ToInt32(T.Rows[0]["generacion"].ToString());
                ALUMNO.fecha_ingreso = new DateTime(Convert.ToInt32(T.Rows[0]["generacion"].ToString()), 8, 1);
            }
        }

        /// <summary>
        /// Builds the form with no student; ALUMNO stays at its defaults and no student query runs
        /// until one of its fields is set some other way.
        /// </summary>
        public FormAutorizacionDeExamenes_SIAA(string cadena_conexion)
        {
            CADENA_CONEXION = cadena_conexion;
            InitializeComponent();
            cambiaCadenaConexion(CADENA_CONEXION);
         }

        //cambia la cadena de conexion para todos las conexiones del programa
        private void cambiaCadenaConexion(string cadena_conexion)
        {
            datosDelAlumnoInscritoTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaAlumnoEnAlumnosExamenesTableAdapter.Connection.ConnectionString = cadena_conexion;
            materiasATituloTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaGrupoTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaGrupoMasAltoTableAdapter.Connection.ConnectionString = cadena_conexion;
            gruposExamenesTableAdapter.Connection.ConnectionString = cadena_conexion;
            alumnosExamenesTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter.Connection.ConnectionString = cadena_conexion;
            todasMateriasReprobadasSinSDniTallerNiSSTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaSiYaPasoLaMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            datosDeLaMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            regExtra_DerPasTableAdapter.Connection.ConnectionString = cadena_conexion;
            cambiosDeSinodalTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaUltimoProfesorTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaDatosMateriaRevalidadaTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaYEliminaAlumnoTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaYEliminaGrupoTableAdapter.Connection.ConnectionString = cadena_conexion;
            inscripcionxConsejoTecnicoTableAdapter.Connection.ConnectionString = cadena_conexion;
            regularizacionesPresentadosTableAdapter.Connection.ConnectionString = cadena_conexion;
            materiasxPlanEstudioTableAdapter.Connection.ConnectionString = cadena_conexion;
            alumnosInscripcionesTableAdapter.Connection.ConnectionString = cadena_conexion;
            planesEstudiosTableAdapter.Connection.ConnectionString = cadena_conexion;
            creditosOptativosFaltantesTableAdapter.Connection.ConnectionString = cadena_conexion;
            checaPermisos_DerechoPasantiaTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaEstatusProfesorTableAdapter.Connection.ConnectionString = cadena_conexion;
            revisaGrupoTableAdapter.Connection.ConnectionString = cadena_conexion;
            facultadTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaGrupoInscripcionAlumnoTituloTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaCarreraGrupoTableAdapter.Connection.ConnectionString = cadena_conexion;
            checaDerPasTableAdapter.Connection.ConnectionString = cadena_conexion;
            planesEstudiosValidosTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaCarreraMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            calculaMesSolicitudAlumnosTableAdapter.Connection.ConnectionString = cadena_conexion;
            datosExtraDeMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            alumnosInscripcionesYAprobadasEnKardexTableAdapter.Connection.ConnectionString = cadena_conexion;
            datosDelAlumnoTableAdapter.Connection.ConnectionString = cadena_conexion;
            datosDeLaMateria_RevTempTableAdapter.Connection.ConnectionString = cadena_conexion;
            inscMat_RevTempTableAdapter.Connection.ConnectionString = cadena_conexion;
            inscMat_RevTempErrorTableAdapter.Connection.ConnectionString = cadena_conexion;
            revalidacionesTemporalesTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaRevalidacionTemporalTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaRevalidacionNormalTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaSiFueRevalidadaTableAdapter.Connection.ConnectionString = cadena_conexion;
            inscMat_RevNormalTableAdapter.Connection.ConnectionString = cadena_conexion;
            datosDeLaMateria_RevNormalTableAdapter.Connection.ConnectionString = cadena_conexion;
            encuentraModalidad_RegExtraTableAdapter.Connection.ConnectionString = cadena_conexion;
            permisoDeMateriaCondicionadaTableAdapter.Connection.ConnectionString = cadena_conexion;
            buscaTiempoMinimoPresentoMateriaTableAdapter.Connection.ConnectionString = cadena_conexion;
            inscritasActualesTodasTableAdapter.Connection.ConnectionString = cadena_conexion;
        }

        //toma la clave del ciclo escolar y el periodo de exámenes de título extra que vienen de la pantalla de alumnos
        public void asignaCicloEscolarTitulos(string clave_ciclo_escolar, string periodo)
        {
            // Only stores the values; on the next loading tick they are replaced by
            // cargaParametros_ModuloAlumnos unless CONSULTA_ESPECIFICA is true.
            CICLO_TITULOS.clave_ciclo_escolar = clave_ciclo_escolar;
            CICLO_TITULOS.periodo = periodo;
        }

        //toma la clave del ciclo escolar y el periodo de exámenes de regularización extra que vienen de la pantalla de alumnos
        public void asignaCicloEscolarRegus(string clave_ciclo_escolar, string periodo)
        {
            CICLO_REGUS.clave_ciclo_escolar = clave_ciclo_escolar;
            CICLO_REGUS.periodo = periodo;
        }

        //toma la clave del ciclo escolar y el periodo de exámenes de derechos de pasantia extra que vienen de la pantalla de alumnos
        public void asignaCicloEscolarPasantias(string clave_ciclo_escolar, string periodo)
        {
            // No code in this form reloads the pasantía cycle, so the values given here are the
            // ones used for list type 5.
            CICLO_PASANTIAS.clave_ciclo_escolar = clave_ciclo_escolar;
            CICLO_PASANTIAS.periodo = periodo;
        }

        //toma el mes en el que se encuentran los exámenes extraordinario de título
        public void asignaPeriodoTitulos(decimal mes)
        {
            // The month is kept as a decimal on the cycle object; cargaParametros_ModuloAlumnos
            // passes 0 here when its query gives no usable row.
            CICLO_TITULOS.mes = mes;
        }

        //toma el mes en el que se encuentran los exámenes extraordinario de regularización
        public void asignaPeriodoRegus(decimal mes)
        {
            CICLO_REGUS.mes = mes;
        }

        //toma el mes en el que se encuentran los exámenes extraordinario de derechos de pasantia
        public void asignaPeriodoPasantias(decimal mes)
        {
            CICLO_PASANTIAS.mes = mes;
        }

        //carga parametros del módulo de alumnos dependiendo del tipo de lista ya sea título ó regularización
        public void cargaParametros_ModuloAlumnos(int _tipo_lista)
        {

            // Only list types 3 and 4 read parameters; type 5 and any other value change nothing,
            // so CICLO_PASANTIAS keeps whatever asignaCicloEscolarPasantias and
            // asignaPeriodoPasantias gave it.
            if (_tipo_lista == 3)
            {//lista de titulos
                //asigna parámetros del ciclo escolar y del periodo
                string clave_c = "";
                string per = "";
                decimal mes = 0;

                // The title and regularization branches call the same query with a different code;
                // only its first row is used.
                DataTable T = calculaMesSolicitudAlumnosTableAdapter.GetData("04");

                // Reading Rows[0] throws when the query returns no rows, and Convert.ToInt32
                // throws on a month that is not a whole number; the catch then resets all three
                // values, so a half-read row, such as a cycle read before a bad month, is never
                // kept.
                try
                {
                    clave_c = T.Rows[0]["clave_ciclo_escolar"].ToString();
                    per = T.Rows[0]["periodo"].ToString();
                    mes = Convert.ToInt32(T.Rows[0]["mes"].ToString());
                }
                catch
                {
                    clave_c = "";
                    per = "";
                    mes = 0;
                }
                
                // The cycle and month are assigned whether the read worked or failed, so a failed
                // read clears any values the caller had set before.
                asignaCicloEscolarTitulos(clave_c, per);
                asignaPeriodoTitulos(mes);
            }
            else if (_tipo_lista == 4)
            {//lista de regularizaciones
                //asigna parámetros del ciclo escolar y del periodo

                string clave_c = "";
                string per = "";
                decimal mes = 0;

                // Errors from the query itself happen outside the try and reach the caller; only a
                // missing row or a bad column value is caught.
                DataTable T = calculaMesSolicitudAlumnosTableAdapter.GetData("03");
                
                try
                {
                    clave_c = T.Rows[0]["clave_ciclo_escolar"].ToString();
                    per = T.Rows[0]["periodo"].ToString();
                    mes = Convert.ToInt32(T.Rows[0]["mes"].ToString());
                }
                catch
                {
                    clave_c = "";
                    per = "";
                    mes = 0;
                }

                asignaCicloEscolarRegus(clave_c, per);
                asignaPeriodoRegus(mes);

            }
        }

        //muestra los exámenes extraordinarios en la lista indicada por el parámetro
        public void muestraExamenes(int tipo_lista)
        {
            // The type is saved in a field because the actual loading happens later in
            // timerCargaModuloAlumnos_Tick, which has no way to receive it as an argument.
            G_TIPO_LISTA_TMP = tipo_lista;

            // Both buttons are hidden and the clock image shown before the load starts, so nothing
            // can be captured or closed while the list is being built.
            buttonCaptura.Visible = false;
            buttonSalir.Visible = false;
            pictureBoxRELOJ.Visible = true;

            //aqui inicia un timer para que cargue el modulo y la hora y luego cargar los examenes
            timerCargaModuloAlumnos.Start();
        }

        /// <summary>
        /// Empty: loading does not happen when the form opens, only after muestraExamenes is
        /// called.
        /// </summary>
        private void FormAutorizacionDeExamenes_SIAA_Load(object sender, EventArgs e)
        {
        }


        private void timerCargaModuloAlumnos_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per muestraExamenes call; left running, it
            // would reload the lists and start the message timer on every interval.
            timerCargaModuloAlumnos.Stop();

            // With CONSULTA_ESPECIFICA true the caller's cycle values are used as given; otherwise
            // they are reloaded for list types 3 and 4 before the list is loaded.
            if(!CONSULTA_ESPECIFICA)
                cargaParametros_ModuloAlumnos(G_TIPO_LISTA_TMP);

            // Taken after the parameters and before the list loads, so the list loaders see the
            // date of this load rather than of the form's creation.
            FECHA_ACTUAL = DateTime.Now.Date;

            // Exactly one loader runs for types 3, 4 and 5; for any other type no loader runs and
            // RESPUESTA_AL_CARGAR_EXAMENES keeps its earlier value.
            if (G_TIPO_LISTA_TMP == 3)
            {
                RESPUESTA_AL_CARGAR_EXAMENES = cargaTitulos();
            }
            else if (G_TIPO_LISTA_TMP == 4)
            {
                RESPUESTA_AL_CARGAR_EXAMENES = cargaRegularizaciones();
            }
            else if (G_TIPO_LISTA_TMP == 5)
            {
                RESPUESTA_AL_CARGAR_EXAMENES = cargaDerechosDePasantia();

            }

            // Runs for every type, including one for which no list was loaded above.
            muestraListaAlumnos(G_TIPO_LISTA_TMP);//guarda en mantenimiento la lista que se mando llamar

            //timer que desplegará un mensaje
            timerMensajeInscripcionYPago.Start();
        }

        private void timerMensajeInscripcionYPago_Tick(object sender, EventArgs e)
        {
            // Stopped before showing anything, so the modal dialog below cannot be followed by
            // repeat ticks that would open more dialogs.
            timerMensajeInscripcionYPago.Stop();

            // Only NoInscrito and NoPagoColegiatura produce a dialog; Nada and every other answer
            // show nothing.
            if (RESPUESTA_AL_CARGAR_EXAMENES == Respuesta.NoInscrito)
            {
                FormMensaje f = new FormMensaje("ATENCIÓN", "Tu estatus actual es de NO INSCRITO y te impedirá presentar exámenes");
                // TopMost keeps the warning above other windows, and ShowDialog blocks until the
                // student closes it.
                f.TopMost = true;
                f.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here to free its window resources.
                f.Dispose();
                f = null;
            }
            else if (RESPUESTA_AL_CARGAR_EXAMENES == Respuesta.NoPagoColegiatura)
            {
                FormMensaje f = new FormMensaje("ATENCIÓN", "Tu estatus actual es de NO PAGO COLEGIATURA y te impedirá presentar exámenes");
                f.TopMost = true;
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }


    }
}
