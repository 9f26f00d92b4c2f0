#region using

using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;

#endregion

namespace RevitData
{
    /// <summary>
    /// Groups the precast segments that make up one beam, read from the Hi_DtlRcPcBeam loader.
    /// ReLoad loads the beam by its index and copies its width, ID, name and segment IDs. It then
    /// loads a Hi_PcBeam for each ID, links the segment back to this object and keys it by ID. The
    /// two edge distances are read after all segments have loaded.
    /// </summary>
    public class Hi_RcPcBeam
    {
        #region data

        private int m_FlrNo;
        private int m_Index;
        private int m_ID;
        private double m_B;
        private string m_Name;
        private List<int> m_PcBeamIDs;
        private Dictionary<int, Hi_PcBeam> m_dPcBeam;
        private int m_Start2Edge;
        private int m_End2Edge;

        #endregion

        #region load from dlls

        public static Hi_RcPcBeam LoadRcPcBeam(int nFlrIdx, int nIdx)
        {
            Hi_RcPcBeam rcPcBeam = new Hi_RcPcBeam();
            // Stored as one-based; it is turned back into a zero-based index when each segment is
            // loaded.
            rcPcBeam.m_FlrNo = nFlrIdx + 1;
            rcPcBeam.m_Index = nIdx;
            rcPcBeam.ReLoad();
            return rcPcBeam;
        }
        public void ReLoad()
        {
            Hi_DtlRcPcBeam.LoadRcPcBeam(m_Index);
            m_B = Hi_DtlRcPcBeam.B();
            m_ID = Hi_DtlRcPcBeam.ID();
            m_Name = Hi_DtlRcPcBeam.Name();
            // Sized from the loader's segment count and then filled by it.
            int[] nPcBeamIDs = new int[Hi_DtlRcPcBeam.NumPcBeam()];
            Hi_DtlRcPcBeam.PcBeamIDs(nPcBeamIDs);
            m_PcBeamIDs = new List<int> (nPcBeamIDs);
            m_dPcBeam = new Dictionary<int, Hi_PcBeam>();
            foreach (int id in PcBeamIDs())
            {
                Hi_PcBeam pcBeam = Hi_PcBeam.LoadPcBeam(m_FlrNo - 1, id);
                pcBeam.SetRcPcBeam(this);
                // Dictionary.Add throws ArgumentException if the loader lists one segment ID
                // twice.
                m_dPcBeam.Add(id, pcBeam);
            }
            m_Start2Edge = Hi_DtlRcPcBeam.Start2Edge();
            m_End2Edge = Hi_DtlRcPcBeam.End2Edge();

        }
        #endregion

        #region funcs

        public int FlrNo() { return m_FlrNo; }
        public int Index() { return m_Index; }
        public int ID() { return m_ID; }
        public double B() { return m_B; }
        public string Name() { return m_Name; }
        public List<int> PcBeamIDs() { return m_PcBeamIDs; }
        /// <summary>
        /// Throws KeyNotFoundException for an ID not found in PcBeamIDs().
        /// </summary>
        public Hi_PcBeam PcBeamByID(int nID) { return m_dPcBeam[nID]; }
        public int Start2Edge() { return m_Start2Edge; }
        public int End2Edge() { return m_End2Edge; }

        #endregion
    }
}
