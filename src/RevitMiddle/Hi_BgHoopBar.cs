/*
 * Parses stirrup text into a spec, spacing and leg count for the dense zone and for the middle
 * zone. Any omitted middle-zone value is copied from the dense zone, and an omitted leg count
 * becomes 2. Both specs are checked through Hi_BgBarSpec.Parse. Results stay in static fields
 * until the next LoadHoopBar.
 */
using System.Text.RegularExpressions;

namespace RevitMiddle
{
    /// <summary>
    /// 箍筋解析: "A8@100/200(4)" 加密区/非加密区间距与肢数; 非加密区可另写规格 "A10@100/A8@200(4/2)".
    /// 只写一个间距时两区相同; 不写肢数时为双肢箍. 面积为一个截面上各肢之和. 只保存最后一次解析的结果.
    /// </summary>
    public static class Hi_BgHoopBar
    {
        /// <summary>
        /// The groups are: 1 dense spec, 2 dense spacing, 3 optional middle spec, 4 middle spacing,
        /// 5 dense legs and 6 middle legs, as in "A10@100/A8@200(4/2)".
        /// </summary>
        private static readonly Regex m_Hoop = new Regex(
            @"^([A-Za-z]\d+)@(\d+)(?:/(?:([A-Za-z]\d+)@)?(\d+))?(?:\((\d+)(?:/(\d+))?\))?$");

        private static int m_nExceed;
        private static string m_strSpecDense = "", m_strSpecMid = "";
        private static int m_nIntervalDense, m_nIntervalMid, m_nLegDense, m_nLegMid, m_nGradeDense, m_nGradeMid;
        private static double m_dDiaDense, m_dDiaMid;

        public static void LoadHoopBar(string strBar)
        {
            Match m = m_Hoop.Match((strBar ?? "").Trim());
            m_strSpecDense = m.Success ? m.Groups[1].Value : "";
            // Unmatched groups fall back to the dense values. "A8@100/200(4)" gives A8 in both
            // zones, spacings of 100 and 200, and 4 legs in both zones.
            m_strSpecMid = m.Groups[3].Success ? m.Groups[3].Value : m_strSpecDense;
            m_nIntervalDense = m.Success ? int.Parse(m.Groups[2].Value) : 0;
            m_nIntervalMid = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : m_nIntervalDense;
            // A failed match leaves 0 legs rather than 2. Every other field is then empty or zero,
            // so the exceed flag is 1.
            m_nLegDense = m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : (m.Success ? 2 : 0);
            m_nLegMid = m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : m_nLegDense;
            bool bDense = Hi_BgBarSpec.Parse(m_strSpecDense, out m_nGradeDense, out m_dDiaDense);
            bool bMid = Hi_BgBarSpec.Parse(m_strSpecMid, out m_nGradeMid, out m_dDiaMid);
            // The flag checks only the two specs and the two spacings. A leg count of "(0)" still
            // passes.
            m_nExceed = bDense && bMid && m_nIntervalDense > 0 && m_nIntervalMid > 0 ? 0 : 1;
        }

        public static int IsExceed() { return m_nExceed; }
        public static string SpecDense() { return m_strSpecDense; }
        public static string SpecMid() { return m_strSpecMid; }
        public static int IntervalDense() { return m_nIntervalDense; }
        public static int IntervalMid() { return m_nIntervalMid; }
        public static int LegNumDense() { return m_nLegDense; }
        public static int LegNumMid() { return m_nLegMid; }
        public static int GradeDense() { return m_nGradeDense; }
        public static int GradeMid() { return m_nGradeMid; }
        public static double DiaDense() { return m_dDiaDense; }
        public static double DiaMid() { return m_dDiaMid; }
        /// <summary>
        /// Legs times the area of one bar: A8 with 4 legs gives 4 × 50.27 ≈ 201.1 mm².
        /// </summary>
        public static double AreaDense() { return m_nLegDense * Hi_BgBarSpec.BarArea(m_dDiaDense); }
        public static double AreaMid() { return m_nLegMid * Hi_BgBarSpec.BarArea(m_dDiaMid); }
    }
}
