using RevitMiddle;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_RcPcColumn       // 配环预制柱类
    {
        private int m_FlrNo; // 楼层
        private int m_Index; // 配筋体系id
        private string m_Name; // 名称
        private List<int> m_PcColumnIDs = null; // 一级预制柱 id
        private int m_GrooveDepth;
        private int m_GrooveWidth;
        private int m_GrooveGap;
        private Dictionary<int, Hi_PcColumn> m_dPcColumn = new Dictionary<int, Hi_PcColumn>();

        /// <summary>
        /// Floor stored one-based as in Hi_PcColumn; the engine load in ReLoad uses only the index,
        /// not the floor.
        /// </summary>
        public static Hi_RcPcColumn LoadRcPcColumn(int nFlrIdx, int nIdx)
        {
            Hi_RcPcColumn column = new Hi_RcPcColumn();
            column.m_FlrNo = nFlrIdx + 1;
            column.m_Index = nIdx;

            column.ReLoad();

            return column;
        }

        /// <summary>
        /// Each member column is built and linked back to this group. The dictionary is cleared
        /// first so a reload replaces its columns; a duplicate ID from the engine still throws on
        /// Add. Each column load reuses the engine's shared detail state, so
        /// the groove values are read last through their own call.
        /// </summary>
        public void ReLoad()
        {
            Hi_DtlRcPcColumn.LoadRcPcColumn(m_Index);
            m_Name = Hi_DtlRcPcColumn.Name();
            // The array is sized from the engine's count and then filled by it, so the count and
            // the ID fill must describe the same loaded group.
            int[] pcColumnIDs = new int[Hi_DtlRcPcColumn.NumPcColumn()];
            Hi_DtlRcPcColumn.PcColumnIDs(pcColumnIDs);

            m_PcColumnIDs = new List<int>(pcColumnIDs);
            m_dPcColumn.Clear();
            foreach (int nId in PcColumnIDs())
            {
                Hi_PcColumn column = Hi_PcColumn.LoadPcColumn(m_FlrNo - 1, nId);
                column.SetRcPcColumn(this);

                m_dPcColumn.Add(nId, column);
            }

            Hi_DtlRcPcColumn.GrooveInfo(ref m_GrooveDepth, ref m_GrooveWidth, ref m_GrooveGap);
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }

        public int Index()
        {
            return m_Index;
        }

        public string Name()
        {
            return m_Name;
        }

        public List<int> PcColumnIDs()
        {
            return m_PcColumnIDs;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an ID outside this group.
        /// </summary>
        public Hi_PcColumn PcColumnByID(int nID)
        {
            return m_dPcColumn[nID];
        }

        public int GrooveDepth()
        {
            return m_GrooveDepth;
        }

        public int GrooveWidth()
        {
            return m_GrooveWidth;
        }

        public int GrooveGap()
        {
            return m_GrooveGap;
        }
    }
}
