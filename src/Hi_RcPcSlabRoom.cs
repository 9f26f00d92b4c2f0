/*
 * Holds one PcSlabCntRoom row. LoadRcPcSlabRoom copies its ID, FlrNo, nLen, nWidth and bIsDoublt
 * into a new instance, and the properties read and write those five values without checks.
 */
using RevitGeo;

namespace RevitData
{
    public class Hi_RcPcSlabRoom
    {
        int m_ID;
        int m_FlrNo;
        int m_Len;
        int m_Width;
        int m_IsDoublt;
        public static Hi_RcPcSlabRoom LoadRcPcSlabRoom(PcSlabCntRoom pcRr)
        {
            return new Hi_RcPcSlabRoom()
            {
                m_ID = pcRr.ID,
                m_FlrNo = pcRr.FlrNo,
                m_Len = pcRr.nLen,
                m_Width = pcRr.nWidth,
                m_IsDoublt = pcRr.bIsDoublt
            };
        }
        #region
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public int FlrNo
        {
            set { m_FlrNo = value; }
            get { return m_FlrNo; }
        }
        public int Len
        {
            set { m_Len = value; }
            get { return m_Len; }
        }
        public int Width
        {
            set { m_Width = value; }
            get { return m_Width; }
        }
        /// <summary>
        /// IsDoublt is the raw integer from bIsDoublt, so whatever value the table holds passes
        /// through, not only 0 or 1.
        /// </summary>
        public int IsDoublt
        {
            set { m_IsDoublt = value; }
            get { return m_IsDoublt; }
        }
        #endregion
    }
}
