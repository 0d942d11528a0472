namespace IFASCalibrator {
    partial class ParameterSettingForm {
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.comboSelectParam = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gridParamSurface = new System.Windows.Forms.DataGridView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gridParamAquifer = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridParamRiver = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridParamSurface)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParamAquifer)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParamRiver)).BeginInit();
            this.SuspendLayout();
            // 
            // comboSelectParam
            // 
            this.comboSelectParam.FormattingEnabled = true;
            this.comboSelectParam.Location = new System.Drawing.Point(381, 48);
            this.comboSelectParam.Name = "comboSelectParam";
            this.comboSelectParam.Size = new System.Drawing.Size(148, 20);
            this.comboSelectParam.TabIndex = 0;
            this.comboSelectParam.SelectedIndexChanged += new System.EventHandler(this.comboSelectParam_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(413, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 12);
            this.label1.TabIndex = 999;
            this.label1.Text = "Parameter :";
            // 
            // gridParamSurface
            // 
            this.gridParamSurface.AllowUserToAddRows = false;
            this.gridParamSurface.AllowUserToDeleteRows = false;
            this.gridParamSurface.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridParamSurface.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridParamSurface.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridParamSurface.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParamSurface.Location = new System.Drawing.Point(0, 0);
            this.gridParamSurface.Name = "gridParamSurface";
            this.gridParamSurface.RowTemplate.Height = 21;
            this.gridParamSurface.Size = new System.Drawing.Size(561, 352);
            this.gridParamSurface.TabIndex = 2;
            this.gridParamSurface.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridParamSurface_CellValueChanged);
            this.gridParamSurface.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridParam_CurrentCellDirtyStateChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(496, 406);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(415, 406);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(14, 410);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(213, 16);
            this.checkBox1.TabIndex = 1000;
            this.checkBox1.Text = "Enable formula option for SKF value ";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(569, 378);
            this.tabControl1.TabIndex = 1001;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridParamSurface);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(561, 352);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Surface";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridParamAquifer);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(561, 352);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Aquifer";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridParamAquifer
            // 
            this.gridParamAquifer.AllowUserToAddRows = false;
            this.gridParamAquifer.AllowUserToDeleteRows = false;
            this.gridParamAquifer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridParamAquifer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridParamAquifer.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridParamAquifer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParamAquifer.Location = new System.Drawing.Point(0, 0);
            this.gridParamAquifer.Name = "gridParamAquifer";
            this.gridParamAquifer.RowTemplate.Height = 21;
            this.gridParamAquifer.Size = new System.Drawing.Size(561, 352);
            this.gridParamAquifer.TabIndex = 1002;
            this.gridParamAquifer.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridParamAquifer_CellValueChanged);
            this.gridParamAquifer.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridParamAquifer_CurrentCellDirtyStateChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridParamRiver);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(561, 352);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "River Course";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridParamRiver
            // 
            this.gridParamRiver.AllowUserToAddRows = false;
            this.gridParamRiver.AllowUserToDeleteRows = false;
            this.gridParamRiver.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridParamRiver.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridParamRiver.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridParamRiver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParamRiver.Location = new System.Drawing.Point(0, 0);
            this.gridParamRiver.Name = "gridParamRiver";
            this.gridParamRiver.RowTemplate.Height = 21;
            this.gridParamRiver.Size = new System.Drawing.Size(561, 352);
            this.gridParamRiver.TabIndex = 1002;
            this.gridParamRiver.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridParamRiver_CellValueChanged);
            this.gridParamRiver.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridParamRiver_CurrentCellDirtyStateChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(478, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 25);
            this.button1.TabIndex = 1002;
            this.button1.Text = "ParamImage";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ParameterSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 438);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboSelectParam);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSettingForm";
            this.Text = "Parameter Setting";
            this.Load += new System.EventHandler(this.ParameterSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridParamSurface)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridParamAquifer)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridParamRiver)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboSelectParam;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridParamSurface;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView gridParamAquifer;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView gridParamRiver;
        private System.Windows.Forms.Button button1;

    }
}
