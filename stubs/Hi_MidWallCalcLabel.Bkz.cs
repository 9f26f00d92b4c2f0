// STAND-IN for the host program's wall calc labels (Hi_MidWallCalcLabel), frame-column-in-wall (BKZ) part: a
// select call picks the member, GetCalcInfo* picks one {text, exceed} of its record.
using System.Collections.Generic;

namespace RevitMiddle
{
    public static partial class Hi_MidWallCalcLabel
    {
        private static Dictionary<int, Hi_DtlCalcText> m_Calc = new Dictionary<int, Hi_DtlCalcText>();
        private static Hi_DtlCalcText m_Text = new Hi_DtlCalcText();

        public static void LoadBKZ(int flr, int spanIdx, int cntColID)
        {
            m_Calc = Hi_DtlSection.Get().BkzAt(flr).FindSpan(cntColID, spanIdx).CalcEM;
        }

        public static void GetCalcInfoBKZ(int kind) { SelectCalc(kind); }

        /// <summary>the current member's calc label of this kind, an empty one when it has none</summary>
        private static void SelectCalc(int kind) { m_Text = m_Calc.GetValueOrDefault(kind) ?? new Hi_DtlCalcText(); }

        public static string ReturnTextValue() { return m_Text.Text; }
        public static int ReturnIsExceed() { return m_Text.Exceed; }
    }
}
