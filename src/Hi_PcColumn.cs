/*
 * Keeps one precast column's data, copied from the Hi_DtlPcColumn calls. LoadPcColumn stores the
 * floor and ID and calls ReLoad, which loads that column into Hi_DtlPcColumn and copies its values
 * into fields, so the getters return values as of the last ReLoad. Rebars and sleeves are fetched
 * separately by Load3DRebar, and their getters return null until it has run.
 */
using RevitGeo;
using RevitMiddle;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_PcColumn
    {
        private int m_FlrNo;
        private int m_ID;  // 编号
        private int m_ColumnSpanIdx;
        private int m_CntColumnID;
        Hi_RcPcColumn m_RcPcColumn;

        private double m_LevelPcB;		// 预制柱底标高  单位cm
        private double m_LevelPcT;	// 预制柱顶标高  单位cm
        private Mi_XYZ m_BasePoint;	// 基准点（柱的中点）  单位cm
        private Mi_Angle m_Rotation;			// 旋转角度

        private List<int> m_CrossColIDs = new List<int>();		// 交叉柱的ID
        private List<Hi_3DRebar> m_dRebars;

		private List<Hi_Sleeve> m_Sleeve;

        public static Hi_PcColumn LoadPcColumn(int nFlrIdx, int nID)      // 加载预制柱信息
        {
            Hi_PcColumn column = new Hi_PcColumn();
            // The floor is kept one-based and ReLoad subtracts 1 again, so index 0 is stored as
            // floor 1 and passed back as 0.
            column.m_FlrNo = nFlrIdx + 1;
            column.m_ID = nID;

            column.ReLoad();

            return column;
        }

        public void ReLoad()
        {
            // This load must come first, because each Hi_DtlPcColumn getter that follows reads the
            // column loaded here.
            Hi_DtlPcColumn.LoadPcColumn(m_FlrNo - 1, m_ID);
            m_ColumnSpanIdx = Hi_DtlPcColumn.ColSpanIdx();
            m_CntColumnID = Hi_DtlPcColumn.CntColID();
            m_LevelPcB = Hi_DtlPcColumn.LevelPcB();
            m_LevelPcT = Hi_DtlPcColumn.LevelPcT();
            m_Rotation = Hi_DtlPcColumn.Rotation();

            m_BasePoint = new Mi_XYZ();
            double dx = 0, dy = 0;
            Hi_DtlPcColumn.BasePoint(ref dx, ref dy);
            m_BasePoint.X = dx;
            m_BasePoint.Y = dy;
            // Only X and Y come from the loaded base point; Z is always 0.
            m_BasePoint.Z = 0;

            // Cleared before it is refilled, so calling ReLoad again does not append duplicate
            // IDs.
            m_CrossColIDs.Clear();
            int nNum = Hi_DtlPcColumn.CrossColNum();
            for (int i = 0; i < nNum; i++)
            {
                int nID;
                nID = Hi_DtlPcColumn.CrossColID(i);
                m_CrossColIDs.Add(nID);
            }
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }

        public int ID()
        {
            return m_ID;
        }

        public int ColumnSpanIdx()
        {
            return m_ColumnSpanIdx;
        }

        public int CntColumnID()
        {
            return m_CntColumnID;
        }


        public void SetRcPcColumn(Hi_RcPcColumn rcPcColumn)
        {
            m_RcPcColumn = rcPcColumn;
        }

        public Hi_RcPcColumn RcPcColumn()
        {
            return m_RcPcColumn;
        }

        public double LevelPcB()
        {
            return m_LevelPcB;
        }

        public double LevelPcT()
        {
            return m_LevelPcT;
        }



        public Mi_XYZ BasePoint()
        {
            return m_BasePoint;
        }

        public Mi_Angle Rotation()
        {
            return m_Rotation;
        }

        public List<int> CrossColIDs()
        {
            return m_CrossColIDs;
        }

        public List<Hi_3DRebar> Return3DRebar()
        {
            return m_dRebars;
        }

        public List<Hi_Sleeve> ReturnSleeve()
        {
            return m_Sleeve;
        }

        public void Load3DRebar()
        {
            m_dRebars = new List<Hi_3DRebar>();

            // The rebar loader is passed the one-based floor number, unlike
            // Hi_DtlPcColumn.LoadPcColumn above, which gets m_FlrNo - 1.
            Hi_Load3DRebar.PcCol3DReBarData(m_FlrNo, m_ID);
            int jdj_num = Hi_Load3DRebar.GetRebarJdNum();

            // The empty list created above is replaced by the returned list.
            m_dRebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTCOLUMN, false);

            // ReturnSleeve takes no column argument and is called right after this column's rebar
            // load.
            m_Sleeve = Hi_Sleeve.ReturnSleeve();
        }
    }
}
