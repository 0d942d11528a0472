using System.Windows.Forms;

namespace IFASCalibrator.Forms
{
    /// <summary>
    /// Shows the picture that explains the model parameters.
    /// </summary>
    public partial class ParameterPic : Form
    {
        public ParameterPic()
        {
            InitializeComponent();
        }
    }
}
