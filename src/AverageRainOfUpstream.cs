/*
 * Computes the mean rain over the grid cells that drain into one given cell. The constructor reads
 * a flow-direction grid and then a rain grid, each with a six-line header followed by rows of
 * values, and then calls CalAve. CalAve spreads outward from the start cell one ring at a time,
 * taking in each neighbour whose direction code marks it as flowing into the cell it was found
 * from. Both grids are indexed with the nX and header values left by the second read, so the two
 * files must have the same size. ARUS holds the result once the constructor returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace IFASCalibrator
{
    public class AverageRainOfUpstream
    {
        /// <summary>
        /// Grid width and height, overwritten by each call to ReadAscDorR.
        /// </summary>
        private int nX, nY;
        /// <summary>
        /// Direction codes in row-major order, appended by ReadAscDorR and never cleared.
        /// </summary>
        private List<int> DR_data = new List<int>();
        private List<double> Rain_data = new List<double>();
        public double ARUS;

        public int X, Y;
        public string Dpath, Rpath;

        private double XLLCorner;
        private double YLLCorner;
        private double CellSize;
        private float NodataValue;

        //ARUS返却値
        public AverageRainOfUpstream(int XIn, int YIn, string DpathIn, string RpathIn)
        {
            X = XIn;
            Y = YIn;
            Dpath = DpathIn;
            Rpath = RpathIn;

            //方向グリッドを読み込む
            ReadAscDorR(Dpath, 0);
            //降雨グリッドを読み込む
            ReadAscDorR(Rpath, 1);
            //平均累積降雨を求める
            CalAve();
        }
        public double CalAve()
        {
            List<int> Xold = new List<int>();
            List<int> Xnew = new List<int>();
            List<int> Yold = new List<int>();
            List<int> Ynew = new List<int>();

            #region 方向配列の定義
            // For neighbour j at offset (x[j], y[j]), d[j] is the code that neighbour must hold to
            // count as upstream: the cell above (y - 1, since rows grow downward) counts only if
            // its code is 3.
            int[] x = {  0 , +1 , +1 , +1 , 0 , -1 , -1 , -1 };
            int[] y = { -1 , -1 , 0 , +1 , +1 , +1 , 0 , -1 };
            int[] d = {  3 ,  7 ,  4 ,  6 ,  1 ,  5 ,  2 ,  8 };

            // Held as a double so that the division at the end is done in floating point.
            double FOUND_NUM = 0;
            int AVE_NUM = 0;

            ARUS = 0;//排水・水路合流河道の平均流量

            //探索開始のセルの登録
            Xnew.Add(X);
            Ynew.Add(Y);
            #endregion

            #region 領域拡大プログラムの開始
            // Each pass expands the cells found in the previous pass and stops once a pass finds
            // no new upstream cell.
            while (Xnew.Count > 0)
            {
                AVE_NUM = Xnew.Count;
                // The frontier is copied before Xnew is cleared, so this pass reads the old ring
                // while it fills the new one.
                Xold = new List<int>(Xnew);
                Yold = new List<int>(Ynew);
                Xnew.Clear();
                Ynew.Clear();

                int Xsub, Ysub;
                for (int i = 0; i < AVE_NUM; i++)//排水領域内(合流河道数)の探索ループを開始
                {
                    for (int j = 0; j < 8; j++)//8方向に探索セルを拡大するループを開始
                    {
                        Xsub = Xold[i] + x[j];
                        Ysub = Yold[i] + y[j];
                        //グリッドサイズ内部にいること
                        if (Xsub >= 0 && Xsub < nX && Ysub >= 0 && Ysub < nY)
                        {
                            // The grid is stored row by row from the top, so cell (Xsub, Ysub)
                            // sits at Xsub + nX * Ysub; for nX = 100, cell (3, 2) is index 203.
                            //もしセルDR1と同じ方向向に流れてきていたら
                            if (DR_data[Xsub + nX * Ysub] == d[j])
                            {
                                //見つけたセルを探索領域に加える
                                // The start cell's own rain is never added; only upstream cells
                                // count toward the sum and the divisor, and a no-data rain cell
                                // counts toward neither, though the search goes on through it.
                                if ((float)Rain_data[Xsub + nX * Ysub] != NodataValue)
                                {
                                    FOUND_NUM++;
                                    ARUS += Rain_data[Xsub + nX * Ysub];
                                }

                                Xnew.Add(Xsub);
                                Ynew.Add(Ysub);
                            }
                        }
                    }//8方向に探索セルを拡大するループ終了
                }//探索ループ終了
            }

            // A cell with no upstream neighbours (a ridge or a grid edge), or only no-data ones,
            // gives 0 rather than dividing by zero.
            if (FOUND_NUM > 0)
            {

                // Worked case: three upstream cells with rain 2, 4 and 6 give (2 + 4 + 6) / 3 = 4.
                ARUS = ARUS / FOUND_NUM;

                return ARUS;
            }
            else
            {
                ARUS = 0;
                return 0;
            }
            #endregion //領域拡大プログラム終了
        }
        /// <summary>
        /// Runs of spaces, tabs or '|' become one space before the split, so "ncols   100" gives
        /// ["ncols", "100"]; a null line (end of file) gives a single empty token.
        /// </summary>
        public string[] GetAscLine(string line)
        {
            string tokenName = @"[ |\t]+";
            char separator = ' ';
            string[] temp = { string.Empty };
            if (line != null)//データがある場合
            {
                line = Regex.Replace(line, tokenName, separator.ToString()).Trim();
                temp= line.Split(separator);
            }

            return temp;
        }
        /// <summary>
        /// DorR 0 fills DR_data and any other value fills Rain_data; the header fields are
        /// overwritten by whichever grid is read last.
        /// </summary>
        public void ReadAscDorR(string filePath,int DorR)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                // Each header value is the second token of its line, so a header line with fewer
                // than two tokens throws.
                nX = Convert.ToInt32( GetAscLine(sr.ReadLine())[1] );
                nY = Convert.ToInt32( GetAscLine(sr.ReadLine())[1] );
                this.XLLCorner = Convert.ToDouble( GetAscLine(sr.ReadLine())[1] );
                this.YLLCorner = Convert.ToDouble( GetAscLine(sr.ReadLine())[1] );
                this.CellSize = Convert.ToDouble( GetAscLine(sr.ReadLine())[1] );
                // Stored as a float because CalAve compares rain values after casting them to
                // float.
                this.NodataValue = Convert.ToSingle( GetAscLine(sr.ReadLine())[1] );

                //一行ずつ読み込む
                while (sr.Peek() >= 0)//最終行になるまでループ
                {
                    string[] temp = GetAscLine(sr.ReadLine());
                    // Exactly nX values are taken from each data line, so extra tokens are ignored
                    // and a short line throws.
                    for (int j = 0; j < this.nX; j++)
                    {
                        if (DorR == 0)
                        {
                            DR_data.Add(Convert.ToInt32(temp[j]));
                        }else
                        {
                            Rain_data.Add(Convert.ToDouble(temp[j]));
                        }
                    }
                }
            }
        }
    }
}
