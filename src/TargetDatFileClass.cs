/*
 * Writes a fixed-width target list: a first line with the enabled-target count padded to 5
 * characters, then one line per enabled target with its column and row in 5 characters each.
 */
using System.Linq;
using System.Text;
using System.IO;

namespace IFASCalibrator
{
    public class TargetDatFileClass
    {

        public static void CreateTargetDatFile(ColleoParamClass cpc, string path)
        {
            StringBuilder sb = new StringBuilder();

            string enableTarget = cpc.enableTagets.ToString();
            sb.AppendLine(enableTarget.PadLeft(5, ' '));
            // Numbers count only enabled targets, so skipped ones leave no gap. Enabled, disabled,
            // enabled gives 1 and 2.
            int num = 1;
            foreach (ColleoParamClass.TargetPointClass tpc in cpc.TargetPointList)
            {
                if (tpc.enable)
                {
                    string col = tpc.Col.ToString();
                    string row = tpc.Row.ToString();
                    sb.Append(col.PadLeft(5, ' '));
                    sb.Append(row.PadLeft(5, ' '));
                    sb.Append(num.ToString().PadLeft(10, ' '));
                    sb.AppendLine();
                    num++;
                }
            }

            File.WriteAllText(path, sb.ToString());
        }
    }
}
