/*
 * Parses longitudinal bar text. The first space-separated token holds groups joined by "+", each
 * read by Hi_BgBarGroup.Parse and added into the count, area, weight and largest diameter. An
 * optional second token splits the count into rows. Any failure calls Reset(1), so callers see
 * either full totals or zeros with the exceed flag set. Empty text sets IsEmpty to 1 and leaves
 * the exceed flag at 0.
 */
using System;
using System.Collections.Generic;

namespace RevitMiddle
{
    /// <summary>
    /// 纵筋解析: 以 "+" 相连的钢筋组, 可带排数 "6C25 4/2" (第一排 4 根). 只保存最后一次解析的结果.
    /// </summary>
    public static class Hi_BgMainBar
    {
        private static int m_nExceed;
        private static int m_nEmpty;
        private static int m_nBarNum;
        private static int m_nOneRowNum;
        private static int m_nGrade;
        private static double m_dArea;
        private static double m_dWeight;
        private static double m_dDiaMax;
        private static List<string> m_Groups = new List<string>();

        public static void LoadMainBar(string strBar)
        {
            // Clears the totals from the previous load first. m_nEmpty is set separately because
            // Reset does not touch it.
            Reset(0);
            string[] parts = (strBar ?? "").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            m_nEmpty = parts.Length == 0 ? 1 : 0;
            if (parts.Length == 0)
                return;

            foreach (string strGroup in parts[0].Split('+'))
            {
                int nNum, nGrade;
                double dDia;
                // One bad group discards the groups already added: "4C25+x" yields zero bars and
                // sets the exceed flag.
                if (!Hi_BgBarGroup.Parse(strGroup, out nNum, out nGrade, out dDia))
                {
                    Reset(1);
                    return;
                }
                m_Groups.Add(strGroup);
                m_nBarNum += nNum;
                m_dArea += nNum * Hi_BgBarSpec.BarArea(dDia);
                m_dWeight += nNum * Hi_BgBarSpec.BarWeight(dDia);
                m_dDiaMax = Math.Max(m_dDiaMax, dDia);
                // The grade comes from the first group only, so "4C25+2B20" gives 3.
                if (m_nGrade == 0)
                    m_nGrade = nGrade;
            }

            // 排数: 各排根数之和须等于总根数
            m_nOneRowNum = m_nBarNum;
            if (parts.Length > 1)
            {
                string[] rows = parts[1].Split('/');
                int nRow, nSum = 0;
                foreach (string strRow in rows)
                    nSum += int.TryParse(strRow, out nRow) && nRow > 0 ? nRow : m_nBarNum + 1;
                // A third token is also rejected, as in "6C25 4/2 x".
                if (parts.Length > 2 || nSum != m_nBarNum)
                {
                    Reset(1);
                    return;
                }
                // Only reached when every row parsed as positive, so rows[0] is a valid integer
                // here.
                m_nOneRowNum = int.Parse(rows[0]);
            }
        }

        /// <summary>no bars; nExceed 1 flags an unreadable text</summary>
        private static void Reset(int nExceed)
        {
            m_nExceed = nExceed;
            m_nBarNum = m_nOneRowNum = m_nGrade = 0;
            m_dArea = m_dWeight = m_dDiaMax = 0;
            m_Groups = new List<string>();
        }

        public static int IsExceed() { return m_nExceed; }
        public static int IsEmpty() { return m_nEmpty; }
        public static int BarNum() { return m_nBarNum; }
        /// <summary>第一排根数; 不分排时为总根数</summary>
        public static int OneRowNum() { return m_nOneRowNum; }
        public static double Area() { return m_dArea; }
        public static double Weight() { return m_dWeight; }
        public static double DiaMax() { return m_dDiaMax; }
        /// <summary>第一组的级别</summary>
        public static int Grade() { return m_nGrade; }
        public static int BarGroupCount() { return m_Groups.Count; }
        public static string BarGroupAt(int i) { return m_Groups[i]; }
    }
}
