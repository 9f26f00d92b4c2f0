/*
 * Holds one precast beam segment read from the Hi_DtlPcBeam loader. The data covers section sizes,
 * a top groove, shear grooves at two ends, joint lengths, end points and the IDs of crossing
 * segments. LoadPcBeam stores a one-based floor number from the zero-based index and calls ReLoad.
 * ReLoad has the loader load the beam and then copies each value out through getters that take no
 * beam ID. Rebars are not read with the geometry: Return3DRebar gives null until Load3DRebar has
 * run. Hi_RcPcBeam links each segment back to itself through SetRcPcBeam.
 */
#region using

using System.Collections.Generic;
using System.Linq;

using RevitGeo;
using RevitMiddle;

#endregion

namespace RevitData
{
    public class Hi_PcBeam
    {
        #region data

        /// <summary>
        /// One-based floor number; ReLoad subtracts 1 again when it asks the loader for the beam.
        /// </summary>
        private int m_FlrNo;
        private int m_ID;
        private int m_BeamSpanIdx;
        private int m_CntBeamID;
        /// <summary>
        /// Owning beam, set by Hi_RcPcBeam.ReLoad; null for a segment loaded on its own.
        /// </summary>
        private Hi_RcPcBeam m_RcPcBeam;
        private double m_B;
        private double m_H;
        private double m_PcH;
        private int m_HasTopGroove;
        private int m_TopGrooveB;
        private int m_TopGrooveH;
        /// <summary>
        /// Each shear groove array holds two entries, one per end, filled by ReLoad's loop. The
        /// accessors take that index as bEnd, and any value other than 0 or 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int[] m_HasShearGroove = new int[2];
        private int[] m_ShearGrooveDepth = new int[2];
        private int[] m_ShearGrooveWidth = new int[2];
        private int[] m_ShearGrooveSide = new int[2];
        private int[] m_ShearGrooveBottom = new int[2];
        private int[] m_ShearGrooveTop = new int[2];
        private int[] m_ShearGrooveShrink = new int[2];
        private int[] m_ShearGrooveCount = new int[2];
        private int[] m_ShearGrooveGap = new int[2];
        private double m_LenJointStart;
        private double m_LenJointEnd;
        /// <summary>
        /// Null until Load3DRebar runs.
        /// </summary>
        private List<Hi_3DRebar> m_dRebars;
        private Mi_XYZ m_ptStart;
        private Mi_XYZ m_ptEnd;
        /// <summary>
        /// Created once and cleared on each ReLoad, so reloading does not add the same IDs twice.
        /// </summary>
        private List<int> m_CrossBeamIDs = new List<int>();

        #endregion

        #region load from dlls

        public static Hi_PcBeam LoadPcBeam(int nFlrIdx, int nID)
        {
            Hi_PcBeam pcBeam = new Hi_PcBeam();
            pcBeam.m_FlrNo = nFlrIdx + 1;
            pcBeam.m_ID = nID;

            pcBeam.ReLoad();
            return pcBeam;
        }
        public void ReLoad()
        {
            // The getters that follow take no ID, so they read the beam loaded here; this call
            // must come first.
            Hi_DtlPcBeam.LoadPcBeam(m_FlrNo - 1, m_ID);
            m_BeamSpanIdx = Hi_DtlPcBeam.BeamSpanIdx();
            m_CntBeamID = Hi_DtlPcBeam.CntBeamID();
            m_B = Hi_DtlPcBeam.B();
            m_H = Hi_DtlPcBeam.H();
            m_PcH = Hi_DtlPcBeam.PcH();
            m_HasTopGroove = Hi_DtlPcBeam.HasTopGroove();
            m_TopGrooveB = Hi_DtlPcBeam.TopGrooveB();
            m_TopGrooveH = Hi_DtlPcBeam.TopGrooveH();

            for (int i = 0; i < 2; i++)
            {
                m_HasShearGroove[i] = Hi_DtlPcBeam.HasShearGroove(i);
                m_ShearGrooveDepth[i] = Hi_DtlPcBeam.ShearGrooveDepth(i);
                m_ShearGrooveWidth[i] = Hi_DtlPcBeam.ShearGrooveWidth(i);
                m_ShearGrooveSide[i] = Hi_DtlPcBeam.ShearGrooveSide(i);
                m_ShearGrooveBottom[i] = Hi_DtlPcBeam.ShearGrooveBottom(i);
                m_ShearGrooveTop[i] = Hi_DtlPcBeam.ShearGrooveTop(i);
                m_ShearGrooveShrink[i] = Hi_DtlPcBeam.ShearGrooveShrink(i);
                m_ShearGrooveCount[i] = Hi_DtlPcBeam.ShearGrooveCount(i);
                m_ShearGrooveGap[i] = Hi_DtlPcBeam.ShearGrooveGap(i);
            }

            m_LenJointStart = Hi_DtlPcBeam.LenJointStart();
            m_LenJointEnd = Hi_DtlPcBeam.LenJointEnd();

            // Output variables for the loader; they are reused, and the end point overwrites them.
            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            Hi_DtlPcBeam.StartPoint(ref x, ref y, ref z);
            m_ptStart = new Mi_XYZ(x, y, z);

            Hi_DtlPcBeam.EndPoint(ref x, ref y, ref z);
            m_ptEnd = new Mi_XYZ(x, y, z);

            // Rebuilt from the loader's crossing segment count each time.
            m_CrossBeamIDs.Clear();
            for (int i = 0; i < Hi_DtlPcBeam.CrossBeamSegNum(); i++)
            {
                int nID = Hi_DtlPcBeam.CrossBeamSegID(i);
                m_CrossBeamIDs.Add(nID);
            }
        }

        #endregion

        #region funcs

        public int FlrNo() { return m_FlrNo; }
        public int ID() { return m_ID; }
        public int BeamSpanIdx() { return m_BeamSpanIdx; }
        public int CntBeamID() { return m_CntBeamID; }
        public void SetRcPcBeam(Hi_RcPcBeam rcPcBeam) { m_RcPcBeam = rcPcBeam; }
        public Hi_RcPcBeam RcPcBeam() { return m_RcPcBeam; }
        public double B() { return m_B; }
        public double H() { return m_H; }
        public double PcH() { return m_PcH; }
        public int HasTopGroove() { return m_HasTopGroove; }
        public int TopGrooveB() { return m_TopGrooveB; }
        public int TopGrooveH() { return m_TopGrooveH; }
        public int HasShearGroove(int bEnd) { return m_HasShearGroove[bEnd]; }
        public int ShearGrooveDepth(int bEnd) { return m_ShearGrooveDepth[bEnd]; }
        public int ShearGrooveWidth(int bEnd) { return m_ShearGrooveWidth[bEnd]; }
        public int ShearGrooveSide(int bEnd) { return m_ShearGrooveSide[bEnd]; }
        public int ShearGrooveBottom(int bEnd) { return m_ShearGrooveBottom[bEnd]; }
        public int ShearGrooveTop(int bEnd) { return m_ShearGrooveTop[bEnd]; }
        public int ShearGrooveShrink(int bEnd) { return m_ShearGrooveShrink[bEnd]; }
        public int ShearGrooveCount(int bEnd) { return m_ShearGrooveCount[bEnd]; }
        public int ShearGrooveGap(int bEnd) { return m_ShearGrooveGap[bEnd]; }
        public double LenJointStart() { return m_LenJointStart; }
        public double LenJointEnd() { return m_LenJointEnd; }
        public List<Hi_3DRebar> Return3DRebar() { return m_dRebars; }
        /// <summary>
        /// Has the loader prepare this segment's bars, then builds them with beam kinds. bNew is
        /// false, so each kind's bars share a diameter list and a grade.
        /// </summary>
        public void Load3DRebar()
        {
            m_dRebars = new List<Hi_3DRebar>();
            Hi_Load3DRebar.PcBeam3DReBarData(m_FlrNo, m_ID);
            int nNum = Hi_Load3DRebar.GetRebarJdNum();
            m_dRebars = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTBEAM, false);
        }
        public Mi_XYZ StartPoint() { return m_ptStart; }
        public Mi_XYZ EndPoint() { return m_ptEnd; }
        public List<int> CrossBeamSegID() { return m_CrossBeamIDs; }

        #endregion
    }
}
