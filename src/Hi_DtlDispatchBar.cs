/*
 * Follows the same pattern as Hi_DtlBarSpec for dispatch bar strings.
 * Hi_BgDispatchBar.LoadDispatchBar takes the string first, then the values, including the
 * interval, are copied into properties.
 */
using Hi_BgRebarInfo = RevitMiddle.Hi_BgDispatchBar;

namespace RevitData
{
    public class Hi_DtlDispatchBar
    {
        /// <summary>
        /// The private parameterless constructor stops outside code from creating an instance
        /// without a bar string.
        /// </summary>
        private Hi_DtlDispatchBar() { }
        public Hi_DtlDispatchBar(string strBar)
        {
            Hi_BgRebarInfo.LoadDispatchBar(strBar);

            IsExceed = Hi_BgRebarInfo.IsExceed();
            Interval = Hi_BgRebarInfo.Interval();
            Dia = Hi_BgRebarInfo.Dia();
            Area = Hi_BgRebarInfo.Area();
            int nGrade = Hi_BgRebarInfo.Grade();
            Grade = RevitTool.Hi_TString.GetRebarGradeText(nGrade);
            Weight = Hi_BgRebarInfo.Weight();
        }

        public int IsExceed { get; set; }
        public int Interval { get; set; }
        public double Dia { get; set; }
        public double Area { get; set; }
        public string Grade { get; set; }
        public double Weight { get; set; }
    }
}
