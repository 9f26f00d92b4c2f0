/*
 * Holds one wall opening read from the loaded model, plus a static Create that adds one to the
 * current standard floor. bdrCadWallHole reads a seven-integer record, resolves its definition
 * and, when the record has a grid, its host grid and placement values.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_CadWallHole : Hi_CadElement
    {
        private Hi_CadGrid m_Grid;
        private int m_Ecc;
        private int m_Pos;
        private int m_EccZ;
        public Hi_CadWallHole(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, int GridID, int Ecc, int EccZ)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddWndr(bzcID, 0, DefID, GridID, Ecc, EccZ);
        }
        public void bdrCadWallHole()
        {
            int[] iValue = new int[7];
            Hi_LoadYJKCad.yjkGetWndr(m_No - 1, iValue);
            // The definition is resolved before the grid check, so it is set even when the method
            // returns early.
            m_Def = prjInfo.WallHoleDefByIdx(iValue[0] - 1);
            // A grid reference below 1 stops here, leaving Grid null and Ecc, Pos, EccZ and the ID
            // at 0; slot 5 of the record is never read.
            if (iValue[1] < 1) return;
            m_Grid = stdFloor.GridByIdx(iValue[1] - 1);
            m_Ecc = iValue[2];
            m_Pos = iValue[3];
            m_EccZ = iValue[4];
            m_ID = iValue[6];
        }
        public Hi_CadGrid Grid
        {
            get { return m_Grid; }
        }

        public int Ecc
        {
            get { return m_Ecc; }
        }

        public int Pos
        {
            get { return m_Pos; }
        }

        public int EccZ
        {
            get { return m_EccZ; }
        }
    }
}
