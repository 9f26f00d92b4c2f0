/*
 * Reads a hoop bar string through Hi_BgHoopBar and keeps its values in two parallel sets, dense
 * and mid. Each set holds a nested bar spec, interval, leg count, diameter, grade text and area.
 * The constructor loads the string first, then reads each value. The dense and mid specification
 * strings it gets back are each parsed again into a Hi_DtlBarSpec.
 */
using Hi_BgRebarInfo = RevitMiddle.Hi_BgHoopBar;

namespace RevitData
{
    public class Hi_DtlHoopBar
    {
        private Hi_DtlHoopBar() { }
        public Hi_DtlHoopBar(string strBar)
        {
            Hi_BgRebarInfo.LoadHoopBar(strBar);
            
            //外部数据赋值
            IsExceed = Hi_BgRebarInfo.IsExceed();

            // Hi_DtlBarSpec parses through Hi_BgBarSpec rather than Hi_BgHoopBar. All the
            // remaining hoop values below are read from Hi_BgHoopBar.
            string strBarSpecDense = Hi_BgRebarInfo.SpecDense();
            SpecDense = new Hi_DtlBarSpec(strBarSpecDense);

            string strBarSpecMid = Hi_BgRebarInfo.SpecMid();
            SpecMid = new Hi_DtlBarSpec(strBarSpecMid);
            
            IntervalDense = Hi_BgRebarInfo.IntervalDense();
            IntervalMid = Hi_BgRebarInfo.IntervalMid();
            LegNumDense = Hi_BgRebarInfo.LegNumDense();
            LegNumMid = Hi_BgRebarInfo.LegNumMid();
            DiaDense = Hi_BgRebarInfo.DiaDense();
            DiaMid = Hi_BgRebarInfo.DiaMid();

            // Both grades are stored as text from GetRebarGradeText, matching how Hi_DtlBarSpec
            // stores its grade.
            int nGradeDense = Hi_BgRebarInfo.GradeDense();
            GradeDense = RevitTool.Hi_TString.GetRebarGradeText(nGradeDense);

            int nGradeMid = Hi_BgRebarInfo.GradeMid();
            GradeMid = RevitTool.Hi_TString.GetRebarGradeText(nGradeMid);
 
            AreaDense = Hi_BgRebarInfo.AreaDense();
            AreaMid = Hi_BgRebarInfo.AreaMid();
        }

        public int IsExceed { get; set; }
        public Hi_DtlBarSpec SpecDense { get; set; }
        public Hi_DtlBarSpec SpecMid { get; set; }
        public int IntervalDense { get; set; }
        public int IntervalMid { get; set; }
        public int LegNumDense { get; set; }
        public int LegNumMid { get; set; }
        public double DiaDense { get; set; }
        public double DiaMid { get; set; }
        public string GradeDense { get; set; }
        public string GradeMid { get; set; }
        public double AreaDense { get; set; }
        public double AreaMid { get; set; }
    }
}
