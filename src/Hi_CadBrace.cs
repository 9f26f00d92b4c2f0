/*
 * Holds one brace read from the loaded model, and provides a static Create that adds a new brace
 * to the current standard floor. The constructor stores a 1-based number; bdrCadBrace then fetches
 * that record's 13 integers and resolves its definition and its two end points through the
 * inherited prjInfo and stdFloor lookups, which must already be populated. The properties expose
 * the stored values read-only.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_CadBrace : Hi_CadElement
    {
        /// <summary>
        /// The first end point and its offsets and flag come from record slots 1 to 4, and the
        /// second end from slots 5 to 8.
        /// </summary>
        private Hi_CadPoint m_Point1;
        private int m_EccX1;
        private int m_EccY1;
        private int m_Hiddf1;
        private Hi_CadPoint m_Point2;
        private int m_EccX2;
        private int m_EccY2;
        private int m_Hiddf2;
        private int m_Rotation;
        private int m_EccX;
        private int m_EccY;
        public Hi_CadBrace(int nIdx)
        {
            // m_No is 1-based: index 0 becomes number 1, and bdrCadBrace subtracts 1 again when it
            // queries the record.
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, int Joint1ID, int EccX1, int EccY1, int EccZ1,
            int Joint2ID, int EccX2, int EccY2, int EccZ2, double Ang)
        {
            // Create does not touch any instance; it asks for the current standard floor ID and
            // adds the brace to that floor.
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddBrace(bzcID, 0, DefID, Joint1ID, EccX1, EccY1, EccZ1,
                Joint2ID, EccX2, EccY2, EccZ2, Ang);
        }
        public void bdrCadBrace()
        {
            int[] int_value = new int[13];
            // The record layout is fixed: [0] definition, [1..4] end 1, [5..8] end 2, [9]
            // rotation, [10] ID, [11..12] overall offsets.
            Hi_LoadYJKCad.yjkGetCl3d(m_No - 1, int_value);
            // Definition and point references in the record are 1-based, so each is turned into a
            // 0-based index before lookup; for example, a stored 3 fetches index 2.
            m_Def = prjInfo.BraceDefByIdx(int_value[0] - 1);
            m_Point1 = stdFloor.PointByIdx(int_value[1] - 1);
            m_EccX1 = int_value[2];
            m_EccY1 = int_value[3];
            m_Hiddf1 = int_value[4];
            m_Point2 = stdFloor.PointByIdx(int_value[5] - 1);
            m_EccX2 = int_value[6];
            m_EccY2 = int_value[7];
            m_Hiddf2 = int_value[8];
            m_Rotation = int_value[9];
            m_ID = int_value[10];
            m_EccX = int_value[11];
            m_EccY = int_value[12];
        }

        public Hi_CadPoint Point1
        {
            get { return m_Point1; }
        }

        public int EccX1
        {
            get { return m_EccX1; }
        }

        public int EccY1
        {
            get { return m_EccY1; }
        }
        public int Hiddf1
        {
            get { return m_Hiddf1; }
        }
        public Hi_CadPoint Point2
        {
            get { return m_Point2; }
        }
        public int EccX2
        {
            get { return m_EccX2; }
        }
        public int EccY2
        {
            get { return m_EccY2; }
        }
        public int Hiddf2
        {
            get { return m_Hiddf2; }
        }
        public int Rotation
        {
            get { return m_Rotation; }
        }
        public int EccX
        {
            get { return m_EccX; }
        }
        public int EccY
        {
            get { return m_EccY; }
        }
    }
}
