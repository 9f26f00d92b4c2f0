/*
 * Copies a slab's four integer values, keyed by nSlabID, from RevitMiddle.Hi_SpreSlab in one
 * static load and exposes them through plain getters.
 */
namespace RevitData
{
    public class Hi_SpreSlabInfo
    {
        static public Hi_SpreSlabInfo LoadSpreSlabInfo(int nSlabID)
        {
            Hi_SpreSlabInfo SlabInfo = new Hi_SpreSlabInfo();
            SlabInfo.m_SlabFlr = RevitMiddle.Hi_SpreSlab.SlabFlr(nSlabID);
            SlabInfo.m_SlabTow = RevitMiddle.Hi_SpreSlab.SlabTow(nSlabID);
            SlabInfo.m_SlabONO = RevitMiddle.Hi_SpreSlab.SlabONO(nSlabID);
            SlabInfo.m_IsSlabAd = RevitMiddle.Hi_SpreSlab.IsSlabAd(nSlabID);
            return SlabInfo;
        }

        public int SlabFlr() { return m_SlabFlr; }
        public int SlabTow() { return m_SlabTow; }
        public int SlabONO() { return m_SlabONO; }
        public int IsSlabAd() { return m_IsSlabAd; }

        private int m_SlabFlr;
        private int m_SlabTow;
        private int m_SlabONO;
        /// <summary>
        /// Stays 0 on a Hi_SpreSlabInfo created directly rather than through LoadSpreSlabInfo.
        /// </summary>
        private int m_IsSlabAd = 0;//标识是否后加
    }
}
