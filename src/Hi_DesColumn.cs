// 注：配筋计算结果

using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
	public struct Hi_DesColumnAs
	{
		//一段的配筋为同配筋
		public float fAsRatio;
		/// <summary>
		/// fpj and fnl are array references, so a copy of this struct still shares them with the
		/// original, and writes made by Merge show through every copy that holds those arrays.
		/// </summary>
		public float[,] fpj;
		public float[,] fnl;

		public float fZYB;
		public float fZYBMax;
		public float fZYBAxis;
		public int nZYBLDCombID;

		/// <summary>
		/// Keeps, field by field and cell by cell, the larger of this and desIn. For example,
		/// fpj[0,1] of 12.5 against 9.0 stays 12.5, and fZYB 0.6 against 0.75 becomes 0.75. Both
		/// structs need fpj of at least 2×3 and fnl of at least 2×6, the shapes LoadDesColumn
		/// allocates, or the loops hit null or index out of range.
		/// </summary>
		public void Merge(Hi_DesColumnAs desIn){
			fAsRatio = fAsRatio > desIn.fAsRatio ? fAsRatio : desIn.fAsRatio;
			for (int i = 0; i < 2; i++){
				for (int j = 0; j < 3; j++){
					fpj[i, j] = fpj[i, j] > desIn.fpj[i, j] ? fpj[i, j] : desIn.fpj[i, j];
				}
			}
			for (int i = 0; i < 2; i++){
				for (int j = 0; j < 6; j++){
					fnl[i, j] = fnl[i, j] > desIn.fnl[i, j] ? fnl[i, j] : desIn.fnl[i, j];
				}
			}
			fZYB = fZYB > desIn.fZYB ? fZYB : desIn.fZYB;
			fZYBMax = fZYBMax > desIn.fZYBMax ? fZYBMax : desIn.fZYBMax;
			fZYBAxis = fZYBAxis > desIn.fZYBAxis ? fZYBAxis : desIn.fZYBAxis;
			nZYBLDCombID = nZYBLDCombID > desIn.nZYBLDCombID ? nZYBLDCombID : desIn.nZYBLDCombID;
		}
	}
    /** *@brief 配筋柱的类
    	*将数据文件内存化为内存数据
    	*
    	*/
	public class Hi_DesColumn
	{
        /// <summary>
	    /// 合并另一截面柱的配筋信息
	    /// </summary>
	    /// <param name="desIn">另一截面的柱</param>
        public void Merge(Hi_DesColumn desIn)
		{
			Hi_DesElemAs desAsTmp = new Hi_DesElemAs();
			Hi_DesColumnAs desAsTmp2;

			// Only load cases already in this object's list are merged; records that exist only in
			// desIn are not added. Each merged record is written back into its own slot.
			for (int i = 0; i < m_Force.Count; i++)
			{
				Hi_DesElemForce desTmpForce = m_Force[i];
				String strLDCase =desTmpForce.strLDCase;
				int nOption = desTmpForce.Option;
				Hi_DesElemForce desTmpForce2=new Hi_DesElemForce();
				if (desIn.FindColumnForce(strLDCase, nOption, ref desTmpForce2))
				{
					desTmpForce.Merge(desTmpForce2);
					m_Force[i]= desTmpForce;
				}
			}
			desAsTmp = desIn.ReturnColumnAs();

			m_Rein.Merge(desAsTmp);

			desAsTmp2 = desIn.ReturnColumnSpcAs();
			// In Hi_DesColumnAs.Merge, desIn's arrays are only read, while this object's own
			// arrays are overwritten with the larger values.
			m_ReinSpc.Merge(desAsTmp2);

			// The limit flag works as an OR: once either column has limit info, the merged one
			// keeps it.
			if (desIn.HasLimit())
			{
				m_bHasLimit = true;
			}
		}


		public static Hi_DesColumn LoadDesColumn(int nFlr, int nColumnID)
		{
			// Call order matters: the force reads and then dsnGetColumnAs share nTmpLoadNum by
			// ref, while the joint, limit and axial compression ratio reads take no position
			// counter.
			Hi_DesColumn hiDesColumn = new Hi_DesColumn();

			List<int> lstLCNoVect = Hi_LoadDesign.LoadLCNOs();

			//数据起始地址
			int nTmpLoadNum = 0;

			foreach (int nLCNo in lstLCNoVect)
			{
				//内力 MY MZ Fv FyPos FyNeg
				for (int i = 0; i < 2; i++)
				{
					Hi_DesElemForce desTmpForce = new Hi_DesElemForce();
					desTmpForce.nFlr = nFlr;
					desTmpForce.nID = nColumnID;
					desTmpForce.strLDCase = Hi_LoadDesign.GetLCName(nLCNo);
					desTmpForce.Option = i + 1;
					desTmpForce.Force = new float[9,6];
					RevitMiddle.Hi_DesginLoadData.dsnGetColumnStdForce(nFlr, nColumnID, nLCNo, desTmpForce.Option, ref nTmpLoadNum, desTmpForce.Force);
					hiDesColumn.m_Force.Add(desTmpForce);
				}
			}


			//柱配筋
			hiDesColumn.m_Rein.nFlr = nFlr;
			hiDesColumn.m_Rein.nID = nColumnID;
			hiDesColumn.m_Rein.fpj = new float[2,4,3];
			hiDesColumn.m_Rein.fnl = new float[2,4,6];
			// Afterwards m_Rein.nFlr holds the floor, which ReturnColumnForceByJmNo reads back
			// when it reloads a column.
			RevitMiddle.Hi_DesginLoadData.dsnGetColumnAs(nFlr, nColumnID, ref nTmpLoadNum, ref hiDesColumn.m_Rein.Asc, hiDesColumn.m_Rein.fpj, hiDesColumn.m_Rein.fnl);

			//柱构造及特殊超限配筋
			hiDesColumn.m_ReinSpc.fpj = new float[2,3];
			hiDesColumn.m_ReinSpc.fnl = new float[2,6];
			RevitMiddle.Hi_DesginLoadData.dsnGetColumnJointAs(nFlr, nColumnID, ref hiDesColumn.m_ReinSpc.fAsRatio, hiDesColumn.m_ReinSpc.fpj, hiDesColumn.m_ReinSpc.fnl);

			//柱超限信息
			if (RevitMiddle.Hi_DesginLoadData.dsnComHasLimitInf(nFlr, 3, nColumnID) == 0)
			{
				hiDesColumn.m_bHasLimit = false;
			}
			else
			{
				hiDesColumn.m_bHasLimit = true;
			}

			//轴压比
			RevitMiddle.Hi_DesginLoadData.dsnGetColumnZYB(nFlr, nColumnID, ref hiDesColumn.m_ReinSpc.fZYB, ref hiDesColumn.m_ReinSpc.fZYBMax, ref hiDesColumn.m_ReinSpc.fZYBAxis, ref hiDesColumn.m_ReinSpc.nZYBLDCombID);

			return hiDesColumn;
		}

		/// <summary>
		/// 从配筋数据查找已计算柱的内存数据
		/// </summary>
		/// <param name="strLc">组合名称</param>
		/// <param name="nOpt">Option == 1:MY,MZ,Fv,1</param>
		/// <param name="dDesFoc"></param>
		/// <returns></returns>
		public bool FindColumnForce(string strLc, int nOpt, ref Hi_DesElemForce dDesFoc)
		{
			// The first record matching both case name and Option is returned. A miss leaves
			// dDesFoc as passed, and Merge copes with that by testing the bool result.
			IEnumerable<Hi_DesElemForce> desWhereRes = from beFc
						in m_Force
						where beFc.strLDCase == strLc && beFc.Option == nOpt
						select beFc;			
			if (desWhereRes.Count() == 0)
			{
				//找不到满足条件的组合 
				return false;
			}
			dDesFoc = desWhereRes.First();
			return true;
		}

		/// <summary>
		/// 柱配筋
		/// </summary>	
		public Hi_DesElemAs ReturnColumnAs()
		{
			return m_Rein;
		}

		public Hi_DesColumnAs ReturnColumnSpcAs()
		{
			return m_ReinSpc;
		}

		public bool HasLimit()
		{
			return m_bHasLimit;
		}

		/// <summary>
		/// 组合内力
		/// </summary>
		private List<Hi_DesElemForce> m_Force=new List<Hi_DesElemForce>();

		/// <summary>
		/// 柱配筋
		/// </summary>
		private Hi_DesElemAs m_Rein;

		/// <summary>
		/// 构造及特殊超限配筋
		/// </summary>
		private Hi_DesColumnAs m_ReinSpc;

		/// <summary>
		/// 超限信息
		/// </summary>
		private bool m_bHasLimit;
	}
}
