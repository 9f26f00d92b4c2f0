// STAND-IN for the host program's column and beam calc labels (Hi_MidColCalcLabel, Hi_MidBeCalcLabel): required
// against provided steel, read from the "calc" of the selected span record. Nothing is computed here.
using System.Collections.Generic;

namespace RevitMiddle
{
    public static class Hi_MidColCalcLabel
    {
        private static Hi_DtlColCalc m_Calc = new Hi_DtlColCalc();
        private static List<Hi_DtlCalcRst> m_Rst = new List<Hi_DtlCalcRst>();

        public static void LoadColSpan(int spanIdx, int cntColID)
        {
            m_Calc = Hi_DtlSection.Get().Columns.FindSpan(cntColID, spanIdx).Calc;
            m_Rst = new List<Hi_DtlCalcRst>();
        }

        public static double GetMainBarCalcArea(int kind) { return m_Calc.MainBarCalcArea.GetValueOrDefault(kind); }
        public static double GetHoopBarCalcArea(int kind) { return m_Calc.HoopBarCalcArea.GetValueOrDefault(kind); }

        public static void GetColSpanMainBarArea() { m_Rst = m_Calc.Area; }
        public static void GetColSpanMainBarRatio() { m_Rst = m_Calc.Ratio; }
        public static void GetColSpanHoopBarAsv() { m_Rst = m_Calc.Asv; }
        public static void GetColSpanHoopBarRsv() { m_Rst = m_Calc.Rsv; }
        public static int GetRstNum() { return m_Rst.Count; }
        public static string GetCalcString(int i) { return m_Rst[i].Calc; }
        public static string GetRealString(int i) { return m_Rst[i].Real; }
        public static int GetExcced(int i) { return m_Rst[i].Exceed; }
    }

    public static class Hi_MidBeCalcLabel
    {
        private static Hi_DtlBeamCalc m_Calc = new Hi_DtlBeamCalc();
        private static Hi_DtlCalcText m_Text = new Hi_DtlCalcText();

        public static void LoadBeamSpan(int flr, int spanIdx, int cntBeamID)
        {
            m_Calc = Hi_DtlSection.Get().FindBeamSpan(flr, cntBeamID, spanIdx).Calc;
        }

        public static double ReturnMbCalcArea(int nRL, int nFlag) { return nRL < m_Calc.MbArea.Count ? Value(m_Calc.MbArea[nRL], nFlag) : 0; }
        /// <summary>the hoop areas are part of the record</summary>
        public static void ReadHbCalcArea() { }
        public static double ReturnHbSDCalcArea(int nFlag) { return Value(m_Calc.HbSD, nFlag); }
        public static double ReturnHbMDCalcArea(int nFlag) { return Value(m_Calc.HbMD, nFlag); }

        /// <summary>0 when there is no text at that place; otherwise it becomes the current text</summary>
        public static int FormatMbCalcContents(int kind, int pos)
        {
            Hi_DtlCalcText[] texts = m_Calc.Mb.GetValueOrDefault(kind);
            return texts != null ? Pick(texts, pos) : 0;
        }

        public static int FormatRatioSrContent(int pos) { return Pick(m_Calc.RatioSr, pos); }
        public static int FormatCrackContents(int pos) { return Pick(m_Calc.Crack, pos); }

        public static int FormatHbCalcContents(int kind)
        {
            m_Text = m_Calc.Hb.GetValueOrDefault(kind) ?? new Hi_DtlCalcText();
            return 1;
        }

        public static string ReturnTextValue() { return m_Text.Text; }
        public static int ReturnColorExceed() { return m_Text.Exceed; }

        private static double Value(double[] ds, int i)
        {
            return i < ds.Length ? ds[i] : 0;
        }

        private static int Pick(Hi_DtlCalcText[] texts, int pos)
        {
            if (pos >= texts.Length || texts[pos] == null)
                return 0;
            m_Text = texts[pos];
            return 1;
        }
    }
}
