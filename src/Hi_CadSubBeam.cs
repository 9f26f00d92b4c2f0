/*
 * Holds one secondary beam read from the loaded model, plus a static Create that adds one to the
 * current standard floor. bdrSubBeam reads an 11-integer record holding the 1-based beam
 * definition, both end coordinates, the ID and two optional grid references. Those references
 * resolve to grids through stdFloor. Definition lookup uses prjInfo, which must be ready before
 * the call.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_CadSubBeam : Hi_CadElement
    {
        private int m_X1;
        private int m_Y1;
        private int m_Z1;
        private int m_X2;
        private int m_Y2;
        private int m_Z2;
        private Hi_CadGrid m_Grid1;
        private Hi_CadGrid m_Grid2;
        public Hi_CadSubBeam(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, double EccX1, double EccY1, double EccZ1, int Grid1ID,
            double EccX2, double EccY2, double EccZ2, int Grid2ID)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            // Create takes end offsets as doubles, while the values read back by bdrSubBeam are
            // integers.
            Hi_LoadYJKCad.yjkAddCilg(bzcID, 0, DefID, EccX1, EccY1, EccZ1, Grid1ID, EccX2, EccY2, EccZ2, Grid2ID);
        }
        public void bdrSubBeam()
        {
            int[] iValue = new int[11];
            // Record layout: [0] definition, [1..3] end 1 X/Y/Z, [4..6] end 2 X/Y/Z, [8] ID,
            // [9..10] grid references; slot 7 is not read.
            Hi_LoadYJKCad.yjkGetCilg(m_No - 1, iValue);
            m_Def = prjInfo.BeamDefByIdx(iValue[0] - 1);
            m_X1 = iValue[1];
            m_Y1 = iValue[2];
            m_Z1 = iValue[3];
            m_X2 = iValue[4];
            m_Y2 = iValue[5];
            m_Z2 = iValue[6];
            m_ID = iValue[8];
            // A grid reference of 0 means none, and that grid field stays null; any other value is
            // 1-based.
            if (iValue[9] != 0)
            {
                m_Grid1 = stdFloor.GridByIdx(iValue[9] - 1);
            }
            if (iValue[10] != 0)
            {
                m_Grid2 = stdFloor.GridByIdx(iValue[10] - 1);
            }
        }

        public int X1
        {
            get { return m_X1; }
        }
        public int Y1
        {
            get { return m_Y1; }
        }

        public int Z1
        {
            get { return m_Z1; }
        }

        public int X2 { get { return m_X2; } }
        public int Y2 { get { return m_Y2; } }
        public int Z2 { get { return m_Z2; } }
        public Hi_CadGrid Gird1 { get { return m_Grid1; } }
        public Hi_CadGrid Gird2 { get { return m_Grid2; } }
    }
}
