// STAND-IN for the host program's beam-group and continuous-beam detailing (Hi_DtlRcCntBeam): the groups and
// continuous beams of the current beam floor ("detailing" section, Beams[flr]).
namespace RevitMiddle
{
    public static class Hi_DtlRcCntBeam
    {
        private static Hi_DtlBeamGroup m_Group = new Hi_DtlBeamGroup();
        private static Hi_DtlCntBeamRec m_CntBeam = new Hi_DtlCntBeamRec();

        private static Hi_DtlBeamFloor Floor()
        {
            Hi_DtlSection sec = Hi_DtlSection.Get();
            return Hi_DtlSection.At(sec.Beams, sec.BeamFlr);
        }

        /// <summary>the number of beam groups of floor flr, which becomes the current beam floor</summary>
        public static int RcCntBeamNum(int flr)
        {
            Hi_DtlSection.Get().BeamFlr = flr;
            return Floor().Groups.Count;
        }

        public static void LoadRcCntBeam(int idx) { m_Group = Hi_DtlSection.At(Floor().Groups, idx); }
        public static string RcCntBeamName() { return m_Group.Name; }
        public static int NumCntBeam() { return m_Group.CntBeamIDs.Count; }
        public static void CntBeamIDs(int[] ids) { m_Group.CntBeamIDs.CopyTo(0, ids, 0, ids.Length); }
        public static string LabelMass(int label) { return m_Group.LabelMass[label]; }

        public static int SetLabelMass(int label, string text)
        {
            m_Group.LabelMass[label] = text;
            return 0;
        }

        public static void LoadCntBeam(int cntBeamID) { m_CntBeam = Floor().FindCntBeam(cntBeamID); }
        public static int NumSpan() { return m_CntBeam.Spans.Count; }
    }
}
