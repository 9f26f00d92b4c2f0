/*
 * Turns a bar specification string into a plain object. The constructor passes the string to
 * Hi_BgBarSpec.LoadBarSpec, then copies the exceed flag, diameter, area, weight and grade text
 * into settable properties.
 */
using Hi_BgRebarInfo = RevitMiddle.Hi_BgBarSpec;

namespace RevitData
{
    public class Hi_DtlBarSpec
    {
        private Hi_DtlBarSpec() { }
        public Hi_DtlBarSpec(string strBar)
        {
            Hi_BgRebarInfo.LoadBarSpec(strBar);

            IsExceed = Hi_BgRebarInfo.IsExceed();
            Dia = Hi_BgRebarInfo.Dia();
            Area = Hi_BgRebarInfo.Area();
            int nGrade = Hi_BgRebarInfo.Grade();
            // The grade arrives as an integer and is stored as the text GetRebarGradeText returns
            // for it.
            Grade = RevitTool.Hi_TString.GetRebarGradeText(nGrade);
            Weight = Hi_BgRebarInfo.Weight();
        }

        public int IsExceed { get; set; }
        public double Dia { get; set; }
        public double Area { get; set; }
        public string Grade { get; set; }
        public double Weight { get; set; }
    }
}
