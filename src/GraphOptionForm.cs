/*
 * Opens as a dialog filled with a Y axis max and min: OK parses both boxes into MaxValue and
 * MinValue, while Cancel closes and leaves the values given to the constructor.
 */
using System;
using System.Windows.Forms;
using NLog;

namespace IFASCalibrator
{
    /// <summary>
    /// Asks for the Y axis range of a result chart; OK keeps the values typed in.
    /// </summary>
    public partial class GraphOptionForm : Form
    {
        public static Logger logger = LogManager.GetCurrentClassLogger();

        public double MaxValue { get; private set; }
        public double MinValue { get; private set; }

        public GraphOptionForm(double max, double min)
        {
            InitializeComponent();

            // Seeding the properties here means a caller reading them after Cancel gets the
            // original range back.
            MaxValue = max;
            MinValue = min;
            textBoxMax.Text = max.ToString();
            textBoxMin.Text = min.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If either parse throws, the message is shown and logged and the dialog stays
                // open; MaxValue may already hold the new max while MinValue is unchanged.
                MaxValue = double.Parse(textBoxMax.Text);
                MinValue = double.Parse(textBoxMin.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "GraphOptionForm OK button");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
