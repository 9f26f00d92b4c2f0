using System.Text.RegularExpressions;

namespace RevitMiddle
{
    /// <summary>
    /// 钢筋组解析: 根数 + 规格, 如 "4C25"; 面积和重量为整组之和. 只保存最后一次解析的结果.
    /// </summary>
    public static class Hi_BgBarGroup
    {
        private static readonly Regex m_Group = new Regex(@"^\(?(\d+)([A-Za-z]\d+)\)?$");

        private static int m_nExceed;
        private static int m_nNum;
        private static int m_nGrade;
        private static double m_dDia;

        public static void LoadBarGroup(string strBar)
        {
            m_nExceed = Parse(strBar, out m_nNum, out m_nGrade, out m_dDia) ? 0 : 1;
        }

        public static int IsExceed() { return m_nExceed; }
        public static int Num() { return m_nNum; }
        public static double Dia() { return m_dDia; }
        public static double Area() { return m_nNum * Hi_BgBarSpec.BarArea(m_dDia); }
        public static int Grade() { return m_nGrade; }
        public static double Weight() { return m_nNum * Hi_BgBarSpec.BarWeight(m_dDia); }

        /// <summary>count, grade code and diameter of a group such as "4C25" or "(2C12)"; false (and zeros) when it is none</summary>
        internal static bool Parse(string strBar, out int nNum, out int nGrade, out double dDia)
        {
            Match m = m_Group.Match((strBar ?? "").Trim());
            nNum = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            if (Hi_BgBarSpec.Parse(m.Groups[2].Value, out nGrade, out dDia) && nNum > 0)
                return true;
            nNum = 0;
            return false;
        }
    }
}
