/*
 * Reads a main bar string through Hi_BgMainBar and keeps its totals: bar count, count per row,
 * area, weight, largest diameter and grade text. It also keeps one Hi_DtlGroupBar per bar group.
 * The constructor loads the string, copies the totals, then builds the group objects in index
 * order, and BarGroupAt returns them by index.
 */
using System.Collections.Generic;
using Hi_BgRebarInfo = RevitMiddle.Hi_BgMainBar;

namespace RevitData
{
    public class Hi_DtlMainBar
    {
        List<Hi_DtlGroupBar> m_dtlGroupBar = new List<Hi_DtlGroupBar>();

        private Hi_DtlMainBar() { }
        public Hi_DtlMainBar(string strBar)
        {       
            Hi_BgRebarInfo.LoadMainBar(strBar);

            //外部数据赋值
            IsExceed = Hi_BgRebarInfo.IsExceed();
            IsEmpty = Hi_BgRebarInfo.IsEmpty();

            BarNum = Hi_BgRebarInfo.BarNum();
            OneRowNum = Hi_BgRebarInfo.OneRowNum();
            Area = Hi_BgRebarInfo.Area();
            Weight = Hi_BgRebarInfo.Weight();
            DiaMax = Hi_BgRebarInfo.DiaMax();
            int nGrade = Hi_BgRebarInfo.Grade();
            Grade = RevitTool.Hi_TString.GetRebarGradeText(nGrade);
            BarGroupCount = Hi_BgRebarInfo.BarGroupCount();
            // With a group count of zero or less the loop does not run, and the list stays empty.
            for (int i = 0; i < BarGroupCount; i++)
            {
                Hi_DtlGroupBar tmpGroupBar = new Hi_DtlGroupBar(Hi_BgRebarInfo.BarGroupAt(i));
                m_dtlGroupBar.Add(tmpGroupBar);
            }
        }

        public int IsExceed { get; set; }
        public int IsEmpty { get; set; }
        public int BarNum { get; set; }
        public int OneRowNum { get; set; }
        public double Area { get; set; }
        public double Weight { get; set; }
        public double DiaMax { get; set; }
        public string Grade { get; set; }


        public int BarGroupCount { get; set; }
        /// <summary>
        /// Indexes the list built in the constructor directly. Valid indexes run from 0 to one less
        /// than the number of groups built, and any other index throws ArgumentOutOfRangeException.
        /// </summary>
        public Hi_DtlGroupBar BarGroupAt(int nIdx)
        {
            return m_dtlGroupBar[nIdx];
        }
    }
}
