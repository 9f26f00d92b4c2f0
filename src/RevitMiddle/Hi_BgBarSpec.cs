using System;
using System.Text.RegularExpressions;

namespace RevitMiddle
{
    /// <summary>
    /// 钢筋规格解析: 级别字母 + 直径, 如 "C25". 级别编码 A=1 HPB300, B=2 HRB335, C=3 HRB400, D=4 HRB500
    /// (Hi_TString.GetRebarGradeText). 只保存最后一次解析的结果.
    /// </summary>
    public static class Hi_BgBarSpec
    {
        private static readonly Regex m_Spec = new Regex(@"^([A-D])(\d+)$");

        private static int m_nExceed;
        private static int m_nGrade;
        private static double m_dDia;

        public static void LoadBarSpec(string strBar)
        {
            m_nExceed = Parse(strBar, out m_nGrade, out m_dDia) ? 0 : 1;
        }

        /// <summary>1 when the text is not a bar spec</summary>
        public static int IsExceed() { return m_nExceed; }
        public static double Dia() { return m_dDia; }
        /// <summary>截面面积 mm²</summary>
        public static double Area() { return BarArea(m_dDia); }
        public static int Grade() { return m_nGrade; }
        /// <summary>每米重量 kg/m</summary>
        public static double Weight() { return BarWeight(m_dDia); }

        /// <summary>grade code and diameter of a spec such as "C25"; false (and zeros) when it is none</summary>
        internal static bool Parse(string strBar, out int nGrade, out double dDia)
        {
            Match m = m_Spec.Match((strBar ?? "").Trim().ToUpperInvariant());
            nGrade = m.Success ? m.Groups[1].Value[0] - 'A' + 1 : 0;
            dDia = m.Success ? double.Parse(m.Groups[2].Value) : 0;
            return m.Success && dDia > 0;
        }

        internal static double BarArea(double dDia)
        {
            return Math.PI * dDia * dDia / 4;
        }

        internal static double BarWeight(double dDia)
        {
            return 0.00617 * dDia * dDia;
        }
    }
}
