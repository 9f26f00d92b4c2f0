/*
 * Turns integer codes into display text, through fixed tables or a prefix. When a code falls
 * outside its table, the number itself is returned as text.
 */
namespace RevitTool
{
    /// <summary>
    /// 编码转文字: 钢筋级别, 钢号, 抗震等级
    /// </summary>
    public static class Hi_TString
    {
        private static readonly string[] m_RebarGrade = { "", "HPB300", "HRB335", "HRB400", "HRB500" };
        private static readonly string[] m_SeismicGrade = { "特一级", "一级", "二级", "三级", "四级", "非抗震" };

        /// <summary>钢筋级别</summary>
        public static string GetRebarGradeText(int n)
        {
            // Code 0 is excluded, so 0 prints as "0", while 3 gives HRB400.
            return n >= 1 && n < m_RebarGrade.Length ? m_RebarGrade[n] : n.ToString();
        }

        /// <summary>获取钢筋级别</summary>
        public static string BEGUJIN(int n)
        {
            return GetRebarGradeText(n);
        }

        /// <summary>钢号, 如 345 为 Q345</summary>
        public static string SteelGradeName(int n)
        {
            // Zero or a negative number gives an empty string.
            return n > 0 ? "Q" + n : "";
        }

        /// <summary>抗震等级</summary>
        public static string KJKZDJ(int n)
        {
            // Unlike the rebar table, index 0 is valid here. A value of 6 or -1 prints as the
            // number.
            return n >= 0 && n < m_SeismicGrade.Length ? m_SeismicGrade[n] : n.ToString();
        }
    }
}
