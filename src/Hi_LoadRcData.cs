/*
 * Loads a project's design data. LoadRcData loads the project from the given path, sets the CST
 * parameters, stores the path in the static m_CurYJKPath that the per-floor loaders read, and
 * builds one Hi_LoadFlrRcData per floor. Columns are loaded project-wide here rather than per
 * floor. They are kept as groups, as continuous columns, and as a flat list of spans used for
 * geometric lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitGeo;
using RevitMiddle;
using RevitTool;


namespace RevitData
{   
    ///<summary> 采用数据库的方式读取设计数据 </summary>
    public class Hi_LoadRcData
    {
	    /// <summary>
	    /// m_CurYJKPath must be set before the floor loop, because LoadFlrRcData reads it to find
	    /// the CST file. Being static, a later call with another path replaces it for all
	    /// instances.
	    /// </summary>
	    public static Hi_LoadRcData LoadRcData(string strYJKPath)
	    {
            Hi_LoadYJKFile.LoadPrjData(strYJKPath, false);
            Hi_LoadProject.SetCstPara();

            Hi_LoadRcData loadRcData = new Hi_LoadRcData();
            m_CurYJKPath = strYJKPath;

            loadRcData.m_FlrNum = Hi_LoadProject.NumFloor();
            for (int i = 0; i < loadRcData.m_FlrNum; i++)
            {
                Hi_LoadFlrRcData loadFlrRcData = Hi_LoadFlrRcData.LoadFlrRcData(i);
                loadRcData.m_FlrRcData.Add(loadFlrRcData);
            }
            return loadRcData;
	    }

        //添加预制构件标识
        public void SetUsePrecastModule(bool bUsed)
        {
            // The flag is passed on as 1 for true and 0 for false.
            if (bUsed)
                Hi_LoadProject.SetUsePrecastModule(1);
            else
                Hi_LoadProject.SetUsePrecastModule(0);
        }
        /**
         * \brief 钢筋图数据源类型
         * \param 0:PE,1:Cad,2:Geo
         * \return int 
        */
        public int GetModelInfoDataSource()
        {
            return Hi_LoadProject.GetModelInfoDataSource();
        }
        public int FloorNum()
        {
            return m_FlrNum;
        }
        public Hi_BuildProject LoadBuildProject()
        {
            return Hi_BuildProject.BdrProjectInfo(m_CurYJKPath, false);
        }

        /// <summary>
        /// All three lists are cleared first, so they are empty if LoadColCst fails. m_ColSpan
        /// flattens the spans of every continuous column in load order.
        /// </summary>
        public bool LoadRcColumnData()
        {
	        m_ColSpan.Clear();
            m_RcCntCol.Clear();
            m_CntCol.Clear();
            
            if (!Hi_LoadYJKFile.LoadColCst())
                return false;
            int nRcCntColNum = Hi_DtlRcCntCol.RcCntColNum();
            for (int i = 0; i < nRcCntColNum; i++)
            {
                Hi_RcCntCol RcCol = Hi_RcCntCol.LoadRcCntCol(i);
                m_RcCntCol.Add(RcCol);
            }
            int num = Hi_DtlRcCntCol.CntColNum();
            for (int i = 0; i < num; i++)
            {
                Hi_CntCol cntCol = Hi_CntCol.LoadCntCol(i);
                for (int j = 0; j < cntCol.NumSpan(); j++)
                {
                    Hi_ColSpan colspan = cntCol.ColSpanAt(j);
                    m_ColSpan.Add(colspan);
                }
                m_CntCol.Add(cntCol);
            }
            return true;
        }
        public int NumRcCntCol() { return m_RcCntCol.Count; }
        public Hi_RcCntCol ReturnRcCntCol(int nIdx) { return m_RcCntCol[nIdx]; }
        public Hi_CntCol ReturnCntCol(int nCntColID)
        {
            return m_CntCol.FirstOrDefault(e => e.ID().Equals(nCntColID));
        }
        public Hi_ColSpan FindColSpanByColSegGeo(Mi_XYZ ptColMid)
        {
            return FindColSpanByColSegGeo(ptColMid, null);
        }
        /// <summary>
        /// Z must lie strictly between LevelB minus the tolerance and LevelT plus it, and BasePoint
        /// must match in 2D. A 500 by 500 section spanning 0 to 3000 gives tolerance 500, so Z is
        /// accepted from -500 to 3500, both ends excluded.
        /// </summary>
        public Hi_ColSpan FindColSpanByColSegGeo(Mi_XYZ ptColMid, Mi_Devi Devi)
        {
            // With no tolerance given, each column's own section sets it.
            bool bNoDevi = Devi == null;
            foreach (var pCol in m_ColSpan)
            {
                if (bNoDevi)
                    Devi = new Mi_Devi((pCol.B() + pCol.H()) * 0.5, 0.000001);
                if (ptColMid.Z > pCol.LevelB() - Devi.A() && ptColMid.Z < pCol.LevelT() + Devi.A() &&
                    ptColMid.Equal2D(pCol.BasePoint(), Devi.A()))
                    return pCol;
            }
            return null;
        }

        public int NumColSpan() { return m_ColSpan.Count; }
        public Hi_ColSpan ReturnColSpan(int nIdx) { return m_ColSpan[nIdx]; }
        /// <summary>
        /// Takes the same zero-based index that was passed to LoadFlrRcData.
        /// </summary>
        public Hi_LoadFlrRcData FlrRcDataAt(int nFlrIdx) { return m_FlrRcData[nFlrIdx]; }

		
		/// <summary>
		/// True only when StatColumn returns 1.
		/// </summary>
		public bool ColumnStat(int nType)
		{
			int curSta = Hi_LoadFloor.StatColumn(nType);
			if (curSta == 1)
				return true;
			return false;
		}

        private int m_FlrNum;

        public static String m_CurYJKPath = "";
        private List<Hi_RcCntCol> m_RcCntCol = new List<Hi_RcCntCol>();
        private List<Hi_CntCol> m_CntCol = new List<Hi_CntCol>();
        private List<Hi_ColSpan> m_ColSpan = new List<Hi_ColSpan>();
        private List<Hi_LoadFlrRcData> m_FlrRcData = new List<Hi_LoadFlrRcData>();
    };
}
