namespace IFASCalibrator {
    partial class MainForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxModel = new System.Windows.Forms.GroupBox();
            this.labelProjectFolder = new System.Windows.Forms.Label();
            this.textBoxProjectFolder = new System.Windows.Forms.TextBox();
            this.buttonProjectFolder = new System.Windows.Forms.Button();
            this.labelModel = new System.Windows.Forms.Label();
            this.comboModel = new System.Windows.Forms.ComboBox();
            this.buttonParameterSetting = new System.Windows.Forms.Button();
            this.groupBoxTargets = new System.Windows.Forms.GroupBox();
            this.gridTargets = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDischargeFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEnable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.labelEnd = new System.Windows.Forms.Label();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.labelEvaluation = new System.Windows.Forms.Label();
            this.comboEvaluation = new System.Windows.Forms.ComboBox();
            this.labelSolver = new System.Windows.Forms.Label();
            this.comboSolver = new System.Windows.Forms.ComboBox();
            this.labelMethod = new System.Windows.Forms.Label();
            this.comboMethod = new System.Windows.Forms.ComboBox();
            this.labelAttempts = new System.Windows.Forms.Label();
            this.numericAttempts = new System.Windows.Forms.NumericUpDown();
            this.labelPopulation = new System.Windows.Forms.Label();
            this.numericPopulation = new System.Windows.Forms.NumericUpDown();
            this.labelGeneration = new System.Windows.Forms.Label();
            this.numericGeneration = new System.Windows.Forms.NumericUpDown();
            this.labelResultFolder = new System.Windows.Forms.Label();
            this.textBoxResultFolder = new System.Windows.Forms.TextBox();
            this.buttonResultFolder = new System.Windows.Forms.Button();
            this.buttonRun = new System.Windows.Forms.Button();
            this.buttonResultView = new System.Windows.Forms.Button();
            this.buttonDataAnalysis = new System.Windows.Forms.Button();
            this.groupBoxModel.SuspendLayout();
            this.groupBoxTargets.SuspendLayout();
            this.groupBoxCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTargets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAttempts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPopulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGeneration)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxModel
            // 
            this.groupBoxModel.Controls.Add(this.buttonParameterSetting);
            this.groupBoxModel.Controls.Add(this.comboModel);
            this.groupBoxModel.Controls.Add(this.labelModel);
            this.groupBoxModel.Controls.Add(this.buttonProjectFolder);
            this.groupBoxModel.Controls.Add(this.textBoxProjectFolder);
            this.groupBoxModel.Controls.Add(this.labelProjectFolder);
            this.groupBoxModel.Location = new System.Drawing.Point(12, 12);
            this.groupBoxModel.Name = "groupBoxModel";
            this.groupBoxModel.Size = new System.Drawing.Size(610, 80);
            this.groupBoxModel.TabIndex = 1;
            this.groupBoxModel.Text = "IFAS Model";
            this.groupBoxModel.TabStop = false;
            // 
            // labelProjectFolder
            // 
            this.labelProjectFolder.AutoSize = true;
            this.labelProjectFolder.Location = new System.Drawing.Point(10, 24);
            this.labelProjectFolder.Name = "labelProjectFolder";
            this.labelProjectFolder.Size = new System.Drawing.Size(90, 12);
            this.labelProjectFolder.TabIndex = 2;
            this.labelProjectFolder.Text = "Project folder :";
            // 
            // textBoxProjectFolder
            // 
            this.textBoxProjectFolder.Location = new System.Drawing.Point(110, 21);
            this.textBoxProjectFolder.Name = "textBoxProjectFolder";
            this.textBoxProjectFolder.Size = new System.Drawing.Size(450, 19);
            this.textBoxProjectFolder.TabIndex = 3;
            this.textBoxProjectFolder.ReadOnly = true;
            // 
            // buttonProjectFolder
            // 
            this.buttonProjectFolder.Location = new System.Drawing.Point(566, 19);
            this.buttonProjectFolder.Name = "buttonProjectFolder";
            this.buttonProjectFolder.Size = new System.Drawing.Size(34, 23);
            this.buttonProjectFolder.TabIndex = 4;
            this.buttonProjectFolder.Text = "...";
            this.buttonProjectFolder.UseVisualStyleBackColor = true;
            this.buttonProjectFolder.Click += new System.EventHandler(this.buttonProjectFolder_Click);
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(10, 51);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(90, 12);
            this.labelModel.TabIndex = 5;
            this.labelModel.Text = "Model :";
            // 
            // comboModel
            // 
            this.comboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModel.FormattingEnabled = true;
            this.comboModel.Location = new System.Drawing.Point(110, 48);
            this.comboModel.Name = "comboModel";
            this.comboModel.Size = new System.Drawing.Size(200, 20);
            this.comboModel.TabIndex = 6;
            this.comboModel.SelectedIndexChanged += new System.EventHandler(this.comboModel_SelectedIndexChanged);
            // 
            // buttonParameterSetting
            // 
            this.buttonParameterSetting.Location = new System.Drawing.Point(330, 46);
            this.buttonParameterSetting.Name = "buttonParameterSetting";
            this.buttonParameterSetting.Size = new System.Drawing.Size(130, 23);
            this.buttonParameterSetting.TabIndex = 7;
            this.buttonParameterSetting.Text = "Parameter Setting";
            this.buttonParameterSetting.UseVisualStyleBackColor = true;
            this.buttonParameterSetting.Click += new System.EventHandler(this.buttonParameterSetting_Click);
            // 
            // groupBoxTargets
            // 
            this.groupBoxTargets.Controls.Add(this.gridTargets);
            this.groupBoxTargets.Location = new System.Drawing.Point(12, 98);
            this.groupBoxTargets.Name = "groupBoxTargets";
            this.groupBoxTargets.Size = new System.Drawing.Size(610, 150);
            this.groupBoxTargets.TabIndex = 8;
            this.groupBoxTargets.Text = "Target Points";
            this.groupBoxTargets.TabStop = false;
            // 
            // gridTargets
            // 
            this.gridTargets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTargets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnCol,
            this.columnRow,
            this.columnDischargeFile,
            this.columnWeight,
            this.columnEnable});
            this.gridTargets.Location = new System.Drawing.Point(10, 18);
            this.gridTargets.Name = "gridTargets";
            this.gridTargets.Size = new System.Drawing.Size(590, 122);
            this.gridTargets.TabIndex = 9;
            this.gridTargets.RowTemplate.Height = 21;
            // 
            // columnName
            // 
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Width = 80;
            // 
            // columnCol
            // 
            this.columnCol.HeaderText = "Col";
            this.columnCol.Name = "columnCol";
            this.columnCol.Width = 45;
            // 
            // columnRow
            // 
            this.columnRow.HeaderText = "Row";
            this.columnRow.Name = "columnRow";
            this.columnRow.Width = 45;
            // 
            // columnDischargeFile
            // 
            this.columnDischargeFile.HeaderText = "Observed discharge file";
            this.columnDischargeFile.Name = "columnDischargeFile";
            this.columnDischargeFile.Width = 270;
            // 
            // columnWeight
            // 
            this.columnWeight.HeaderText = "Weight";
            this.columnWeight.Name = "columnWeight";
            this.columnWeight.Width = 55;
            // 
            // columnEnable
            // 
            this.columnEnable.HeaderText = "Enable";
            this.columnEnable.Name = "columnEnable";
            this.columnEnable.Width = 50;
            // 
            // groupBoxCalibration
            // 
            this.groupBoxCalibration.Controls.Add(this.numericGeneration);
            this.groupBoxCalibration.Controls.Add(this.labelGeneration);
            this.groupBoxCalibration.Controls.Add(this.numericPopulation);
            this.groupBoxCalibration.Controls.Add(this.labelPopulation);
            this.groupBoxCalibration.Controls.Add(this.numericAttempts);
            this.groupBoxCalibration.Controls.Add(this.labelAttempts);
            this.groupBoxCalibration.Controls.Add(this.comboMethod);
            this.groupBoxCalibration.Controls.Add(this.labelMethod);
            this.groupBoxCalibration.Controls.Add(this.comboSolver);
            this.groupBoxCalibration.Controls.Add(this.labelSolver);
            this.groupBoxCalibration.Controls.Add(this.comboEvaluation);
            this.groupBoxCalibration.Controls.Add(this.labelEvaluation);
            this.groupBoxCalibration.Controls.Add(this.dateTimeEnd);
            this.groupBoxCalibration.Controls.Add(this.labelEnd);
            this.groupBoxCalibration.Controls.Add(this.dateTimeStart);
            this.groupBoxCalibration.Controls.Add(this.labelStart);
            this.groupBoxCalibration.Location = new System.Drawing.Point(12, 254);
            this.groupBoxCalibration.Name = "groupBoxCalibration";
            this.groupBoxCalibration.Size = new System.Drawing.Size(610, 110);
            this.groupBoxCalibration.TabIndex = 10;
            this.groupBoxCalibration.Text = "Calibration";
            this.groupBoxCalibration.TabStop = false;
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(10, 24);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(90, 12);
            this.labelStart.TabIndex = 11;
            this.labelStart.Text = "Start :";
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStart.Location = new System.Drawing.Point(110, 20);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(140, 19);
            this.dateTimeStart.TabIndex = 12;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(10, 51);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(90, 12);
            this.labelEnd.TabIndex = 13;
            this.labelEnd.Text = "End :";
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(110, 47);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(140, 19);
            this.dateTimeEnd.TabIndex = 14;
            // 
            // labelEvaluation
            // 
            this.labelEvaluation.AutoSize = true;
            this.labelEvaluation.Location = new System.Drawing.Point(10, 78);
            this.labelEvaluation.Name = "labelEvaluation";
            this.labelEvaluation.Size = new System.Drawing.Size(90, 12);
            this.labelEvaluation.TabIndex = 15;
            this.labelEvaluation.Text = "Evaluation :";
            // 
            // comboEvaluation
            // 
            this.comboEvaluation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEvaluation.FormattingEnabled = true;
            this.comboEvaluation.Location = new System.Drawing.Point(110, 74);
            this.comboEvaluation.Name = "comboEvaluation";
            this.comboEvaluation.Size = new System.Drawing.Size(180, 20);
            this.comboEvaluation.TabIndex = 16;
            // 
            // labelSolver
            // 
            this.labelSolver.AutoSize = true;
            this.labelSolver.Location = new System.Drawing.Point(300, 24);
            this.labelSolver.Name = "labelSolver";
            this.labelSolver.Size = new System.Drawing.Size(90, 12);
            this.labelSolver.TabIndex = 17;
            this.labelSolver.Text = "Solver :";
            // 
            // comboSolver
            // 
            this.comboSolver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSolver.FormattingEnabled = true;
            this.comboSolver.Items.AddRange(new object[] {
            "GA"});
            this.comboSolver.Location = new System.Drawing.Point(380, 20);
            this.comboSolver.Name = "comboSolver";
            this.comboSolver.Size = new System.Drawing.Size(80, 20);
            this.comboSolver.TabIndex = 18;
            // 
            // labelMethod
            // 
            this.labelMethod.AutoSize = true;
            this.labelMethod.Location = new System.Drawing.Point(300, 51);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Size = new System.Drawing.Size(90, 12);
            this.labelMethod.TabIndex = 19;
            this.labelMethod.Text = "Method :";
            // 
            // comboMethod
            // 
            this.comboMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMethod.FormattingEnabled = true;
            this.comboMethod.Items.AddRange(new object[] {
            "BLX",
            "Uniform"});
            this.comboMethod.Location = new System.Drawing.Point(380, 47);
            this.comboMethod.Name = "comboMethod";
            this.comboMethod.Size = new System.Drawing.Size(80, 20);
            this.comboMethod.TabIndex = 20;
            // 
            // labelAttempts
            // 
            this.labelAttempts.AutoSize = true;
            this.labelAttempts.Location = new System.Drawing.Point(470, 24);
            this.labelAttempts.Name = "labelAttempts";
            this.labelAttempts.Size = new System.Drawing.Size(90, 12);
            this.labelAttempts.TabIndex = 21;
            this.labelAttempts.Text = "Attempts :";
            // 
            // numericAttempts
            // 
            this.numericAttempts.Location = new System.Drawing.Point(550, 21);
            this.numericAttempts.Name = "numericAttempts";
            this.numericAttempts.Size = new System.Drawing.Size(50, 19);
            this.numericAttempts.TabIndex = 22;
            this.numericAttempts.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericAttempts.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericAttempts.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelPopulation
            // 
            this.labelPopulation.AutoSize = true;
            this.labelPopulation.Location = new System.Drawing.Point(470, 51);
            this.labelPopulation.Name = "labelPopulation";
            this.labelPopulation.Size = new System.Drawing.Size(90, 12);
            this.labelPopulation.TabIndex = 23;
            this.labelPopulation.Text = "Population :";
            // 
            // numericPopulation
            // 
            this.numericPopulation.Location = new System.Drawing.Point(550, 48);
            this.numericPopulation.Name = "numericPopulation";
            this.numericPopulation.Size = new System.Drawing.Size(50, 19);
            this.numericPopulation.TabIndex = 24;
            this.numericPopulation.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericPopulation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPopulation.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelGeneration
            // 
            this.labelGeneration.AutoSize = true;
            this.labelGeneration.Location = new System.Drawing.Point(470, 78);
            this.labelGeneration.Name = "labelGeneration";
            this.labelGeneration.Size = new System.Drawing.Size(90, 12);
            this.labelGeneration.TabIndex = 25;
            this.labelGeneration.Text = "Generations :";
            // 
            // numericGeneration
            // 
            this.numericGeneration.Location = new System.Drawing.Point(550, 75);
            this.numericGeneration.Name = "numericGeneration";
            this.numericGeneration.Size = new System.Drawing.Size(50, 19);
            this.numericGeneration.TabIndex = 26;
            this.numericGeneration.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericGeneration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericGeneration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelResultFolder
            // 
            this.labelResultFolder.AutoSize = true;
            this.labelResultFolder.Location = new System.Drawing.Point(22, 375);
            this.labelResultFolder.Name = "labelResultFolder";
            this.labelResultFolder.Size = new System.Drawing.Size(90, 12);
            this.labelResultFolder.TabIndex = 27;
            this.labelResultFolder.Text = "Result folder :";
            // 
            // textBoxResultFolder
            // 
            this.textBoxResultFolder.Location = new System.Drawing.Point(122, 372);
            this.textBoxResultFolder.Name = "textBoxResultFolder";
            this.textBoxResultFolder.Size = new System.Drawing.Size(450, 19);
            this.textBoxResultFolder.TabIndex = 28;
            // 
            // buttonResultFolder
            // 
            this.buttonResultFolder.Location = new System.Drawing.Point(578, 370);
            this.buttonResultFolder.Name = "buttonResultFolder";
            this.buttonResultFolder.Size = new System.Drawing.Size(34, 23);
            this.buttonResultFolder.TabIndex = 29;
            this.buttonResultFolder.Text = "...";
            this.buttonResultFolder.UseVisualStyleBackColor = true;
            this.buttonResultFolder.Click += new System.EventHandler(this.buttonResultFolder_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Location = new System.Drawing.Point(22, 405);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(100, 23);
            this.buttonRun.TabIndex = 30;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // buttonResultView
            // 
            this.buttonResultView.Location = new System.Drawing.Point(402, 405);
            this.buttonResultView.Name = "buttonResultView";
            this.buttonResultView.Size = new System.Drawing.Size(100, 23);
            this.buttonResultView.TabIndex = 31;
            this.buttonResultView.Text = "Result View";
            this.buttonResultView.UseVisualStyleBackColor = true;
            this.buttonResultView.Click += new System.EventHandler(this.buttonResultView_Click);
            // 
            // buttonDataAnalysis
            // 
            this.buttonDataAnalysis.Location = new System.Drawing.Point(512, 405);
            this.buttonDataAnalysis.Name = "buttonDataAnalysis";
            this.buttonDataAnalysis.Size = new System.Drawing.Size(100, 23);
            this.buttonDataAnalysis.TabIndex = 32;
            this.buttonDataAnalysis.Text = "Data Analysis";
            this.buttonDataAnalysis.UseVisualStyleBackColor = true;
            this.buttonDataAnalysis.Click += new System.EventHandler(this.buttonDataAnalysis_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 441);
            this.Controls.Add(this.buttonDataAnalysis);
            this.Controls.Add(this.buttonResultView);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.buttonResultFolder);
            this.Controls.Add(this.textBoxResultFolder);
            this.Controls.Add(this.labelResultFolder);
            this.Controls.Add(this.groupBoxCalibration);
            this.Controls.Add(this.groupBoxTargets);
            this.Controls.Add(this.groupBoxModel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "IFAS Calibrator";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBoxModel.ResumeLayout(false);
            this.groupBoxModel.PerformLayout();
            this.groupBoxTargets.ResumeLayout(false);
            this.groupBoxTargets.PerformLayout();
            this.groupBoxCalibration.ResumeLayout(false);
            this.groupBoxCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTargets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAttempts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPopulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGeneration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxModel;
        private System.Windows.Forms.Label labelProjectFolder;
        private System.Windows.Forms.TextBox textBoxProjectFolder;
        private System.Windows.Forms.Button buttonProjectFolder;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.ComboBox comboModel;
        private System.Windows.Forms.Button buttonParameterSetting;
        private System.Windows.Forms.GroupBox groupBoxTargets;
        private System.Windows.Forms.DataGridView gridTargets;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDischargeFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnWeight;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnEnable;
        private System.Windows.Forms.GroupBox groupBoxCalibration;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.Label labelEvaluation;
        private System.Windows.Forms.ComboBox comboEvaluation;
        private System.Windows.Forms.Label labelSolver;
        private System.Windows.Forms.ComboBox comboSolver;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.ComboBox comboMethod;
        private System.Windows.Forms.Label labelAttempts;
        private System.Windows.Forms.NumericUpDown numericAttempts;
        private System.Windows.Forms.Label labelPopulation;
        private System.Windows.Forms.NumericUpDown numericPopulation;
        private System.Windows.Forms.Label labelGeneration;
        private System.Windows.Forms.NumericUpDown numericGeneration;
        private System.Windows.Forms.Label labelResultFolder;
        private System.Windows.Forms.TextBox textBoxResultFolder;
        private System.Windows.Forms.Button buttonResultFolder;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonResultView;
        private System.Windows.Forms.Button buttonDataAnalysis;
    }
}
