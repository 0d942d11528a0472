/*
 * Wraps a Windows Forms Chart that gets a legend docked at the top, aligned to the far side, with
 * a black border. The Y-axis helpers act on the first chart area only: SetAxisY does nothing when
 * no area exists, while the getters index area 0 directly and throw when there is none.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IFASCalibrator
{
    public class LinechartBaseClass
    {
        public Chart LineChart;

        private List<double> values = new List<double>();

        /// <summary>
        /// Only subclasses can set these.
        /// </summary>
        public double DefaultAxisYMax { get; protected set; }
        public double DefaultAxisYMin { get; protected set; }

        public LinechartBaseClass()
        {
            LineChart = new Chart();

            Legend legend = new Legend();
            legend.Docking = Docking.Top;
            legend.Alignment = StringAlignment.Far;
            legend.BorderColor = Color.Black;
            LineChart.Legends.Add(legend);

        }

        public void SetAxisY(double max, double min)
        {
            if (this.LineChart.ChartAreas.Count > 0)
            {
                this.LineChart.ChartAreas[0].AxisY.Maximum = max;
                this.LineChart.ChartAreas[0].AxisY.Minimum = min;
                this.LineChart.Refresh();
            }
        }
        public double GetAxisYMaximum()
        {
            return this.LineChart.ChartAreas[0].AxisY.Maximum;
        }

        public double GetAxisYMinimum()
        {
            return this.LineChart.ChartAreas[0].AxisY.Minimum;
        }
    }


}
