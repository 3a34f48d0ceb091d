namespace AutorizacionDeExamenes_SIAA
{
    partial class FormCargaPermiso
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewAutoridades = new System.Windows.Forms.DataGridView();
            this.autoridad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cargo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_autoridad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewOpcionesBusqueda = new System.Windows.Forms.DataGridView();
            this.busqueda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rpe_profesor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxMateria = new System.Windows.Forms.TextBox();
            this.timerDibujaBusqueda = new System.Windows.Forms.Timer(this.components);
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.textBoxProfesorAsignado = new System.Windows.Forms.TextBox();
            this.buttonBuscar = new System.Windows.Forms.Button();
            this.escolarDataSet = new AutorizacionDeExamenes_SIAA.escolarDataSet();
            this.inscripcionxConsejoTecnicoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inscripcionxConsejoTecnicoTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscripcionxConsejoTecnicoTableAdapter();
            this.autoridadesSecretariosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.autoridades_SecretariosTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.Autoridades_SecretariosTableAdapter();
            this.opcionesProfesoresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.opcionesProfesoresTableAdapter = new AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.OpcionesProfesoresTableAdapter();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTitulo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoridades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOpcionesBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscripcionxConsejoTecnicoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoridadesSecretariosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opcionesProfesoresBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewAutoridades
            // 
            this.dataGridViewAutoridades.AllowUserToAddRows = false;
            this.dataGridViewAutoridades.AllowUserToDeleteRows = false;
            this.dataGridViewAutoridades.AllowUserToResizeColumns = false;
            this.dataGridViewAutoridades.AllowUserToResizeRows = false;
            this.dataGridViewAutoridades.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewAutoridades.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAutoridades.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewAutoridades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAutoridades.ColumnHeadersVisible = false;
            this.dataGridViewAutoridades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.autoridad,
            this.cargo,
            this.id_autoridad});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(216)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAutoridades.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAutoridades.GridColor = System.Drawing.Color.Black;
            this.dataGridViewAutoridades.Location = new System.Drawing.Point(7, 171);
            this.dataGridViewAutoridades.MultiSelect = false;
            this.dataGridViewAutoridades.Name = "dataGridViewAutoridades";
            this.dataGridViewAutoridades.ReadOnly = true;
            this.dataGridViewAutoridades.RowHeadersVisible = false;
            this.dataGridViewAutoridades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAutoridades.Size = new System.Drawing.Size(701, 61);
            this.dataGridViewAutoridades.TabIndex = 0;
            // 
            // autoridad
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.autoridad.DefaultCellStyle = dataGridViewCellStyle2;
            this.autoridad.HeaderText = "autoridad";
            this.autoridad.Name = "autoridad";
            this.autoridad.ReadOnly = true;
            this.autoridad.Width = 300;
            // 
            // cargo
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cargo.DefaultCellStyle = dataGridViewCellStyle3;
            this.cargo.HeaderText = "cargo";
            this.cargo.Name = "cargo";
            this.cargo.ReadOnly = true;
            this.cargo.Width = 400;
            // 
            // id_autoridad
            // 
            this.id_autoridad.HeaderText = "id_autoridad";
            this.id_autoridad.Name = "id_autoridad";
            this.id_autoridad.ReadOnly = true;
            this.id_autoridad.Visible = false;
            // 
            // dataGridViewOpcionesBusqueda
            // 
            this.dataGridViewOpcionesBusqueda.AllowDrop = true;
            this.dataGridViewOpcionesBusqueda.AllowUserToAddRows = false;
            this.dataGridViewOpcionesBusqueda.AllowUserToDeleteRows = false;
            this.dataGridViewOpcionesBusqueda.AllowUserToOrderColumns = true;
            this.dataGridViewOpcionesBusqueda.AllowUserToResizeColumns = false;
            this.dataGridViewOpcionesBusqueda.AllowUserToResizeRows = false;
            this.dataGridViewOpcionesBusqueda.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.dataGridViewOpcionesBusqueda.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewOpcionesBusqueda.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewOpcionesBusqueda.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewOpcionesBusqueda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOpcionesBusqueda.ColumnHeadersVisible = false;
            this.dataGridViewOpcionesBusqueda.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.busqueda,
            this.rpe_profesor});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewOpcionesBusqueda.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewOpcionesBusqueda.Location = new System.Drawing.Point(7, 134);
            this.dataGridViewOpcionesBusqueda.MultiSelect = false;
            this.dataGridViewOpcionesBusqueda.Name = "dataGridViewOpcionesBusqueda";
            this.dataGridViewOpcionesBusqueda.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewOpcionesBusqueda.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewOpcionesBusqueda.RowHeadersVisible = false;
            this.dataGridViewOpcionesBusqueda.Size = new System.Drawing.Size(573, 35);
            this.dataGridViewOpcionesBusqueda.TabIndex = 48;
            this.dataGridViewOpcionesBusqueda.TabStop = false;
            this.dataGridViewOpcionesBusqueda.Visible = false;
            this.dataGridViewOpcionesBusqueda.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOpcionesBusqueda_CellClick);
            this.dataGridViewOpcionesBusqueda.SelectionChanged += new System.EventHandler(this.dataGridViewOpcionesBusqueda_SelectionChanged);
            this.dataGridViewOpcionesBusqueda.Enter += new System.EventHandler(this.dataGridViewOpcionesBusqueda_Enter);
            this.dataGridViewOpcionesBusqueda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewOpcionesBusqueda_KeyDown);
            this.dataGridViewOpcionesBusqueda.Leave += new System.EventHandler(this.dataGridViewOpcionesBusqueda_Leave);
            // 
            // busqueda
            // 
            this.busqueda.HeaderText = "busqueda";
            this.busqueda.Name = "busqueda";
            this.busqueda.ReadOnly = true;
            this.busqueda.Width = 550;
            // 
            // rpe_profesor
            // 
            this.rpe_profesor.HeaderText = "rpe_profesor";
            this.rpe_profesor.Name = "rpe_profesor";
            this.rpe_profesor.ReadOnly = true;
            this.rpe_profesor.Visible = false;
            // 
            // textBoxMateria
            // 
            this.textBoxMateria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.textBoxMateria.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMateria.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxMateria.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMateria.Location = new System.Drawing.Point(7, 109);
            this.textBoxMateria.Name = "textBoxMateria";
            this.textBoxMateria.Size = new System.Drawing.Size(573, 26);
            this.textBoxMateria.TabIndex = 47;
            this.textBoxMateria.TabStop = false;
            this.textBoxMateria.TextChanged += new System.EventHandler(this.textBoxMateria_TextChanged);
            this.textBoxMateria.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMateria_KeyDown);
            this.textBoxMateria.Leave += new System.EventHandler(this.textBoxMateria_Leave);
            // 
            // timerDibujaBusqueda
            // 
            this.timerDibujaBusqueda.Interval = 30;
            this.timerDibujaBusqueda.Tick += new System.EventHandler(this.timerDibujaBusqueda_Tick);
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAceptar.Location = new System.Drawing.Point(309, 260);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(100, 32);
            this.buttonAceptar.TabIndex = 49;
            this.buttonAceptar.Text = "Aceptar";
            this.buttonAceptar.UseVisualStyleBackColor = true;
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            // 
            // textBoxProfesorAsignado
            // 
            this.textBoxProfesorAsignado.BackColor = System.Drawing.Color.White;
            this.textBoxProfesorAsignado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxProfesorAsignado.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxProfesorAsignado.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxProfesorAsignado.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProfesorAsignado.Location = new System.Drawing.Point(7, 109);
            this.textBoxProfesorAsignado.Name = "textBoxProfesorAsignado";
            this.textBoxProfesorAsignado.Size = new System.Drawing.Size(573, 26);
            this.textBoxProfesorAsignado.TabIndex = 52;
            this.textBoxProfesorAsignado.TabStop = false;
            this.textBoxProfesorAsignado.Enter += new System.EventHandler(this.textBoxProfesorAsignado_Enter);
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonBuscar.Location = new System.Drawing.Point(586, 105);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(124, 35);
            this.buttonBuscar.TabIndex = 53;
            this.buttonBuscar.Text = "Busca Profesor";
            this.buttonBuscar.UseVisualStyleBackColor = true;
            this.buttonBuscar.Click += new System.EventHandler(this.buttonBuscar_Asignar_Click);
            // 
            // escolarDataSet
            // 
            this.escolarDataSet.DataSetName = "escolarDataSet";
            this.escolarDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            // autoridadesSecretariosBindingSource
            // 
            this.autoridadesSecretariosBindingSource.DataMember = "Autoridades_Secretarios";
            this.autoridadesSecretariosBindingSource.DataSource = this.escolarDataSet;
            // 
            // autoridades_SecretariosTableAdapter
            // 
            this.autoridades_SecretariosTableAdapter.ClearBeforeFill = true;
            // 
            // opcionesProfesoresBindingSource
            // 
            this.opcionesProfesoresBindingSource.DataMember = "OpcionesProfesores";
            this.opcionesProfesoresBindingSource.DataSource = this.escolarDataSet;
            // 
            // opcionesProfesoresTableAdapter
            // 
            this.opcionesProfesoresTableAdapter.ClearBeforeFill = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(342, 18);
            this.label1.TabIndex = 54;
            this.label1.Text = "SELECCIONA QUIÉN AUTORIZÓ EL PERMISO";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(419, 18);
            this.label2.TabIndex = 55;
            this.label2.Text = "SELECCIONA AL PROFESOR ASIGNADO A LA MATERIA";
            // 
            // textBoxTitulo
            // 
            this.textBoxTitulo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(235)))));
            this.textBoxTitulo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTitulo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxTitulo.Font = new System.Drawing.Font("Arial", 20.25F);
            this.textBoxTitulo.ForeColor = System.Drawing.Color.Black;
            this.textBoxTitulo.Location = new System.Drawing.Point(7, 18);
            this.textBoxTitulo.Name = "textBoxTitulo";
            this.textBoxTitulo.ReadOnly = true;
            this.textBoxTitulo.Size = new System.Drawing.Size(701, 32);
            this.textBoxTitulo.TabIndex = 56;
            this.textBoxTitulo.Text = "CAMBIO DE SINODAL";
            this.textBoxTitulo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTitulo.Enter += new System.EventHandler(this.textBoxTitulo_Enter);
            // 
            // FormCargaPermiso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(716, 313);
            this.Controls.Add(this.textBoxTitulo);
            this.Controls.Add(this.dataGridViewOpcionesBusqueda);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonBuscar);
            this.Controls.Add(this.textBoxProfesorAsignado);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.textBoxMateria);
            this.Controls.Add(this.dataGridViewAutoridades);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCargaPermiso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new System.EventHandler(this.FormCargaPermiso_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoridades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOpcionesBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inscripcionxConsejoTecnicoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoridadesSecretariosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opcionesProfesoresBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private escolarDataSet escolarDataSet;
        private System.Windows.Forms.BindingSource inscripcionxConsejoTecnicoBindingSource;
        private AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.InscripcionxConsejoTecnicoTableAdapter inscripcionxConsejoTecnicoTableAdapter;
        private System.Windows.Forms.BindingSource autoridadesSecretariosBindingSource;
        private AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.Autoridades_SecretariosTableAdapter autoridades_SecretariosTableAdapter;
        private System.Windows.Forms.DataGridView dataGridViewAutoridades;
        private System.Windows.Forms.DataGridView dataGridViewOpcionesBusqueda;
        private System.Windows.Forms.TextBox textBoxMateria;
        private System.Windows.Forms.Timer timerDibujaBusqueda;
        private System.Windows.Forms.BindingSource opcionesProfesoresBindingSource;
        private AutorizacionDeExamenes_SIAA.escolarDataSetTableAdapters.OpcionesProfesoresTableAdapter opcionesProfesoresTableAdapter;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.DataGridViewTextBoxColumn autoridad;
        private System.Windows.Forms.DataGridViewTextBoxColumn cargo;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_autoridad;
        private System.Windows.Forms.TextBox textBoxProfesorAsignado;
        private System.Windows.Forms.Button buttonBuscar;
        private System.Windows.Forms.DataGridViewTextBoxColumn busqueda;
        private System.Windows.Forms.DataGridViewTextBoxColumn rpe_profesor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTitulo;

    }
}
