/*
 * Shows the calibration parameters held in an IfasParameterClass built from the model's
 * MPtxtFilePath, in three editable grids for the groups "Surface", "Aquifer" and "River Course",
 * and checks edits against limits kept in the Calibration settings. Loading fills the combo box
 * with the group keys and selects the first, and that selection change rebuilds all three grids
 * through getDataTable and chageGridStyle. Each committed cell edit goes through cellValueChanged,
 * which writes the whole row back into the matching ParameterBean and colours cells that break a
 * rule. Checkbox clicks are committed at once by the dirty-state handlers, so this happens on the
 * click itself. OK runs checkInputParameters over the grids and closes with DialogResult.OK only
 * if they pass; Parameters is the shared state that the edits change in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using IFASCalibrator.Properties;
using NLog;

namespace IFASCalibrator
{
    public partial class ParameterSettingForm : Form
    {

        /// <summary>
        /// Shared by every instance; each handler's catch shows the message first and then logs the
        /// exception at Fatal level.
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Its only use in this form is to reach the model's file path in the constructor.
        /// </summary>
        private IfasHandler ifasHandler;
        /// <summary>
        /// Columns are addressed by position everywhere: 0 No., 1 Name, 2 Enable, 3 Log Scale, 4
        /// Min, 5 Max, 6 Initial Value; cellValueChanged, checkInputParameters and chageGridStyle
        /// all index cells by these numbers, so reordering this array breaks them.
        /// </summary>
        private string[] dataTableHeader = { "No.", "Name", "Enable", "Log Scale", "Min", "Max", "Initial Value" };
        /// <summary>
        /// Parameter lists keyed by group name; each list's order matches its grid's rows, and
        /// cellValueChanged writes edits straight into these beans.
        /// </summary>
        public IfasParameterClass Parameters;

        public ParameterSettingForm(IfasHandler ifasHandler) {
            InitializeComponent();

            this.ifasHandler = ifasHandler;
            // Built before the form loads, so setComboBox and the grids work from the groups as
            // they stand at construction.
            Parameters = new IfasParameterClass(this.ifasHandler.HasIfasModel.MPtxtFilePath);
        }

        private void ParameterSettingForm_Load(object sender, EventArgs e) {
            try {
                // Any exception, such as a group key missing from Parameters, is shown and logged
                // instead of stopping the form from opening.
                setComboBox();
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm Form_Load");
            }
        }

        private void setComboBox() {
            // Adds every group key in the dictionary's enumeration order.
            comboSelectParam.Items.AddRange(Parameters.Parameters.Keys.ToArray());
            // Setting index 0 raises SelectedIndexChanged, which builds the grids; with no keys
            // this line throws and the Load handler reports it.
            comboSelectParam.SelectedIndex = 0;
        }

        private void CreateDataTable()
        {
            // Each tab is selected before its grid is bound and styled, and the first tab is
            // selected again at the end so the dialog opens on Surface. The three grids are always
            // filled from the three fixed keys, whichever item the combo box shows.
            tabControl1.SelectedIndex = 0;
            this.gridParamSurface.DataSource = getDataTable("Surface");
            chageGridStyle(this.gridParamSurface);

            tabControl1.SelectedIndex = 1;
            this.gridParamAquifer.DataSource = getDataTable("Aquifer");
            chageGridStyle(this.gridParamAquifer);

            tabControl1.SelectedIndex = 2;
            this.gridParamRiver.DataSource = getDataTable("River Course");
            chageGridStyle(this.gridParamRiver);

            tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a detached table for one group with one row per bean in list order, so row index
        /// i matches data[i] in cellValueChanged.
        /// </summary>
        private DataTable getDataTable(String key) {
            List<IfasParameterBaseClass.ParameterBean> data = Parameters.Parameters[key];
            DataTable dt = new DataTable();

            DataColumn[] dcs = new DataColumn[dataTableHeader.Length];
            for (int index = 0; index < dataTableHeader.Length; index++) {
                dcs[index] = new DataColumn(dataTableHeader[index]);
            }
            // Only Enable is typed bool; the other columns keep DataColumn's default string type,
            // so numbers and the Log Scale flag are stored as text and read back later with Parse.
            dcs[2].DataType = typeof(bool);
            dt.Columns.AddRange(dcs);

            foreach (IfasParameterBaseClass.ParameterBean bean in data) {
                DataRow row = dt.NewRow();
                row[0] = bean.Number;
                row[1] = bean.Name;
                row[2] = bean.Enable;
                row[3] = bean.LogScale;
                row[4] = bean.MinValue;
                row[5] = bean.MaxValue;
                row[6] = bean.InitValue;
                dt.Rows.Add(row);
            }
            return dt;
        }

        private void comboSelectParam_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // SelectedIndex is -1 when the selection is cleared; no rebuild happens then.
                if (comboSelectParam.SelectedIndex >= 0) {
                    CreateDataTable();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm comboSelectParam_SelectedIndexChanged");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            // Edits already written into the beans by cellValueChanged remain there; closing does
            // not restore them.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            try {
                // The && short-circuits: once a grid fails, the later grids are neither checked
                // nor marked.
                if (checkInputParameters(gridParamSurface) &&
                    checkInputParameters(gridParamAquifer) &&
                    checkInputParameters(gridParamRiver)) {
                    DialogResult = DialogResult.OK;
                    Close();
                } else {
                    MessageBox.Show(Properties.Resources.ParameterSetting_ValueError);
                }
            }
            catch (Exception ex) {
                // Parse failures in checkInputParameters, such as a non-numeric Min, Max or
                // Initial Value, arrive here as exceptions, so the dialog stays open.
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm OK button");
            }

        }
        #region GridView Event

        private void gridParam_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try {
                DataGridView dgv = (DataGridView)sender;
                // A checkbox edit stays uncommitted until the cell loses focus; ending the edit
                // while the Enable column is current raises CellValueChanged on the click itself,
                // so row locking follows at once. With no selected cell, SelectedCells[0] throws
                // and the catch reports it.
                if (dgv.SelectedCells[0].ColumnIndex == 2) {
                    dgv.EndEdit();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm StateChanged");
            }
        }

        private void gridParamSurface_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Brings this grid's tab to the front, so any message about its cells comes up with
            // that grid on screen.
            this.tabControl1.SelectedIndex = 0;
            cellValueChanged(e, "Surface", this.gridParamSurface);
        }

        private void gridParamAquifer_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            this.tabControl1.SelectedIndex = 1;
            cellValueChanged(e, "Aquifer", this.gridParamAquifer);
        }

        private void gridParamRiver_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            this.tabControl1.SelectedIndex = 2;
            cellValueChanged(e, "River Course", this.gridParamRiver);
        }
        private void cellValueChanged(DataGridViewCellEventArgs e, String key, DataGridView dgv) {
            // e.RowIndex indexes both the table and the bean list, relying on getDataTable
            // building rows in list order.
            List<IfasParameterBaseClass.ParameterBean> data = Parameters.Parameters[key];

            DataTable tmpDataTable = (DataTable)dgv.DataSource;

            // Every cell of the row is parsed again, not only the edited one. A non-numeric Min,
            // Max or Initial Value is reported and the row is left unchecked; the bean keeps the
            // fields set before the failing line, and OK refuses the grid until it is a number.
            try {
                data[e.RowIndex].Enable = Boolean.Parse(tmpDataTable.Rows[e.RowIndex][2].ToString());
                // Log Scale is taken from the grid only where the setting name+"_Log_Scale" allows
                // it; otherwise the bean is forced to false.
                if ((Boolean)Calibration.Default[data[e.RowIndex].Name + "_Log_Scale"])
                    data[e.RowIndex].LogScale = Boolean.Parse(tmpDataTable.Rows[e.RowIndex][3].ToString());
                else
                    data[e.RowIndex].LogScale = false;
                data[e.RowIndex].MinValue = decimal.Parse(tmpDataTable.Rows[e.RowIndex][4].ToString());
                data[e.RowIndex].MaxValue = decimal.Parse(tmpDataTable.Rows[e.RowIndex][5].ToString());
                data[e.RowIndex].InitValue = decimal.Parse(tmpDataTable.Rows[e.RowIndex][6].ToString());
            }
            catch (FormatException ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm cellValueChanged");
                return;
            }

            // The enabled branch unlocks the four value columns and resets them to white first, so
            // marks from an earlier edit are cleared before the checks below recolour failing
            // cells.
            if (data[e.RowIndex].Enable){
                dgv[3, e.RowIndex].ReadOnly = false;
                dgv[4, e.RowIndex].ReadOnly = false;
                dgv[5, e.RowIndex].ReadOnly = false;
                dgv[6, e.RowIndex].ReadOnly = false;

                dgv[3, e.RowIndex].Style.BackColor = Color.White;
                dgv[4, e.RowIndex].Style.BackColor = Color.White;
                dgv[5, e.RowIndex].Style.BackColor = Color.White;
                dgv[6, e.RowIndex].Style.BackColor = Color.White;

                // Every failed rule appends one line; all messages are shown together at the end.
                string err = "";

                // The bean has already been updated above, so these range checks only mark cells
                // and warn; a value equal to the limit passes. Example: with name+"_MIN" = 0 and
                // Min = -1, the Min cell turns salmon and the message names the limit 0.
                if (data[e.RowIndex].MinValue < (decimal)Calibration.Default[data[e.RowIndex].Name + "_MIN"]){
                    err = err + data[e.RowIndex].Name + "\"min\" must be greater than " + Calibration.Default[data[e.RowIndex].Name + "_MIN"] + "\n";
                    dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                }
                
                if (data[e.RowIndex].MaxValue < (decimal)Calibration.Default[data[e.RowIndex].Name + "_MIN"]){
                    err = err + data[e.RowIndex].Name + "\"max\" must be greater than " + Calibration.Default[data[e.RowIndex].Name + "_MIN"] + "\n";
                    dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                }
                    
                if (data[e.RowIndex].InitValue < (decimal)Calibration.Default[data[e.RowIndex].Name + "_MIN"]){
                    err = err + data[e.RowIndex].Name + "\"init\" must be greater than " + Calibration.Default[data[e.RowIndex].Name + "_MIN"] + "\n";
                    dgv[6, e.RowIndex].Style.BackColor = Color.Salmon;
                }

                // Upper limits apply only where the name+"_Enable_MAXCHK" setting is true.
                if ((Boolean)Calibration.Default[data[e.RowIndex].Name + "_Enable_MAXCHK"]){
                    if (data[e.RowIndex].MinValue > (decimal)Calibration.Default[data[e.RowIndex].Name + "_MAX"]){
                        err = err + data[e.RowIndex].Name + "\"min\" must be less than " + Calibration.Default[data[e.RowIndex].Name + "_MAX"] + "\n";
                        dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                        
                    if (data[e.RowIndex].MaxValue > (decimal)Calibration.Default[data[e.RowIndex].Name + "_MAX"]){
                        err = err + data[e.RowIndex].Name + "\"max\" must be less than " + Calibration.Default[data[e.RowIndex].Name + "_MAX"] + "\n";
                        dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                        
                    if (data[e.RowIndex].InitValue > (decimal)Calibration.Default[data[e.RowIndex].Name + "_MAX"]){
                        err = err + data[e.RowIndex].Name + "\"init\" must be less than " + Calibration.Default[data[e.RowIndex].Name + "_MAX"] + "\n";
                        dgv[6, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                }

                // With name+"_Non_ZERO" true, any of the three values being exactly 0 is reported.
                if ((Boolean)Calibration.Default[data[e.RowIndex].Name + "_Non_ZERO"]){
                    if(data[e.RowIndex].MinValue == 0){
                        err = err + data[e.RowIndex].Name + "\"min\" must be not ZERO " + "\n";
                        dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                        
                    if(data[e.RowIndex].MaxValue == 0){
                        err = err + data[e.RowIndex].Name + "\"max\" must be not ZERO " + "\n";
                        dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                        
                    if(data[e.RowIndex].InitValue == 0){
                        err = err + data[e.RowIndex].Name + "\"init\" must be not ZERO " + "\n";
                        dgv[6, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                }


                // Ordering rules inside the row: Min ≤ Initial and Min ≤ Max and Initial ≤ Max;
                // e.g. Min 2, Initial 1, Max 3 marks Min and Initial.
                if (data[e.RowIndex].MinValue > data[e.RowIndex].InitValue){
                    err = err + data[e.RowIndex].Name + "\"init\" must be greater than \"min\" " + "\n";
                    dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                    dgv[6, e.RowIndex].Style.BackColor = Color.Salmon;
                }

                if (data[e.RowIndex].MinValue > data[e.RowIndex].MaxValue){
                    err = err + data[e.RowIndex].Name + "\"max\" must be greater than \"min\" " + "\n";
                    dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                    dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                }

                if (data[e.RowIndex].InitValue > data[e.RowIndex].MaxValue){
                    err = err + data[e.RowIndex].Name + "\"max\" must be greater than \"init\" " + "\n";
                    dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                    dgv[6, e.RowIndex].Style.BackColor = Color.Salmon;
                }

                // HFMXD is compared with the rows one and two below it, and HFMND and HFOD check
                // back from one and two rows down, so these three rows must stay in that layout or
                // the neighbour indexes reach other rows or fall outside the list. For each
                // neighbour the bound is its Max when it is enabled and its Initial Value when it
                // is not.
                if (data[e.RowIndex].Name == "HFMXD"){

                    if (data[e.RowIndex + 1].Enable){
                        // Clears an earlier mark on the neighbour's Max before testing again; e.g.
                        // HFMXD Min 5 against an enabled neighbour with Max 6 marks both cells,
                        // since 5 < 6.
                        dgv[5, e.RowIndex + 1].Style.BackColor = Color.White;
                        if (data[e.RowIndex].MinValue < data[e.RowIndex + 1].MaxValue){
                            err = err + data[e.RowIndex].Name + " must be greater than" + data[e.RowIndex + 1].Name + "\n";
                            dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                            dgv[5, e.RowIndex + 1].Style.BackColor = Color.Salmon;
                        }
                    }else{
                        if (data[e.RowIndex].MinValue < data[e.RowIndex + 1].InitValue){
                            err = err + data[e.RowIndex].Name + " must be greater than" + data[e.RowIndex + 1].Name + "\n";
                            dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                        }
                    }

                    if (data[e.RowIndex + 2].Enable){
                        dgv[5, e.RowIndex + 2].Style.BackColor = Color.White;
                        if (data[e.RowIndex].MinValue < data[e.RowIndex + 2].MaxValue){
                            err = err + data[e.RowIndex].Name + " must be greater than" + data[e.RowIndex + 2].Name + "\n";
                            dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                            dgv[5, e.RowIndex + 2].Style.BackColor = Color.Salmon;
                        }
                    }else{
                        if (data[e.RowIndex].MinValue < data[e.RowIndex + 2].InitValue){
                            err = err + data[e.RowIndex].Name + " must be greater than" + data[e.RowIndex + 2].Name + "\n";
                            dgv[4, e.RowIndex].Style.BackColor = Color.Salmon;
                        }
                    }
                }

                // Mirror of the HFMXD rule: HFMND's Max must not exceed the Min of the row above
                // when that row is enabled, otherwise that row's Initial Value.
                if (data[e.RowIndex].Name == "HFMND"){
                    if (data[e.RowIndex - 1].Enable){
                        dgv[4, e.RowIndex - 1].Style.BackColor = Color.White;
                        if (data[e.RowIndex].MaxValue > data[e.RowIndex - 1].MinValue){
                            err = err + data[e.RowIndex].Name + " must be less than" + data[e.RowIndex - 1].Name + "\n";
                            dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                            dgv[4, e.RowIndex - 1].Style.BackColor = Color.Salmon;
                        }
                    }else{
                        if (data[e.RowIndex].MaxValue > data[e.RowIndex - 1].InitValue)
                        {
                            err = err + data[e.RowIndex].Name + " must be less than" + data[e.RowIndex - 1].Name + "\n";
                            dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                        }
                    }
                }
                // Same rule for HFOD against the row two above.
                if (data[e.RowIndex].Name == "HFOD"){
                    if (data[e.RowIndex - 2].Enable){
                        dgv[4, e.RowIndex - 2].Style.BackColor = Color.White;
                        if (data[e.RowIndex].MaxValue > data[e.RowIndex - 2].MinValue){
                            err = err + data[e.RowIndex].Name + " must be less than" + data[e.RowIndex - 2].Name + "\n";
                            dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                            dgv[4, e.RowIndex - 2].Style.BackColor = Color.Salmon;
                        }
                    }else{
                        if (data[e.RowIndex].MaxValue > data[e.RowIndex - 2].InitValue){
                            err = err + data[e.RowIndex].Name + " must be less than" + data[e.RowIndex - 2].Name + "\n";
                            dgv[5, e.RowIndex].Style.BackColor = Color.Salmon;
                        }
                    }
                }

                // The method ends here either way; coloured cells stay until a later edit or check
                // resets them.
                if (err != ""){
                    MessageBox.Show(err);
                    return;
                }
            }else{
                // Disabled rows lock and grey all four value columns; their values are still
                // written to the bean but no rule is applied to them.
                dgv[3, e.RowIndex].ReadOnly = true;
                dgv[4, e.RowIndex].ReadOnly = true;
                dgv[5, e.RowIndex].ReadOnly = true;
                dgv[6, e.RowIndex].ReadOnly = true;

                dgv[3, e.RowIndex].Style.BackColor = Color.DarkGray;
                dgv[4, e.RowIndex].Style.BackColor = Color.DarkGray;
                dgv[5, e.RowIndex].Style.BackColor = Color.DarkGray;
                dgv[6, e.RowIndex].Style.BackColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Rechecks every row straight from the grid cells rather than the beans, and marks each
        /// failing row instead of stopping at the first.
        /// </summary>
        private Boolean checkInputParameters(DataGridView dgv) {
            bool check = true;

            // Restyling first repaints every row's background, which clears salmon marks left by
            // an earlier press of OK.
            chageGridStyle(dgv);
            for (int i = 0; i < dgv.Rows.Count; i++) {
                bool Enable = Boolean.Parse(dgv.Rows[i].Cells[2].Value.ToString());
                bool IsLogScale = false;
                // An empty Log Scale cell, as left for parameters without that option, counts as
                // false.
                if (!dgv.Rows[i].Cells[3].Value.ToString().Equals(""))
                    IsLogScale = Boolean.Parse(dgv.Rows[i].Cells[3].Value.ToString());
                decimal MinValue = decimal.Parse(dgv.Rows[i].Cells[4].Value.ToString());
                decimal MaxValue = decimal.Parse(dgv.Rows[i].Cells[5].Value.ToString());
                decimal InitValue = decimal.Parse(dgv.Rows[i].Cells[6].Value.ToString());
                bool rowCheck = true;

                // Disabled rows always pass; e.g. Min 1, Initial 0.5, Max 2 fails because Initial
                // is below Min.
                if (Enable && !(MinValue <= InitValue && InitValue <= MaxValue && MinValue <= MaxValue)) {
                    rowCheck = false;
                }

                // A log-scaled range needs a positive Min, so Min 0 fails even when the ordering
                // holds.
                if (Enable && IsLogScale && MinValue <= 0) {
                    rowCheck = false;
                }

                if (!rowCheck) {
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.Salmon;
                }
                // Once false, check stays false for all remaining rows.
                check = rowCheck ? check : rowCheck;
            }
            return check;
        }

        /// <summary>
        /// Makes the Enable cell, and the Log Scale cell where that option exists, checkbox cells
        /// that keep the current value, then colours rows by the parity of "No.". A cell that is a
        /// checkbox cell already is kept, so running this again leaves the row's cells in place.
        /// </summary>
        private void chageGridStyle(DataGridView dgv) {
            for (int i = 0; i < dgv.Rows.Count; i++) {
                // The value is read before the cell is swapped, because a new cell object starts
                // without it.
                bool Enable = Convert.ToBoolean(dgv.Rows[i].Cells[2].Value);
                
                if (!(dgv.Rows[i].Cells[2] is DataGridViewCheckBoxCell))
                    dgv.Rows[i].Cells[2] = new DataGridViewCheckBoxCell();
                dgv.Rows[i].Cells[2].ValueType = typeof(bool);
                dgv.Rows[i].Cells[2].Value = Enable;

                if ((Boolean)Calibration.Default[(string)dgv.Rows[i].Cells[1].Value + "_Log_Scale"]) {
                    bool IsLogScale = Convert.ToBoolean(dgv.Rows[i].Cells[3].Value);
                    if (!(dgv.Rows[i].Cells[3] is DataGridViewCheckBoxCell))
                        dgv.Rows[i].Cells[3] = new DataGridViewCheckBoxCell();
                    dgv.Rows[i].Cells[3].ValueType = typeof(bool);
                    dgv.Rows[i].Cells[3].Value = IsLogScale;
                } else {
                    // Parameters without the Log Scale option show an empty cell instead of a
                    // checkbox.
                    dgv.Rows[i].Cells[3].Value = null;
                }

                // No. must parse as an integer; even numbers get Lavender and odd numbers White,
                // e.g. No. 4 is Lavender and No. 5 White.
                if (int.Parse(dgv.Rows[i].Cells[0].Value.ToString()) % 2 == 0)
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.Lavender;
                else
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.White;
            }

            // Fixed widths for the No., Enable and Log Scale columns.
            dgv.Columns[0].Width = 35;
            dgv.Columns[2].Width = 50;
            dgv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // どセンター揃え
            dgv.Columns[3].Width = 50;
            dgv.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // どセンター揃え
            

            dgv.Refresh();
        }


        #endregion

        #region gridParamAquifer
        /// <summary>
        /// Same commit-on-click behaviour as gridParam_CurrentCellDirtyStateChanged, for the
        /// Aquifer grid.
        /// </summary>
        private void gridParamAquifer_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            try {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.SelectedCells[0].ColumnIndex == 2) {
                    dgv.EndEdit();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm StateChanged");
            }
        }
        #endregion

        #region gridParamRiver
        /// <summary>
        /// Same commit-on-click behaviour as gridParam_CurrentCellDirtyStateChanged, for the River
        /// Course grid.
        /// </summary>
        private void gridParamRiver_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            try {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.SelectedCells[0].ColumnIndex == 2) {
                    dgv.EndEdit();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ParameterSettingForm StateChanged");
            }
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // Each click opens a new, modeless ParameterPic window.
            Forms.ParameterPic rs = new Forms.ParameterPic();
            rs.Show();
        }
    }
}
