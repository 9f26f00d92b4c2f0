/*
 * Holds one wall read from the loaded model, along with the openings placed in it, and provides a
 * static Create that adds a wall to the current standard floor. bdrCadWall reads an 11-integer
 * record, queries the pre-element flag and then reads the wall's openings into five parallel
 * arrays. GetHoleInfo returns the opening at a given index from those arrays. Definition and grid
 * lookups go through the inherited prjInfo and stdFloor.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_CadWall : Hi_CadElement
    {
        private bool m_isPre;
        private Hi_CadGrid m_Grid;
        private int m_Ecc;

        private int m_Hiddf1;
        private int m_Hiddf2;
        private int m_HiddfB;
        private int m_EccDown;
        private int m_Offset1;
        private int m_Offset2;
        private int m_bSloping;
        private int m_HoleNum;

        /// <summary>
        /// Five parallel arrays with fixed room for 10 openings; entry i of each describes opening
        /// i, and the opening count is held in m_HoleNum.
        /// </summary>
        private int[] m_IDB = new int[10];
        private int[] m_IDH = new int[10];
        private int[] m_RDEC = new int[10];
        private int[] m_RDEZ = new int[10];
        private int[] m_IDBH = new int[10];
        public Hi_CadWall(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, int GridID, int Ecc, int HiddfB, int Hiddf1, int Hiddf2)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddWall(bzcID, 0, DefID, GridID, Ecc, HiddfB, Hiddf1, Hiddf2);
        }
        public void bdrCadWall()
        {
            // Sized 1 + 5 + 5 = 11 slots: [0] definition, [1] grid, [2..5] offsets and heights,
            // [6] ID, [7..10] lower offset, end offsets and sloping flag.
            int[] iValue = new int[1 + 5 + 5];
            Hi_LoadYJKCad.yjkGetWall(m_No - 1, iValue);
            m_Def = prjInfo.WallDefByIdx(iValue[0] - 1);
            m_Grid = stdFloor.GridByIdx(iValue[1] - 1);
            m_Ecc = iValue[2];
            m_HiddfB = iValue[3];
            m_Hiddf1 = iValue[4];
            m_Hiddf2 = iValue[5];
            m_ID = iValue[6];
            m_EccDown = iValue[7];
            m_Offset1 = iValue[8];
            m_Offset2 = iValue[9];
            m_bSloping = iValue[10];
            // The pre-element query runs after m_ID has been set from the record; any nonzero
            // result counts as true.
            int isYzGj = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            m_isPre = (isYzGj == 0) ? false : true;
            // The opening query takes the 1-based m_No, unlike yjkGetWall above, and fills the
            // count and all five arrays in place.
            Hi_LoadYJKCad.yjkGetWallWndr(m_No, ref m_HoleNum, m_IDB, m_IDH, m_RDEC, m_RDEZ, m_IDBH);
        }
        public bool IsPreElement
        {
            get { return m_isPre; }
        }

        public Hi_CadGrid Grid
        {
            get { return m_Grid; }
        }

        public int Ecc
        {
            get { return m_Ecc; }
        }

        public int Hiddf1
        {
            get { return m_Hiddf1; }
        }

        public int Hiddf2
        {
            get { return m_Hiddf2; }
        }
        public int HiddfB
        {
            get { return m_HiddfB; }
        }
        public int EccDown
        {
            get { return m_EccDown; }
        }

        public int Offset1
        {
            get { return m_Offset1; }
        }

        public int Offset2
        {
            get { return m_Offset2; }
        }

        public int bSloping
        {
            get { return m_bSloping; }
        }

        public int HoleNum
        {
            get { return m_HoleNum; }
        }
        public void GetHoleInfo(int whIndex, ref int IDB, ref int IDH, ref int RDEC, 
            ref int RDEZ, ref int IDBH)
        {
            // whIndex must be below 10, the array size, or the indexers throw; only entries below
            // HoleNum were filled by bdrCadWall.
            IDB = m_IDB[whIndex];
            IDH = m_IDH[whIndex];
            RDEC = m_RDEC[whIndex];
            RDEZ = m_RDEZ[whIndex];
            IDBH = m_IDBH[whIndex];
        }
    }
}
