/*
 * Loads a continuous column and its spans from the static Hi_DtlRcCntCol engine interface. Each
 * factory selects a column in the engine (by array index, by ID, or as a BKZ column by ID), fills
 * the identifying fields and calls ReLoad. ReLoad reads levels, base point and span count from
 * whatever column the engine currently has selected, so it relies on a preceding selection of the
 * same column. Each span is loaded by index and given a link back to this column.
 */
using RevitMiddle;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public class Hi_CntCol
    {
        public static Hi_CntCol LoadCntCol(int nRcCntColIdx)
        {
            // Selecting by index comes first so that the column's ID can then be read from the
            // engine.
            Hi_DtlRcCntCol.LoadCntColByIndex(nRcCntColIdx);
            Hi_CntCol cntCol = new Hi_CntCol
            {
                m_ID = Hi_DtlRcCntCol.CntColID(),
                m_RcCntColIdx = nRcCntColIdx,
                m_IsBKZ = false
            };
            cntCol.ReLoad();
            return cntCol;
        }
        public static Hi_CntCol LoadCntCol(int nCntColID, int nRcCntColIdx)
        {
            Hi_DtlRcCntCol.LoadCntCol(nCntColID);
            Hi_CntCol cntCol = new Hi_CntCol
            {
                m_ID = nCntColID,
                m_RcCntColIdx = nRcCntColIdx,
                m_IsBKZ = false
            };
            cntCol.ReLoad();
            return cntCol;
        }
        /// <summary>
        /// Only this factory sets the floor number; columns built by the other two keep m_FlrNo at
        /// 0.
        /// </summary>
        public static Hi_CntCol LoadCntBKZ(int nFlrIdx, int nCntColID, int nRcCntColIdx)
        {
            Hi_DtlRcCntCol.LoadCntBKZ(nCntColID);
            Hi_CntCol cntCol = new Hi_CntCol
            {
                m_ID = nCntColID,
                m_RcCntColIdx = nRcCntColIdx,
                m_FlrNo = nFlrIdx + 1,
                m_IsBKZ = true
            };
            cntCol.ReLoad();
            return cntCol;
        }

        public void ReLoad()
        {
            m_LevelB = Hi_DtlRcCntCol.LevelB();
            m_LevelT = Hi_DtlRcCntCol.LevelT();
            double x = 0, y = 0;
            Hi_DtlRcCntCol.BasePoint(ref x, ref y);
            m_BasePoint = new Mi_XYZ(x, y, 0);
            m_NumSpan = Hi_DtlRcCntCol.NumSpan();
            m_ColSpans.Clear();
            for (int i = 0; i < m_NumSpan; ++i)
            {
                Hi_ColSpan cntColSpan = null;
                // BKZ spans also need the 0-based floor index; ordinary spans are loaded by span
                // index and column ID only.
                if (!m_IsBKZ)
                {
                    cntColSpan = Hi_ColSpan.LoadColSpan(i, m_ID);
                }
                else
                {
                    cntColSpan = Hi_ColSpan.LoadBKZSpan(m_FlrNo - 1, i, m_ID);
                }
                cntColSpan.SetCntCol(this);
                m_ColSpans.Add(cntColSpan);
            }
            // 是否是代料柱
            m_IsDelegate = (1 == Hi_DtlRcCntCol.IsDelegate() ? true : false);
        }

        public int ID() { return m_ID; }
        public Hi_RcCntCol RcCntCol() { return m_RcCntCol; }

        public void SetRcCntCol(Hi_RcCntCol RcCntCol)
        {
            m_RcCntCol = RcCntCol;
        }

        public int FlrNo() { return m_FlrNo; }
        public int RcCntColIdx() { return m_RcCntColIdx; }
        public bool IsDelegate() { return m_IsDelegate; }
        public bool IsBKZ() { return m_IsBKZ; }
        public double LevelB() { return m_LevelB; }
        public double LevelT() { return m_LevelT; }
        public Mi_XYZ BasePoint() { return m_BasePoint; }
        private List<Hi_ColSpan> m_ColSpans = new List<Hi_ColSpan>();
        public int NumSpan() { return m_NumSpan; }
        public Hi_ColSpan ColSpanAt(int nIdx) { return m_ColSpans[nIdx]; }

        private int m_ID;

        // 指向下级 Hi_RcCntCol
        private Hi_RcCntCol m_RcCntCol;

        // 上级 层编号
        private int m_FlrNo;
        // Hi_RcCntCol数组的下标 -1未记录
        private int m_RcCntColIdx;

        // 是否是代料柱
        private bool m_IsDelegate;
        // 是否为剪力墙
        private bool m_IsBKZ;

        // 下底标高
        private double m_LevelB;
        // 上顶标高
        private double m_LevelT;
        // 构件标注插入点
        private Mi_XYZ m_BasePoint;

        // 跨数
        private int m_NumSpan;
    }
}
