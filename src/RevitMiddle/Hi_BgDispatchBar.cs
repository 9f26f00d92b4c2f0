/*
 * Parses distribution-bar text into a spec and a spacing, reusing Hi_BgBarSpec.Parse for the grade
 * letter and diameter. The results stay in static fields, read back by the getters until the next
 * LoadDispatchBar.
 */
using System.Text.RegularExpressions;

namespace RevitMiddle
{
    /// <summary>
    /// 分布筋解析: 规格 + 间距, 如 "C8@200"; 面积 mm²/m 和重量 kg/m² 按每米宽计. 只保存最后一次解析的结果.
    /// </summary>
    public static class Hi_BgDispatchBar
    {
        private static readonly Regex m_Dispatch = new Regex(@"^([A-Za-z]\d+)@(\d+)$");

        private static int m_nExceed;
        private static int m_nInterval;
        private static int m_nGrade;
        private static double m_dDia;

        public static void LoadDispatchBar(string strBar)
        {
            // With no match, group 1 is empty, so the spec parse fails and the exceed flag becomes
            // 1 with a spacing of 0.
            Match m = m_Dispatch.Match((strBar ?? "").Trim());
            m_nInterval = m.Success ? int.Parse(m.Groups[2].Value) : 0;
            bool bSpec = Hi_BgBarSpec.Parse(m.Groups[1].Value, out m_nGrade, out m_dDia);
            m_nExceed = bSpec && m_nInterval > 0 ? 0 : 1;
        }

        public static int IsExceed() { return m_nExceed; }
        public static int Interval() { return m_nInterval; }
        public static double Dia() { return m_dDia; }
        public static int Grade() { return m_nGrade; }
        /// <summary>
        /// Multiplies by 1000 / spacing bars per metre: C8@200 gives 5 × 50.27 ≈ 251.3 mm²/m. A
        /// zero spacing yields 0.
        /// </summary>
        public static double Area() { return m_nInterval > 0 ? 1000.0 / m_nInterval * Hi_BgBarSpec.BarArea(m_dDia) : 0; }
        public static double Weight() { return m_nInterval > 0 ? 1000.0 / m_nInterval * Hi_BgBarSpec.BarWeight(m_dDia) : 0; }
    }
}
