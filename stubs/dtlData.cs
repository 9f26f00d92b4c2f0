// STAND-IN for the host program's detailing object API (namespace dtlData): floors, beam groups, continuous beams
// and their supports, served from the "detailing" section (Beams[flr]).
using RevitMiddle;

namespace dtlData
{
    public class Hi_dtlProjectInfo
    {
        public static Hi_dtlModelFloor FloorAt(ulong flr)
        {
            return new Hi_dtlModelFloor(Hi_DtlSection.At(Hi_DtlSection.Get().Beams, (int)flr));
        }
    }

    public class Hi_dtlModelFloor
    {
        private Hi_DtlBeamFloor m_Floor;

        public Hi_dtlModelFloor(Hi_DtlBeamFloor floor) { m_Floor = floor; }

        /// <summary>the stand-in's floor is always complete</summary>
        public void LoadFloor(int flags) { }

        public Hi_dtlRcCntBeam RcCntBeamAt(ulong idx)
        {
            return new Hi_dtlRcCntBeam(Hi_DtlSection.At(m_Floor.Groups, (int)idx));
        }

        /// <summary>found is false when the beam has no support data</summary>
        public Hi_dtlCntBeam FindCntBeamByID(int id, ref bool found)
        {
            Hi_DtlCntBeamRec rec = m_Floor.FindCntBeam(id);
            found = rec.Sups.Count > 0;
            return new Hi_dtlCntBeam(rec);
        }
    }

    public class Hi_dtlRcCntBeam
    {
        private Hi_DtlBeamGroup m_Group;

        public Hi_dtlRcCntBeam(Hi_DtlBeamGroup group) { m_Group = group; }

        public string LabelMass(int label, int sub) { return m_Group.LabelMass[label]; }
    }

    public class Hi_dtlCntBeam
    {
        private Hi_DtlCntBeamRec m_CntBeam;

        public Hi_dtlCntBeam(Hi_DtlCntBeamRec cntBeam) { m_CntBeam = cntBeam; }

        public ulong NumSup() { return (ulong)m_CntBeam.Sups.Count; }
        public Hi_dtlBeamSup SupAt(ulong i) { return new Hi_dtlBeamSup(m_CntBeam.Sups[(int)i]); }
    }

    public class Hi_dtlBeamSup
    {
        private double[] m_Pt;

        public Hi_dtlBeamSup(double[] pt) { m_Pt = pt; }

        public Hi_dtlJoint Joint() { return new Hi_dtlJoint(m_Pt); }
    }

    public class Hi_dtlJoint
    {
        private double[] m_Pt;

        public Hi_dtlJoint(double[] pt) { m_Pt = pt; }

        public Hi_gePoint2d AsPoint() { return new Hi_gePoint2d(m_Pt[0], m_Pt[1]); }
    }

    public class Hi_gePoint2d
    {
        private double m_X, m_Y;

        public Hi_gePoint2d(double x, double y)
        {
            m_X = x;
            m_Y = y;
        }

        public double X() { return m_X; }
        public double Y() { return m_Y; }
    }
}
