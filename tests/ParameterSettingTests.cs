/*
 * Opens the parameter dialog on the sample model and edits its Surface grid cell by cell. Each
 * edit reaches the bound parameter beans at once. An initial value below its minimum is reported
 * while editing and refused again when OK is pressed. Text that is not a number is reported, and
 * the bean keeps its last value. OK closes the dialog only after the rows are in order again.
 */
using System.Windows.Forms;
using IFASCalibrator.Properties;
using Xunit;

namespace IFASCalibrator.Tests
{
    public class ParameterSettingTests
    {
        [Fact]
        public void OpensTheModelParametersAndAcceptsOnlyOrderedRows()
        {
            Ui.Messages.Clear();
            IfasHandler handler = new IfasHandler(Ui.CopySampleProject());
            handler.CreateIfasModelInstance("Sample");
            ParameterSettingForm psf = Ui.Do(() => { ParameterSettingForm f = new ParameterSettingForm(handler); f.Show(); return f; });

            DataGridView surface = Ui.Find<DataGridView>(psf, "gridParamSurface");
            // The three grids hold 14, 8 and 20 rows, the same counts MP.txt gives its Surface,
            // second and River Course layers.
            Assert.Equal(14, surface.Rows.Count);
            Assert.Equal(8, Ui.Find<DataGridView>(psf, "gridParamAquifer").Rows.Count);
            Assert.Equal(20, Ui.Find<DataGridView>(psf, "gridParamRiver").Rows.Count);
            // SKF of cell 1: enabled with its default range, the initial value from MP.txt.
            Assert.Equal("SKF", surface.Rows[0].Cells[1].Value);
            Assert.Equal((object)true, surface.Rows[0].Cells[2].Value);
            // Columns 4, 5 and 6 hold min, max and initial value. They are read through ToString
            // and decimal.Parse so the check does not depend on the cell's value type.
            Assert.Equal(0.001m, decimal.Parse(surface.Rows[0].Cells[4].Value.ToString()));
            Assert.Equal(0.1m, decimal.Parse(surface.Rows[0].Cells[5].Value.ToString()));
            Assert.Equal(0.01m, decimal.Parse(surface.Rows[0].Cells[6].Value.ToString()));
            Assert.Empty(Ui.Messages);

            // Unticking SKF of cell 2 leaves it out.
            Ui.Do(() => surface.Rows[7].Cells[2].Value = false);
            // Surface holds seven rows a cell, so row 7 is SKF of cell 2.
            Assert.Equal("SKF", psf.Parameters.Parameters["Surface"][7].Name);
            Assert.False(psf.Parameters.Parameters["Surface"][7].Enable);

            // Min above the initial value: the row check and the OK check both refuse it.
            Ui.Do(() => surface.Rows[0].Cells[4].Value = "0.05");
            Assert.Contains(Ui.Messages, m => m.Contains("\"init\" must be greater than \"min\""));
            // The bean takes the new min even though the row check rejects it.
            Assert.Equal(0.05m, psf.Parameters.Parameters["Surface"][0].MinValue);
            Ui.Do(() => Ui.Find<Button>(psf, "buttonOK").PerformClick());
            Assert.Contains(Resources.ParameterSetting_ValueError, Ui.Messages);
            // A refused OK leaves the dialog open.
            Assert.True(psf.Visible);
            Assert.IsNotType<DataGridViewCheckBoxCell>(surface.Rows[0].Cells[4]);

            // ParamImage shows the parameter picture.
            Forms.ParameterPic picture = Ui.Do(() => { Ui.Find<Button>(psf, "button1").PerformClick(); return Ui.OpenForm<Forms.ParameterPic>(); });
            Assert.NotNull(Ui.Find<PictureBox>(picture, "pictureBox1").Image);
            Ui.Do(() => picture.Close());

            // A value that is not a number: said, and the bean keeps its last number.
            Ui.Do(() => surface.Rows[0].Cells[4].Value = "abc");
            Assert.Contains(Ui.Messages, m => m.Contains("format"));
            // 0.05 from the earlier edit survives the bad text.
            Assert.Equal(0.05m, psf.Parameters.Parameters["Surface"][0].MinValue);
            Ui.Do(() => surface.Rows[0].Cells[4].Value = "0.005");
            Ui.Do(() => Ui.Find<Button>(psf, "buttonOK").PerformClick());
            // With min 0.005 below the initial 0.01, every row is ordered and OK closes the
            // dialog.
            Assert.Equal(DialogResult.OK, psf.DialogResult);
            Assert.Equal(0.005m, psf.Parameters.Parameters["Surface"][0].MinValue);
        }
    }
}
