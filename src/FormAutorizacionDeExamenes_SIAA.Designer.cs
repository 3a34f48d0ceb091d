namespace AutorizacionDeExamenes_SIAA
{
    partial class FormAutorizacionDeExamenes_SIAA
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewExamenes = new System.Windows.Forms.DataGridView();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nom_materia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nom_profesor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.no_recibo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTitulos = new System.Windows.Forms.Label();
            this.labelRegus = new System.Windows.Forms.Label();
            this.panelExamenes = new System.Windows.Forms.Panel();
            this.pictureBoxRELOJ = new System.Windows.Forms.PictureBox();
            this.timerGenerandoImpresion = new System.Windows.Forms.Timer(this.components);
            this.timerMensajeInscripcionYPago = new System.Windows.Forms.Timer(this.components);
            this.timerCargaModuloAlumnos = new System.Windows.Forms.Timer(this.components);
            this.timerDarDeAlta = new System.Windows.Forms.Timer(this.components);
            this.buttonArriba = new System.Windows.Forms.Button();
            this.buttonAbajo = new System.Windows.Forms.Button();
            this.buttonSalir = new System.Windows.Forms.Button();
            this.buttonCaptura = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxNRecibosDisponibles = new System.Windows.Forms.TextBox();
            this.escolarDataSet = new escolarDataSet();
            this.datosDelAlumnoInscritoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosDelAlumnoInscritoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosDelAlumnoInscritoTableAdapter();
            this.buscaAlumnoEnAlumnosExamenesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaAlumnoEnAlumnosExamenesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaAlumnoEnAlumnosExamenesTableAdapter();
            this.materiasATituloBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.materiasATituloTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.MateriasATituloTableAdapter();
            this.buscaGrupoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaGrupoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaGrupoTableAdapter();
            this.buscaGrupoMasAltoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaGrupoMasAltoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaGrupoMasAltoTableAdapter();
            this.gruposExamenesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gruposExamenesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.GruposExamenesTableAdapter();
            this.alumnosExamenesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.alumnosExamenesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.AlumnosExamenesTableAdapter();
            this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter();
            this.todasMateriasReprobadasSinSDniTallerNiSSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.todasMateriasReprobadasSinSDniTallerNiSSTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.TodasMateriasReprobadasSinSDniTallerNiSSTableAdapter();
            this.buscaSiYaPasoLaMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaSiYaPasoLaMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaSiYaPasoLaMateriaTableAdapter();
            this.buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter();
            this.datosDeLaMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosDeLaMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosDeLaMateriaTableAdapter();
            this.regExtraDerPasBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.regExtra_DerPasTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.RegExtra_DerPasTableAdapter();
            this.cambiosDeSinodalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cambiosDeSinodalTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.CambiosDeSinodalTableAdapter();
            this.buscaUltimoProfesorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaUltimoProfesorTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaUltimoProfesorTableAdapter();
            this.buscaDatosMateriaRevalidadaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaDatosMateriaRevalidadaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaDatosMateriaRevalidadaTableAdapter();
            this.buscaYEliminaAlumnoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaYEliminaAlumnoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaYEliminaAlumnoTableAdapter();
            this.buscaYEliminaGrupoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaYEliminaGrupoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaYEliminaGrupoTableAdapter();
            this.inscripcionxConsejoTecnicoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscripcionxConsejoTecnicoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscripcionxConsejoTecnicoTableAdapter();
            this.materiasxPlanEstudioBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.materiasxPlanEstudioTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.MateriasxPlanEstudioTableAdapter();
            this.alumnosInscripcionesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.alumnosInscripcionesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.AlumnosInscripcionesTableAdapter();
            this.planesEstudiosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.planesEstudiosTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.PlanesEstudiosTableAdapter();
            this.creditosOptativosFaltantesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.creditosOptativosFaltantesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.CreditosOptativosFaltantesTableAdapter();
            this.checaPermisosDerechoPasantiaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checaPermisos_DerechoPasantiaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.ChecaPermisos_DerechoPasantiaTableAdapter();
            this.buscaEstatusProfesorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaEstatusProfesorTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaEstatusProfesorTableAdapter();
            this.revisaGrupoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.revisaGrupoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.RevisaGrupoTableAdapter();
            this.facultadBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.facultadTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.FacultadTableAdapter();
            this.buscaGrupoInscripcionAlumnoTituloBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaGrupoInscripcionAlumnoTituloTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaGrupoInscripcionAlumnoTituloTableAdapter();
            this.buscaCarreraGrupoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaCarreraGrupoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaCarreraGrupoTableAdapter();
            this.checaDerPasBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checaDerPasTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.ChecaDerPasTableAdapter();
            this.planesEstudiosValidosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.planesEstudiosValidosTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.PlanesEstudiosValidosTableAdapter();
            this.buscaCarreraMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaCarreraMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaCarreraMateriaTableAdapter();
            this.calculaMesSolicitudAlumnosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.calculaMesSolicitudAlumnosTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.CalculaMesSolicitudAlumnosTableAdapter();
            this.regularizacionesPresentadosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.regularizacionesPresentadosTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.RegularizacionesPresentadosTableAdapter();
            this.datosExtraDeMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosExtraDeMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosExtraDeMateriaTableAdapter();
            this.alumnosInscripcionesYAprobadasEnKardexBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.alumnosInscripcionesYAprobadasEnKardexTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.AlumnosInscripcionesYAprobadasEnKardexTableAdapter();
            this.datosDelAlumnoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosDelAlumnoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosDelAlumnoTableAdapter();
            this.datosDeLaMateriaRevTempBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosDeLaMateria_RevTempTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosDeLaMateria_RevTempTableAdapter();
            this.inscMatRevTempBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscMat_RevTempTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscMat_RevTempTableAdapter();
            this.escolarDataSet1 = new escolarDataSet();
            this.revalidacionesTemporalesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.revalidacionesTemporalesTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.RevalidacionesTemporalesTableAdapter();
            this.buscaRevalidacionTemporalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaRevalidacionTemporalTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaRevalidacionTemporalTableAdapter();
            this.buscaRevalidacionNormalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaRevalidacionNormalTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaRevalidacionNormalTableAdapter();
            this.buscaSiFueRevalidadaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaSiFueRevalidadaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaSiFueRevalidadaTableAdapter();
            this.inscMatRevNormalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscMat_RevNormalTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscMat_RevNormalTableAdapter();
            this.datosDeLaMateriaRevNormalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosDeLaMateria_RevNormalTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.DatosDeLaMateria_RevNormalTableAdapter();
            this.encuentraModalidadRegExtraBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.encuentraModalidad_RegExtraTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.EncuentraModalidad_RegExtraTableAdapter();
            this.permisoDeMateriaCondicionadaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.permisoDeMateriaCondicionadaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.PermisoDeMateriaCondicionadaTableAdapter();
            this.inscMatRevTempErrorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscMat_RevTempErrorTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscMat_RevTempErrorTableAdapter();
            this.buscaTiempoMinimoPresentoMateriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscaTiempoMinimoPresentoMateriaTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.BuscaTiempoMinimoPresentoMateriaTableAdapter();
            this.inscritasActualesTodasBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscritasActualesTodasTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.inscritasActualesTodasTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExamenes)).BeginInit();
            this.panelExamenes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRELOJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDelAlumnoInscritoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaAlumnoEnAlumnosExamenesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materiasATituloBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoMasAltoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gruposExamenesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosExamenesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.todasMateriasReprobadasSinSDniTallerNiSSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaSiYaPasoLaMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regExtraDerPasBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cambiosDeSinodalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaUltimoProfesorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaDatosMateriaRevalidadaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaYEliminaAlumnoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaYEliminaGrupoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscripcionxConsejoTecnicoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materiasxPlanEstudioBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosInscripcionesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.planesEstudiosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditosOptativosFaltantesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checaPermisosDerechoPasantiaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaEstatusProfesorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisaGrupoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoInscripcionAlumnoTituloBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaCarreraGrupoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checaDerPasBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.planesEstudiosValidosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaCarreraMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculaMesSolicitudAlumnosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regularizacionesPresentadosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosExtraDeMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosInscripcionesYAprobadasEnKardexBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDelAlumnoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaRevTempBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevTempBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revalidacionesTemporalesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaRevalidacionTemporalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaRevalidacionNormalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaSiFueRevalidadaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevNormalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaRevNormalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encuentraModalidadRegExtraBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permisoDeMateriaCondicionadaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevTempErrorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaTiempoMinimoPresentoMateriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscritasActualesTodasBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewExamenes
            // 
            this.dataGridViewExamenes.AllowUserToAddRows = false;
            this.dataGridViewExamenes.AllowUserToDeleteRows = false;
            this.dataGridViewExamenes.AllowUserToResizeColumns = false;
            this.dataGridViewExamenes.AllowUserToResizeRows = false;
            this.dataGridViewExamenes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            this.dataGridViewExamenes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewExamenes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewExamenes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExamenes.ColumnHeadersVisible = false;
            this.dataGridViewExamenes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.num,
            this.nom_materia,
            this.nom_profesor,
            this.no_recibo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewExamenes.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewExamenes.EnableHeadersVisualStyles = false;
            this.dataGridViewExamenes.GridColor = System.Drawing.Color.White;
            this.dataGridViewExamenes.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewExamenes.MultiSelect = false;
            this.dataGridViewExamenes.Name = "dataGridViewExamenes";
            this.dataGridViewExamenes.ReadOnly = true;
            this.dataGridViewExamenes.RowHeadersVisible = false;
            this.dataGridViewExamenes.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewExamenes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewExamenes.Size = new System.Drawing.Size(1230, 10000);
            this.dataGridViewExamenes.TabIndex = 1;
            this.dataGridViewExamenes.TabStop = false;
            this.dataGridViewExamenes.SelectionChanged += new System.EventHandler(this.dataGridViewExamenes_SelectionChanged);
            //
            // num
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.num.DefaultCellStyle = dataGridViewCellStyle3;
            this.num.HeaderText = "Num.";
            this.num.Name = "num";
            this.num.ReadOnly = true;
            // 
            // nom_materia
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nom_materia.DefaultCellStyle = dataGridViewCellStyle4;
            this.nom_materia.HeaderText = "Materia";
            this.nom_materia.Name = "nom_materia";
            this.nom_materia.ReadOnly = true;
            this.nom_materia.Width = 475;
            // 
            // nom_profesor
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nom_profesor.DefaultCellStyle = dataGridViewCellStyle5;
            this.nom_profesor.HeaderText = "Profesor";
            this.nom_profesor.Name = "nom_profesor";
            this.nom_profesor.ReadOnly = true;
            this.nom_profesor.Width = 475;
            // 
            // no_recibo
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 12F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.no_recibo.DefaultCellStyle = dataGridViewCellStyle6;
            this.no_recibo.HeaderText = "Núm. Recibo";
            this.no_recibo.Name = "no_recibo";
            this.no_recibo.ReadOnly = true;
            this.no_recibo.Width = 150;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(46, 397);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 22);
            this.label1.TabIndex = 2;
            this.label1.Text = "Núm.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(208, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 22);
            this.label2.TabIndex = 3;
            this.label2.Text = "Materia";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            this.label3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(654, 397);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 22);
            this.label3.TabIndex = 4;
            this.label3.Text = "Profesor";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(180)))), ((int)(((byte)(232)))));
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(1093, 397);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 22);
            this.label4.TabIndex = 5;
            this.label4.Text = "Núm. Recibo";
            // 
            // labelTitulos
            // 
            this.labelTitulos.AutoSize = true;
            this.labelTitulos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(208)))), ((int)(((byte)(220)))));
            this.labelTitulos.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulos.Location = new System.Drawing.Point(469, 21);
            this.labelTitulos.Name = "labelTitulos";
            this.labelTitulos.Size = new System.Drawing.Size(324, 33);
            this.labelTitulos.TabIndex = 13;
            this.labelTitulos.Text = "EXAMENES  A  TÍTULO";
            this.labelTitulos.Visible = false;
            // 
            // labelRegus
            // 
            this.labelRegus.AutoSize = true;
            this.labelRegus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(208)))), ((int)(((byte)(220)))));
            this.labelRegus.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRegus.Location = new System.Drawing.Point(409, 18);
            this.labelRegus.Name = "labelRegus";
            this.labelRegus.Size = new System.Drawing.Size(476, 33);
            this.labelRegus.TabIndex = 14;
            this.labelRegus.Text = "EXÁMENES  A  REGULARIZACIÓN";
            this.labelRegus.Visible = false;
            // 
            // panelExamenes
            // 
            this.panelExamenes.Controls.Add(this.pictureBoxRELOJ);
            this.panelExamenes.Controls.Add(this.dataGridViewExamenes);
            this.panelExamenes.Location = new System.Drawing.Point(19, 426);
            this.panelExamenes.Name = "panelExamenes";
            this.panelExamenes.Size = new System.Drawing.Size(1230, 359);
            this.panelExamenes.TabIndex = 17;
            // 
            // pictureBoxRELOJ
            // 
            this.pictureBoxRELOJ.BackColor = System.Drawing.Color.Navy;
            this.pictureBoxRELOJ.Image = global::AutorizacionDeExamenes_SIAA.Properties.Resources.RELOJ;
            this.pictureBoxRELOJ.Location = new System.Drawing.Point(483, 107);
            this.pictureBoxRELOJ.Name = "pictureBoxRELOJ";
            this.pictureBoxRELOJ.Size = new System.Drawing.Size(264, 144);
            this.pictureBoxRELOJ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxRELOJ.TabIndex = 4;
            this.pictureBoxRELOJ.TabStop = false;
            this.pictureBoxRELOJ.Visible = false;
            // 
            // timerGenerandoImpresion
            // 
            this.timerGenerandoImpresion.Interval = 50;
            // 
            // timerMensajeInscripcionYPago
            // 
            this.timerMensajeInscripcionYPago.Interval = 50;
            this.timerMensajeInscripcionYPago.Tick += new System.EventHandler(this.timerMensajeInscripcionYPago_Tick);
            // 
            // timerCargaModuloAlumnos
            // 
            this.timerCargaModuloAlumnos.Interval = 10;
            this.timerCargaModuloAlumnos.Tick += new System.EventHandler(this.timerCargaModuloAlumnos_Tick);
            // 
            // timerDarDeAlta
            // 
            this.timerDarDeAlta.Interval = 10;
            this.timerDarDeAlta.Tick += new System.EventHandler(this.timerDarDeAlta_Tick);
            // 
            // buttonArriba
            // 
            this.buttonArriba.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.ARRIBA1;
            this.buttonArriba.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonArriba.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonArriba.ForeColor = System.Drawing.Color.White;
            this.buttonArriba.Location = new System.Drawing.Point(1187, 808);
            this.buttonArriba.Name = "buttonArriba";
            this.buttonArriba.Size = new System.Drawing.Size(60, 60);
            this.buttonArriba.TabIndex = 25;
            this.buttonArriba.TabStop = false;
            this.buttonArriba.UseVisualStyleBackColor = true;
            this.buttonArriba.Visible = false;
            this.buttonArriba.Click += new System.EventHandler(this.buttonArriba_Click);
            // 
            // buttonAbajo
            // 
            this.buttonAbajo.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.ABAJO1;
            this.buttonAbajo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonAbajo.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAbajo.ForeColor = System.Drawing.Color.White;
            this.buttonAbajo.Location = new System.Drawing.Point(1128, 808);
            this.buttonAbajo.Name = "buttonAbajo";
            this.buttonAbajo.Size = new System.Drawing.Size(60, 60);
            this.buttonAbajo.TabIndex = 24;
            this.buttonAbajo.TabStop = false;
            this.buttonAbajo.UseVisualStyleBackColor = true;
            this.buttonAbajo.Visible = false;
            this.buttonAbajo.Click += new System.EventHandler(this.buttonAbajo_Click);
            // 
            // buttonSalir
            // 
            this.buttonSalir.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.salir;
            this.buttonSalir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSalir.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSalir.ForeColor = System.Drawing.Color.White;
            this.buttonSalir.Location = new System.Drawing.Point(765, 852);
            this.buttonSalir.Name = "buttonSalir";
            this.buttonSalir.Size = new System.Drawing.Size(225, 85);
            this.buttonSalir.TabIndex = 23;
            this.buttonSalir.TabStop = false;
            this.buttonSalir.UseVisualStyleBackColor = true;
            this.buttonSalir.Click += new System.EventHandler(this.buttonSalir_Click);
            // 
            // buttonCaptura
            // 
            this.buttonCaptura.BackgroundImage = global::AutorizacionDeExamenes_SIAA.Properties.Resources.captura_numero_recibo;
            this.buttonCaptura.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCaptura.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCaptura.ForeColor = System.Drawing.Color.White;
            this.buttonCaptura.Location = new System.Drawing.Point(285, 852);
            this.buttonCaptura.Name = "buttonCaptura";
            this.buttonCaptura.Size = new System.Drawing.Size(225, 85);
            this.buttonCaptura.TabIndex = 22;
            this.buttonCaptura.TabStop = false;
            this.buttonCaptura.UseVisualStyleBackColor = true;
            this.buttonCaptura.Click += new System.EventHandler(this.buttonCaptura_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::AutorizacionDeExamenes_SIAA.Properties.Resources.FondoAutorizacionExamenes;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1254, 1027);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // textBoxNRecibosDisponibles
            // 
            this.textBoxNRecibosDisponibles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(208)))), ((int)(((byte)(220)))));
            this.textBoxNRecibosDisponibles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxNRecibosDisponibles.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxNRecibosDisponibles.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNRecibosDisponibles.ForeColor = System.Drawing.Color.Black;
            this.textBoxNRecibosDisponibles.Location = new System.Drawing.Point(1077, 334);
            this.textBoxNRecibosDisponibles.Multiline = true;
            this.textBoxNRecibosDisponibles.Name = "textBoxNRecibosDisponibles";
            this.textBoxNRecibosDisponibles.Size = new System.Drawing.Size(151, 49);
            this.textBoxNRecibosDisponibles.TabIndex = 26;
            this.textBoxNRecibosDisponibles.Text = "0 recibos disponibles";
            this.textBoxNRecibosDisponibles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxNRecibosDisponibles.Enter += new System.EventHandler(this.textBoxNRecibosDisponibles_Enter);
            // 
            // escolarDataSet
            // 
            this.escolarDataSet.DataSetName = "escolarDataSet";
            this.escolarDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // datosDelAlumnoInscritoBindingSource
            // 
            this.datosDelAlumnoInscritoBindingSource.DataMember = "DatosDelAlumnoInscrito";
            this.datosDelAlumnoInscritoBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosDelAlumnoInscritoTableAdapter
            // 
            this.datosDelAlumnoInscritoTableAdapter.ClearBeforeFill = true;
            // 
            // buscaAlumnoEnAlumnosExamenesBindingSource
            // 
            this.buscaAlumnoEnAlumnosExamenesBindingSource.DataMember = "BuscaAlumnoEnAlumnosExamenes";
            this.buscaAlumnoEnAlumnosExamenesBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaAlumnoEnAlumnosExamenesTableAdapter
            // 
            this.buscaAlumnoEnAlumnosExamenesTableAdapter.ClearBeforeFill = true;
            // 
            // materiasATituloBindingSource
            // 
            this.materiasATituloBindingSource.DataMember = "MateriasATitulo";
            this.materiasATituloBindingSource.DataSource = this.escolarDataSet;
            // 
            // materiasATituloTableAdapter
            // 
            this.materiasATituloTableAdapter.ClearBeforeFill = true;
            // 
            // buscaGrupoBindingSource
            // 
            this.buscaGrupoBindingSource.DataMember = "BuscaGrupo";
            this.buscaGrupoBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaGrupoTableAdapter
            // 
            this.buscaGrupoTableAdapter.ClearBeforeFill = true;
            // 
            // buscaGrupoMasAltoBindingSource
            // 
            this.buscaGrupoMasAltoBindingSource.DataMember = "BuscaGrupoMasAlto";
            this.buscaGrupoMasAltoBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaGrupoMasAltoTableAdapter
            // 
            this.buscaGrupoMasAltoTableAdapter.ClearBeforeFill = true;
            // 
            // gruposExamenesBindingSource
            // 
            this.gruposExamenesBindingSource.DataMember = "GruposExamenes";
            this.gruposExamenesBindingSource.DataSource = this.escolarDataSet;
            // 
            // gruposExamenesTableAdapter
            // 
            this.gruposExamenesTableAdapter.ClearBeforeFill = true;
            // 
            // alumnosExamenesBindingSource
            // 
            this.alumnosExamenesBindingSource.DataMember = "AlumnosExamenes";
            this.alumnosExamenesBindingSource.DataSource = this.escolarDataSet;
            // 
            // alumnosExamenesTableAdapter
            // 
            this.alumnosExamenesTableAdapter.ClearBeforeFill = true;
            // 
            // buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource
            // 
            this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource.DataMember = "BuscaNumeroDeRegularizacionesPresentadosEnLaCarrera";
            this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter
            // 
            this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraTableAdapter.ClearBeforeFill = true;
            // 
            // todasMateriasReprobadasSinSDniTallerNiSSBindingSource
            // 
            this.todasMateriasReprobadasSinSDniTallerNiSSBindingSource.DataMember = "TodasMateriasReprobadasSinSDniTallerNiSS";
            this.todasMateriasReprobadasSinSDniTallerNiSSBindingSource.DataSource = this.escolarDataSet;
            // 
            // todasMateriasReprobadasSinSDniTallerNiSSTableAdapter
            // 
            this.todasMateriasReprobadasSinSDniTallerNiSSTableAdapter.ClearBeforeFill = true;
            // 
            // buscaSiYaPasoLaMateriaBindingSource
            // 
            this.buscaSiYaPasoLaMateriaBindingSource.DataMember = "BuscaSiYaPasoLaMateria";
            this.buscaSiYaPasoLaMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaSiYaPasoLaMateriaTableAdapter
            // 
            this.buscaSiYaPasoLaMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource
            // 
            this.buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource.DataMember = "BuscaNumerodeRegularizacionesPresentadosPorMateria";
            this.buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter
            // 
            this.buscaNumerodeRegularizacionesPresentadosPorMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // datosDeLaMateriaBindingSource
            // 
            this.datosDeLaMateriaBindingSource.DataMember = "DatosDeLaMateria";
            this.datosDeLaMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosDeLaMateriaTableAdapter
            // 
            this.datosDeLaMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // regExtraDerPasBindingSource
            // 
            this.regExtraDerPasBindingSource.DataMember = "RegExtra_DerPas";
            this.regExtraDerPasBindingSource.DataSource = this.escolarDataSet;
            // 
            // regExtra_DerPasTableAdapter
            // 
            this.regExtra_DerPasTableAdapter.ClearBeforeFill = true;
            // 
            // cambiosDeSinodalBindingSource
            // 
            this.cambiosDeSinodalBindingSource.DataMember = "CambiosDeSinodal";
            this.cambiosDeSinodalBindingSource.DataSource = this.escolarDataSet;
            // 
            // cambiosDeSinodalTableAdapter
            // 
            this.cambiosDeSinodalTableAdapter.ClearBeforeFill = true;
            // 
            // buscaUltimoProfesorBindingSource
            // 
            this.buscaUltimoProfesorBindingSource.DataMember = "BuscaUltimoProfesor";
            this.buscaUltimoProfesorBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaUltimoProfesorTableAdapter
            // 
            this.buscaUltimoProfesorTableAdapter.ClearBeforeFill = true;
            // 
            // buscaDatosMateriaRevalidadaBindingSource
            // 
            this.buscaDatosMateriaRevalidadaBindingSource.DataMember = "BuscaDatosMateriaRevalidada";
            this.buscaDatosMateriaRevalidadaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaDatosMateriaRevalidadaTableAdapter
            // 
            this.buscaDatosMateriaRevalidadaTableAdapter.ClearBeforeFill = true;
            // 
            // buscaYEliminaAlumnoBindingSource
            // 
            this.buscaYEliminaAlumnoBindingSource.DataMember = "BuscaYEliminaAlumno";
            this.buscaYEliminaAlumnoBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaYEliminaAlumnoTableAdapter
            // 
            this.buscaYEliminaAlumnoTableAdapter.ClearBeforeFill = true;
            // 
            // buscaYEliminaGrupoBindingSource
            // 
            this.buscaYEliminaGrupoBindingSource.DataMember = "BuscaYEliminaGrupo";
            this.buscaYEliminaGrupoBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaYEliminaGrupoTableAdapter
            // 
            this.buscaYEliminaGrupoTableAdapter.ClearBeforeFill = true;
            // 
            // inscripcionxConsejoTecnicoBindingSource
            // 
            this.inscripcionxConsejoTecnicoBindingSource.DataMember = "InscripcionxConsejoTecnico";
            this.inscripcionxConsejoTecnicoBindingSource.DataSource = this.escolarDataSet;
            // 
            // inscripcionxConsejoTecnicoTableAdapter
            // 
            this.inscripcionxConsejoTecnicoTableAdapter.ClearBeforeFill = true;
            // 
            // materiasxPlanEstudioBindingSource
            // 
            this.materiasxPlanEstudioBindingSource.DataMember = "MateriasxPlanEstudio";
            this.materiasxPlanEstudioBindingSource.DataSource = this.escolarDataSet;
            // 
            // materiasxPlanEstudioTableAdapter
            // 
            this.materiasxPlanEstudioTableAdapter.ClearBeforeFill = true;
            // 
            // alumnosInscripcionesBindingSource
            // 
            this.alumnosInscripcionesBindingSource.DataMember = "AlumnosInscripciones";
            this.alumnosInscripcionesBindingSource.DataSource = this.escolarDataSet;
            // 
            // alumnosInscripcionesTableAdapter
            // 
            this.alumnosInscripcionesTableAdapter.ClearBeforeFill = true;
            // 
            // planesEstudiosBindingSource
            // 
            this.planesEstudiosBindingSource.DataMember = "PlanesEstudios";
            this.planesEstudiosBindingSource.DataSource = this.escolarDataSet;
            // 
            // planesEstudiosTableAdapter
            // 
            this.planesEstudiosTableAdapter.ClearBeforeFill = true;
            // 
            // creditosOptativosFaltantesBindingSource
            // 
            this.creditosOptativosFaltantesBindingSource.DataMember = "CreditosOptativosFaltantes";
            this.creditosOptativosFaltantesBindingSource.DataSource = this.escolarDataSet;
            // 
            // creditosOptativosFaltantesTableAdapter
            // 
            this.creditosOptativosFaltantesTableAdapter.ClearBeforeFill = true;
            // 
            // checaPermisosDerechoPasantiaBindingSource
            // 
            this.checaPermisosDerechoPasantiaBindingSource.DataMember = "ChecaPermisos_DerechoPasantia";
            this.checaPermisosDerechoPasantiaBindingSource.DataSource = this.escolarDataSet;
            // 
            // checaPermisos_DerechoPasantiaTableAdapter
            // 
            this.checaPermisos_DerechoPasantiaTableAdapter.ClearBeforeFill = true;
            // 
            // buscaEstatusProfesorBindingSource
            // 
            this.buscaEstatusProfesorBindingSource.DataMember = "BuscaEstatusProfesor";
            this.buscaEstatusProfesorBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaEstatusProfesorTableAdapter
            // 
            this.buscaEstatusProfesorTableAdapter.ClearBeforeFill = true;
            // 
            // revisaGrupoBindingSource
            // 
            this.revisaGrupoBindingSource.DataMember = "RevisaGrupo";
            this.revisaGrupoBindingSource.DataSource = this.escolarDataSet;
            // 
            // revisaGrupoTableAdapter
            // 
            this.revisaGrupoTableAdapter.ClearBeforeFill = true;
            // 
            // facultadBindingSource
            // 
            this.facultadBindingSource.DataMember = "Facultad";
            this.facultadBindingSource.DataSource = this.escolarDataSet;
            // 
            // facultadTableAdapter
            // 
            this.facultadTableAdapter.ClearBeforeFill = true;
            // 
            // buscaGrupoInscripcionAlumnoTituloBindingSource
            // 
            this.buscaGrupoInscripcionAlumnoTituloBindingSource.DataMember = "BuscaGrupoInscripcionAlumnoTitulo";
            this.buscaGrupoInscripcionAlumnoTituloBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaGrupoInscripcionAlumnoTituloTableAdapter
            // 
            this.buscaGrupoInscripcionAlumnoTituloTableAdapter.ClearBeforeFill = true;
            // 
            // buscaCarreraGrupoBindingSource
            // 
            this.buscaCarreraGrupoBindingSource.DataMember = "BuscaCarreraGrupo";
            this.buscaCarreraGrupoBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaCarreraGrupoTableAdapter
            // 
            this.buscaCarreraGrupoTableAdapter.ClearBeforeFill = true;
            // 
            // checaDerPasBindingSource
            // 
            this.checaDerPasBindingSource.DataMember = "ChecaDerPas";
            this.checaDerPasBindingSource.DataSource = this.escolarDataSet;
            // 
            // checaDerPasTableAdapter
            // 
            this.checaDerPasTableAdapter.ClearBeforeFill = true;
            // 
            // planesEstudiosValidosBindingSource
            // 
            this.planesEstudiosValidosBindingSource.DataMember = "PlanesEstudiosValidos";
            this.planesEstudiosValidosBindingSource.DataSource = this.escolarDataSet;
            // 
            // planesEstudiosValidosTableAdapter
            // 
            this.planesEstudiosValidosTableAdapter.ClearBeforeFill = true;
            // 
            // buscaCarreraMateriaBindingSource
            // 
            this.buscaCarreraMateriaBindingSource.DataMember = "BuscaCarreraMateria";
            this.buscaCarreraMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaCarreraMateriaTableAdapter
            // 
            this.buscaCarreraMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // calculaMesSolicitudAlumnosBindingSource
            // 
            this.calculaMesSolicitudAlumnosBindingSource.DataMember = "CalculaMesSolicitudAlumnos";
            this.calculaMesSolicitudAlumnosBindingSource.DataSource = this.escolarDataSet;
            // 
            // calculaMesSolicitudAlumnosTableAdapter
            // 
            this.calculaMesSolicitudAlumnosTableAdapter.ClearBeforeFill = true;
            // 
            // regularizacionesPresentadosBindingSource
            // 
            this.regularizacionesPresentadosBindingSource.DataMember = "RegularizacionesPresentados";
            this.regularizacionesPresentadosBindingSource.DataSource = this.escolarDataSet;
            // 
            // regularizacionesPresentadosTableAdapter
            // 
            this.regularizacionesPresentadosTableAdapter.ClearBeforeFill = true;
            // 
            // datosExtraDeMateriaBindingSource
            // 
            this.datosExtraDeMateriaBindingSource.DataMember = "DatosExtraDeMateria";
            this.datosExtraDeMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosExtraDeMateriaTableAdapter
            // 
            this.datosExtraDeMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // alumnosInscripcionesYAprobadasEnKardexBindingSource
            // 
            this.alumnosInscripcionesYAprobadasEnKardexBindingSource.DataMember = "AlumnosInscripcionesYAprobadasEnKardex";
            this.alumnosInscripcionesYAprobadasEnKardexBindingSource.DataSource = this.escolarDataSet;
            // 
            // alumnosInscripcionesYAprobadasEnKardexTableAdapter
            // 
            this.alumnosInscripcionesYAprobadasEnKardexTableAdapter.ClearBeforeFill = true;
            // 
            // datosDelAlumnoBindingSource
            // 
            this.datosDelAlumnoBindingSource.DataMember = "DatosDelAlumno";
            this.datosDelAlumnoBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosDelAlumnoTableAdapter
            // 
            this.datosDelAlumnoTableAdapter.ClearBeforeFill = true;
            // 
            // datosDeLaMateriaRevTempBindingSource
            // 
            this.datosDeLaMateriaRevTempBindingSource.DataMember = "DatosDeLaMateria_RevTemp";
            this.datosDeLaMateriaRevTempBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosDeLaMateria_RevTempTableAdapter
            // 
            this.datosDeLaMateria_RevTempTableAdapter.ClearBeforeFill = true;
            // 
            // inscMatRevTempBindingSource
            // 
            this.inscMatRevTempBindingSource.DataMember = "InscMat_RevTemp";
            this.inscMatRevTempBindingSource.DataSource = this.escolarDataSet;
            // 
            // inscMat_RevTempTableAdapter
            // 
            this.inscMat_RevTempTableAdapter.ClearBeforeFill = true;
            // 
            // escolarDataSet1
            // 
            this.escolarDataSet1.DataSetName = "escolarDataSet";
            this.escolarDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // revalidacionesTemporalesBindingSource
            // 
            this.revalidacionesTemporalesBindingSource.DataMember = "RevalidacionesTemporales";
            this.revalidacionesTemporalesBindingSource.DataSource = this.escolarDataSet1;
            // 
            // revalidacionesTemporalesTableAdapter
            // 
            this.revalidacionesTemporalesTableAdapter.ClearBeforeFill = true;
            // 
            // buscaRevalidacionTemporalBindingSource
            // 
            this.buscaRevalidacionTemporalBindingSource.DataMember = "BuscaRevalidacionTemporal";
            this.buscaRevalidacionTemporalBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaRevalidacionTemporalTableAdapter
            // 
            this.buscaRevalidacionTemporalTableAdapter.ClearBeforeFill = true;
            // 
            // buscaRevalidacionNormalBindingSource
            // 
            this.buscaRevalidacionNormalBindingSource.DataMember = "BuscaRevalidacionNormal";
            this.buscaRevalidacionNormalBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaRevalidacionNormalTableAdapter
            // 
            this.buscaRevalidacionNormalTableAdapter.ClearBeforeFill = true;
            // 
            // buscaSiFueRevalidadaBindingSource
            // 
            this.buscaSiFueRevalidadaBindingSource.DataMember = "BuscaSiFueRevalidada";
            this.buscaSiFueRevalidadaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaSiFueRevalidadaTableAdapter
            // 
            this.buscaSiFueRevalidadaTableAdapter.ClearBeforeFill = true;
            // 
            // inscMatRevNormalBindingSource
            // 
            this.inscMatRevNormalBindingSource.DataMember = "InscMat_RevNormal";
            this.inscMatRevNormalBindingSource.DataSource = this.escolarDataSet;
            // 
            // inscMat_RevNormalTableAdapter
            // 
            this.inscMat_RevNormalTableAdapter.ClearBeforeFill = true;
            // 
            // datosDeLaMateriaRevNormalBindingSource
            // 
            this.datosDeLaMateriaRevNormalBindingSource.DataMember = "DatosDeLaMateria_RevNormal";
            this.datosDeLaMateriaRevNormalBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosDeLaMateria_RevNormalTableAdapter
            // 
            this.datosDeLaMateria_RevNormalTableAdapter.ClearBeforeFill = true;
            // 
            // encuentraModalidadRegExtraBindingSource
            // 
            this.encuentraModalidadRegExtraBindingSource.DataMember = "EncuentraModalidad_RegExtra";
            this.encuentraModalidadRegExtraBindingSource.DataSource = this.escolarDataSet;
            // 
            // encuentraModalidad_RegExtraTableAdapter
            // 
            this.encuentraModalidad_RegExtraTableAdapter.ClearBeforeFill = true;
            // 
            // permisoDeMateriaCondicionadaBindingSource
            // 
            this.permisoDeMateriaCondicionadaBindingSource.DataMember = "PermisoDeMateriaCondicionada";
            this.permisoDeMateriaCondicionadaBindingSource.DataSource = this.escolarDataSet;
            // 
            // permisoDeMateriaCondicionadaTableAdapter
            // 
            this.permisoDeMateriaCondicionadaTableAdapter.ClearBeforeFill = true;
            // 
            // inscMatRevTempErrorBindingSource
            // 
            this.inscMatRevTempErrorBindingSource.DataMember = "InscMat_RevTempError";
            this.inscMatRevTempErrorBindingSource.DataSource = this.escolarDataSet;
            // 
            // inscMat_RevTempErrorTableAdapter
            // 
            this.inscMat_RevTempErrorTableAdapter.ClearBeforeFill = true;
            // 
            // buscaTiempoMinimoPresentoMateriaBindingSource
            // 
            this.buscaTiempoMinimoPresentoMateriaBindingSource.DataMember = "BuscaTiempoMinimoPresentoMateria";
            this.buscaTiempoMinimoPresentoMateriaBindingSource.DataSource = this.escolarDataSet;
            // 
            // buscaTiempoMinimoPresentoMateriaTableAdapter
            // 
            this.buscaTiempoMinimoPresentoMateriaTableAdapter.ClearBeforeFill = true;
            // 
            // inscritasActualesTodasBindingSource
            // 
            this.inscritasActualesTodasBindingSource.DataMember = "inscritasActualesTodas";
            this.inscritasActualesTodasBindingSource.DataSource = this.escolarDataSet;
            // 
            // inscritasActualesTodasTableAdapter
            // 
            this.inscritasActualesTodasTableAdapter.ClearBeforeFill = true;
            // 
            // FormAutorizacionDeExamenes_SIAA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 1027);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxNRecibosDisponibles);
            this.Controls.Add(this.buttonArriba);
            this.Controls.Add(this.buttonAbajo);
            this.Controls.Add(this.buttonSalir);
            this.Controls.Add(this.buttonCaptura);
            this.Controls.Add(this.panelExamenes);
            this.Controls.Add(this.labelRegus);
            this.Controls.Add(this.labelTitulos);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximumSize = new System.Drawing.Size(1270, 1066);
            this.MinimumSize = new System.Drawing.Size(1270, 1008);
            this.Name = "FormAutorizacionDeExamenes_SIAA";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAutorizacionDeExamenes_SIAA_FormClosing);
            this.Load += new System.EventHandler(this.FormAutorizacionDeExamenes_SIAA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExamenes)).EndInit();
            this.panelExamenes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRELOJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDelAlumnoInscritoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaAlumnoEnAlumnosExamenesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materiasATituloBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoMasAltoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gruposExamenesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosExamenesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaNumeroDeRegularizacionesPresentadosEnLaCarreraBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.todasMateriasReprobadasSinSDniTallerNiSSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaSiYaPasoLaMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaNumerodeRegularizacionesPresentadosPorMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regExtraDerPasBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cambiosDeSinodalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaUltimoProfesorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaDatosMateriaRevalidadaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaYEliminaAlumnoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaYEliminaGrupoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscripcionxConsejoTecnicoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materiasxPlanEstudioBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosInscripcionesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.planesEstudiosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditosOptativosFaltantesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checaPermisosDerechoPasantiaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaEstatusProfesorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisaGrupoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaGrupoInscripcionAlumnoTituloBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaCarreraGrupoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checaDerPasBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.planesEstudiosValidosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaCarreraMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculaMesSolicitudAlumnosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regularizacionesPresentadosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosExtraDeMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alumnosInscripcionesYAprobadasEnKardexBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDelAlumnoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaRevTempBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevTempBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revalidacionesTemporalesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaRevalidacionTemporalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaRevalidacionNormalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaSiFueRevalidadaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevNormalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosDeLaMateriaRevNormalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encuentraModalidadRegExtraBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permisoDeMateriaCondicionadaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscMatRevTempErrorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buscaTiempoMinimoPresentoMateriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscritasActualesTodasBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
