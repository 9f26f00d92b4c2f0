/*
 * Holds one support of a continuous beam, identified by floor, support index and beam ID.
 * LoadBeamSup stores the 1-based floor number and calls ReLoad. ReLoad reads nothing from the
 * engine: it sets the type to unknown and the joint numbers, points, width and eccentricity to
 * zero. The caller then places the support with SetPoint, the only setter.
 */
using RevitGeo;
using RevitMiddle;

namespace RevitData
{
    public class Hi_BeamSup
    {
        public static Hi_BeamSup LoadBeamSup(int nFlrIdx, int nSupIdx, int nCntBeamID)
        {
            Hi_BeamSup beamSup = new Hi_BeamSup
            {
                m_FlrNo = nFlrIdx + 1,
                m_nSupIdx = nSupIdx,
                m_nCntBeamID = nCntBeamID
            };
            beamSup.ReLoad();
            return beamSup;
        }

        /// <summary>
        /// Calling ReLoad again also resets a point given by SetPoint back to the origin.
        /// </summary>
        public void ReLoad()
        {
            m_nSupType = _ENUM_BEAM_SUP_TYPE.kbsupTypeUnknown;
            m_nJtNoStart = 0;
            m_nJtNoEnd = 0;
            m_pt = new Mi_XYZ(0, 0, 0);
            m_ptStart = new Mi_XYZ(0, 0, 0);
            m_ptEnd = new Mi_XYZ(0, 0, 0);
            m_dWidth = 0;
            m_dEcc = 0;
        }

        public int FlrNo() { return m_FlrNo; }
        public int SupNo() { return m_nSupIdx; }
        public _ENUM_BEAM_SUP_TYPE SupType() { return m_nSupType; }
        public int CntBeamID() { return m_nCntBeamID; }
        public int IndexJointStart() { return m_nJtNoStart; }
        public int IndexJointEnd() { return m_nJtNoEnd; }
        public Mi_XYZ Point() { return m_pt; }
        public void SetPoint(Mi_XYZ pt) { m_pt = pt; }


        public Mi_XYZ PointStart() { return m_ptStart; }
        public Mi_XYZ PointEnd() { return m_ptEnd; }
        public double Width() { return m_dWidth; }
        public double Ecc() { return m_dEcc; }
        public double DistanceToCntBeam() { return m_DistanceToCntBeam; }

        private int m_FlrNo;
        private int m_nSupIdx;
        private _ENUM_BEAM_SUP_TYPE m_nSupType;
        private int m_nCntBeamID;
        private int m_nJtNoStart;
        private int m_nJtNoEnd;
        private Mi_XYZ m_pt;
        private Mi_XYZ m_ptStart;
        private Mi_XYZ m_ptEnd;
        private double m_dWidth;
        private double m_dEcc;
        private double m_DistanceToCntBeam;
    }
}
