/*
 * Loads a column group, either a column group or a BKZ group, from RevitMiddle.Hi_DtlRcCntCol, and
 * builds a Hi_CntCol for each member ID, linking each back to this group. The static loaders
 * select the group in the middle layer first. Each then calls ReLoad with type 1 or 2 to choose
 * the member loader.
 */
using System;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_RcCntCol
    {
        String m_Name;

        int m_FlrNo;
        int m_Index;
        int m_ID;
        List<int> m_CntColIDs;

        Dictionary<int, Hi_CntCol> m_dCntCol = new Dictionary<int, Hi_CntCol>();

        public static Hi_RcCntCol LoadRcCntCol( int nIdx )
        {
            // m_FlrNo is not set on this path and stays 0.
            RevitMiddle.Hi_DtlRcCntCol.LoadRcCntCol( nIdx );

            Hi_RcCntCol rst = new Hi_RcCntCol();
            rst.m_Index = nIdx;
            rst.ReLoad( 1 );

            return rst;
        }
        
        public static Hi_RcCntCol LoadRcBKZ(int nFlrIdx, int nIdx )
        {
            // nFlrIdx is not passed to the middle layer here; it is stored as m_FlrNo, equal to
            // nFlrIdx + 1, for the member loads.
            RevitMiddle.Hi_DtlRcCntCol.LoadRcBKZ( nIdx );

            Hi_RcCntCol rst = new Hi_RcCntCol();
            rst.m_Index = nIdx;
            rst.m_FlrNo = nFlrIdx + 1;
            rst.ReLoad( 2 );
            
            return rst;
        }

        /// <summary>
        /// Reads the ID, name and member IDs from the current selection without selecting again, so
        /// a matching select call must come first.
        /// </summary>
        public void ReLoad( int nType )
        {
            m_ID = RevitMiddle.Hi_DtlRcCntCol.RcCntColID();
            m_Name = RevitMiddle.Hi_DtlRcCntCol.RcCntColName();

            int[] arrCntColIDs = new int[RevitMiddle.Hi_DtlRcCntCol.NumCntCol()];
            RevitMiddle.Hi_DtlRcCntCol.CntColIDs( arrCntColIDs );
            m_CntColIDs = new List<int>( arrCntColIDs );

            m_dCntCol.Clear();
            foreach( int nID in CntColIDs() )
            {
                Hi_CntCol cntCol = null;

                // Type 1 loads column members, and type 2 loads BKZ members using m_FlrNo - 1. Any
                // other value leaves cntCol null, and SetRcCntCol then throws
                // NullReferenceException.
                if( nType == 1 )
                    cntCol = Hi_CntCol.LoadCntCol( nID, m_Index );
                else if( nType == 2 )
                    cntCol = Hi_CntCol.LoadCntBKZ(m_FlrNo-1, nID, m_Index );

                cntCol.SetRcCntCol( this );
                m_dCntCol.Add( nID, cntCol );
            }
        }
        
        public String Name()
        {
            return m_Name;
        }
        
        public int FlrNo()
        {
            return m_FlrNo;
        }
        
        public int Index()
        {
            return m_Index;
        }
        
        public int ID()
        {
            return m_ID;
        }
        
        public List<int> CntColIDs()
        {
            return m_CntColIDs;
        }
        /// <summary>
        /// Throws KeyNotFoundException for an ID not in CntColIDs.
        /// </summary>
        public Hi_CntCol CntColByID( int nID )
        {
            return m_dCntCol[nID];
        }
    }
}
