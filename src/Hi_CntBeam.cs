/*
 * Loads a continuous beam and builds its spans and supports. ReLoad selects the beam in
 * Hi_DtlRcCntBeam, loads each span through Hi_BeamSpan.LoadBeamSpan and links it back to this
 * object. It then takes supports from the floor model's beam record, or derives them from span
 * ends when the floor does not find the beam. Spans and supports receive this object's floor
 * number and ID; spans also receive the type list and name.
 */
using RevitMiddle;
using System.Collections.Generic;
using dtlData;
using RevitGeo;

namespace RevitData
{
    public class Hi_CntBeam
    {
        /// <summary>
        /// nFlrIdx is 0-based and is stored as the 1-based m_FlrNo; span and support loads are
        /// passed m_FlrNo - 1.
        /// </summary>
        public static Hi_CntBeam LoadCntBeam(int nFlrIdx, int nRcCntBeamIdx, int nCntBeamID, Dictionary<int, string> typelist, string name)
        {
            Hi_CntBeam cntBeam = new Hi_CntBeam
            {
                m_ID = nCntBeamID,
                m_RcCntBeamIdx = nRcCntBeamIdx,
                m_FlrNo = nFlrIdx + 1,
                m_TypeList = typelist,
                m_Name = name
            };
            cntBeam.ReLoad();
            return cntBeam;
        }

        public void ReLoad()
        {
            Hi_DtlRcCntBeam.LoadCntBeam(m_ID);
            m_NumSpan = Hi_DtlRcCntBeam.NumSpan();
            m_BeamSpans.Clear();
            // m_Name is passed to each span and replaced by the name that span built, so each span
            // starts from its predecessor's result. m_Type ends up as the last span's type.
            for (int index = 0; index < m_NumSpan; ++index)
            {
                Hi_BeamSpan beamSpan = Hi_BeamSpan.LoadBeamSpan(m_FlrNo - 1, index, m_ID, m_TypeList, m_Name);
                m_Name = beamSpan.Name;
                m_Type = (int)beamSpan.SpanType();
                beamSpan.CntBeam = this;
                m_BeamSpans.Add(beamSpan);
            }
            Hi_dtlModelFloor floor = Hi_dtlProjectInfo.FloorAt((ulong)(m_FlrNo - 1));
            floor.LoadFloor(4087);
            bool found = true;
            Hi_dtlCntBeam cntBeam = floor.FindCntBeamByID(m_ID, ref found);
            // When the floor finds the beam, one support is made for each engine support and
            // placed at its joint's 2D position with z 0.
            if(found)
            {
                m_NumSup = (int)cntBeam.NumSup();
                m_BeamSups.Clear();
                for(ulong i = 0; i < (ulong)m_NumSup; ++i)
                {
                    Hi_dtlBeamSup beamSup = cntBeam.SupAt(i);
                    Hi_gePoint2d pos = beamSup.Joint().AsPoint();
                    Hi_BeamSup RcBeamSup = Hi_BeamSup.LoadBeamSup(m_FlrNo - 1, (int)i, m_ID);
                    Mi_XYZ point = new Mi_XYZ(pos.X(), pos.Y(), 0);
                    RcBeamSup.SetPoint(point);
                    m_BeamSups.Add(RcBeamSup);
                }
            }
            else
            {
                m_BeamSups.Clear();
                m_NumSup = m_NumSpan + 1;
                // Otherwise there is a support at the start of every span plus one at the end of
                // the last span. Example: 3 spans give supports 0, 1 and 2 at the span start
                // points, support 3 at span 2's end point, and NumSup 4.
                for(int i = 0; i < m_NumSpan; ++i)
                {
                    // Copy is used so that setting z to 0 does not change the span's own curve.
                    Mi_Curve curve = m_BeamSpans[i].Curve(false).Copy();
                    curve.EndPoint1.SetZ(0.0);
                    curve.EndPoint2.SetZ(0.0);
                    Hi_BeamSup RcBeamSup = Hi_BeamSup.LoadBeamSup(m_FlrNo - 1, i, m_ID);
                    RcBeamSup.SetPoint(curve.EndPoint1);
                    m_BeamSups.Add(RcBeamSup);
                    if(i == (m_NumSpan - 1))
                    {
                        RcBeamSup = Hi_BeamSup.LoadBeamSup(m_FlrNo - 1, i + 1, m_ID);
                        RcBeamSup.SetPoint(curve.EndPoint2);
                        m_BeamSups.Add(RcBeamSup);
                    }
                }
            }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Dictionary<int, string> TypeList
        {
            get { return m_TypeList; }
            set { m_TypeList = value; }
        }

        public int Type() { return m_Type; }
        public int FlrNo() { return m_FlrNo; }
        public int ID() { return m_ID; }
        public Hi_RcCntBeam RcCntBeam() { return m_RcCntBeam; }

        public void SetRcCntBeam(Hi_RcCntBeam rcCntBeam)
        {
            m_RcCntBeam = rcCntBeam;
        }

        public int RcCntBeamIdx() { return m_RcCntBeamIdx; }
        public int NumSpan() { return m_NumSpan; }
        private List<Hi_BeamSpan> m_BeamSpans = new List<Hi_BeamSpan>();
        public Hi_BeamSpan BeamSpanAt(int nIdx) { return m_BeamSpans[nIdx]; }
        private List<Hi_BeamSup> m_BeamSups = new List<Hi_BeamSup>();
        public int NumSup() { return m_NumSup; }
        public Hi_BeamSup BeamSupAt(int nIdx) { return m_BeamSups[nIdx]; }
        public List<Hi_BeamSup> BeamSups() { return m_BeamSups; }

        private string m_Name;
        private Dictionary<int, string> m_TypeList;
        private int m_Type;
        // 上级 层编号
        private int m_FlrNo;
        // 构件 ID
        private int m_ID;
        // 指向下级 Hi_RcCntBeam
        private Hi_RcCntBeam m_RcCntBeam;
        // Hi_RcCntBeam数组的下标 -1未记录
        private int m_RcCntBeamIdx;
        // 跨数
        private int m_NumSpan;
        // 支座数
        private int m_NumSup;
    }
}
