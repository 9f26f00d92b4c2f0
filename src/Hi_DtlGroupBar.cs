/*
 * Wraps one bar-group string. The constructor loads the string into the static Hi_BgBarGroup and
 * copies its results into plain properties, so the reads rely on the shared state that
 * LoadBarGroup has just set.
 */
using RevitTool;
using RevitMiddle;

namespace RevitData
{
    public class Hi_DtlGroupBar
    {
        /// <summary>
        /// This constructor is private, so instances exist only through the string constructor.
        /// </summary>
        private Hi_DtlGroupBar()
        { }
        public Hi_DtlGroupBar(string strBar)
        {
            Hi_BgBarGroup.LoadBarGroup(strBar);
            IsExceed = Hi_BgBarGroup.IsExceed();
            Dia = Hi_BgBarGroup.Dia();
            Area = Hi_BgBarGroup.Area();
            int grade = Hi_BgBarGroup.Grade();
            Grade = Hi_TString.GetRebarGradeText(grade);
            Weight = Hi_BgBarGroup.Weight();
            Num = Hi_BgBarGroup.Num();
        }
        public int IsExceed { get; set; }
        public double Dia { get; set; }
        public double Area { get; set; }
        public string Grade { get; set; }
        public double Weight { get; set; }
        public int Num { get; set; }
    }
}
