// STAND-IN for the host program's detailing audits (Hi_AudiBeam, Hi_AudiColumn) and the findings routine the wall
// audit shares: a check makes the member record's "audit" findings stored under the check's name current.
// No verdict is computed here.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RevitMiddle
{
    /// <summary>the selected member's findings and the findings of the last check, one set per audit class T</summary>
    public class Hi_DtlFindings<T>
    {
        private static Dictionary<string, List<Hi_DtlFinding>> m_Audit = new Dictionary<string, List<Hi_DtlFinding>>();
        private static List<Hi_DtlFinding> m_Rst = new List<Hi_DtlFinding>();

        protected static void Load(Dictionary<string, List<Hi_DtlFinding>> audit)
        {
            m_Audit = audit;
            m_Rst = new List<Hi_DtlFinding>();
        }

        protected static void Run([CallerMemberName] string strCheck = "")
        {
            m_Rst = m_Audit.GetValueOrDefault(strCheck) ?? new List<Hi_DtlFinding>();
        }

        protected static string Detail(int i) { return m_Rst[i].Detail; }
        public static int ResultNum() { return m_Rst.Count; }
        public static string ReasonLevel(int i) { return m_Rst[i].Level; }
        public static string ReasonCode(int i) { return m_Rst[i].Code; }
    }

    public class Hi_AudiBeam : Hi_DtlFindings<Hi_AudiBeam>
    {
        public static void LoadBeamSpan(int flr, int spanIdx, int cntBeamID)
        {
            Load(Hi_DtlSection.Get().FindBeamSpan(flr, cntBeamID, spanIdx).Audit);
        }

        public static string ReasonDetail(int i) { return Detail(i); }

        public static void AudiBeamHoopDia() { Run(); }
        public static void AudiBeamHoopSpace() { Run(); }
        public static void AudiBeamHoopZhiSpace() { Run(); }
        public static void AudiBeamSupWidth() { Run(); }
        public static void AudiBeamSup2() { Run(); }
        public static void AudiBeamSup3() { Run(); }
        public static void AudiBeamSup4() { Run(); }
        public static void AudiBeamSup5() { Run(); }
        public static void AudiBeamSup6() { Run(); }
        public static void AudiBeamSup7() { Run(); }
        public static void AudiBeamSup8() { Run(); }
        public static void AudiBeamSupBtmDivTop() { Run(); }
        public static void AudiBeamTong() { Run(); }
        public static void AudiBeamTongDivSup() { Run(); }
        public static void AudiBeamJiaLi() { Run(); }
        public static void AudiBeamMB() { Run(); }
        public static void AudiBeamMB2() { Run(); }
        public static void AudiBeamMB3() { Run(); }
        public static void AudiBeamMB4() { Run(); }
        public static void AudiBeamYao() { Run(); }
        public static void AudiBeamYao2() { Run(); }
        public static void AudiBeamCrack() { Run(); }
        public static void AudiBeamCrack2() { Run(); }
        public static void AudiBeamCrack3() { Run(); }
        public static void AudiBeamCrack4() { Run(); }
        public static void AudiBeamSR() { Run(); }
        public static void AudiBeamSR2() { Run(); }
        public static void AudiBeamSR3() { Run(); }
        public static void AudiSupMaxRatio() { Run(); }
        public static void AudiSupMinRatio() { Run(); }
        public static void AudiBeamBtmMaxRatio() { Run(); }
        public static void AudiBeamBtmMinRatio() { Run(); }
        public static void AudiBeamMainRbSpace() { Run(); }
    }

    public class Hi_AudiColumn : Hi_DtlFindings<Hi_AudiColumn>
    {
        public static void LoadColSpan(int cntColID, int spanIdx)
        {
            Load(Hi_DtlSection.Get().Columns.FindSpan(cntColID, spanIdx).Audit);
        }

        public static string ReasonDetail(int i) { return Detail(i); }

        public static void AudiColMainRbDia() { Run(); }
        public static void AudiColMainRbSpace() { Run(); }
        public static void AudiColMainRbCount() { Run(); }
        public static void AudiColHoopDia() { Run(); }
        public static void AudiColHoopSpace() { Run(); }
        public static void AudiColHoopSpaceJM() { Run(); }
        public static void AudiColHoopZhis() { Run(); }
        public static void AudiColMainRbMinRatio() { Run(); }
        public static void AudiColMainRbMaxRatio() { Run(); }
        public static void AudiColMainRbSideMinRatio() { Run(); }
        public static void AudiColMainRbSideMaxRatio() { Run(); }
        /// <summary>the tag picks the side; its findings are stored under "AudiColBaseMainRbSide{tag}"</summary>
        public static void AudiColBaseMainRbSide(int tag) { Run("AudiColBaseMainRbSide" + tag); }
        public static void AudiHoopMinAsvRatioJM() { Run(); }
        public static void AudiCoreHoopMinAsvRatio() { Run(); }
        public static void AudiCorColHoopLength() { Run(); }
    }
}
