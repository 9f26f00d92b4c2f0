// 注：计算结果配筋

using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
	/** *@brief 配筋墙柱的类
    	*将数据文件内存化为内存数据
    	*
    	*/
	public class Hi_DesWallColumn
	{
		/// <summary>
		/// 读取墙柱的配筋信息
		/// </summary>
		/// <param name="nFlr">楼层</param>
		/// <param name="nWallColumnID">截面ID</param>
		public static Hi_DesWallColumn LoadDesWallColumn(int nFlr, int nWallColumnID)
		{
			// Same steps as the other loaders: two force records per load case, then the
			// reinforcement read, then the limit flag with type code 7.
			Hi_DesWallColumn hiDesWallColumn = new Hi_DesWallColumn();
			List<int> lstLCNoVect = Hi_LoadDesign.LoadLCNOs();

			//数据起始地址
			int nTmpLoadNum = 0;
			foreach (int nLCNo in lstLCNoVect)
			{
				//内力 MY MZ Fv FyPos FyNeg
				for (int i = 0; i < 2; i++)
				{
                    Hi_DesElemForce desTmpForce = new Hi_DesElemForce
					{
						nFlr = nFlr,
						nID = nWallColumnID,
						strLDCase = Hi_LoadDesign.GetLCName(nLCNo),
						Option = i + 1,
						Force = new float[9,6]
					};

					// nTmpLoadNum goes by ref through every force read and on into
					// dsnGetWallColumnAs, so each call gets the value the last one left.
					RevitMiddle.Hi_DesginLoadData.dsnGetWallColumnStdForce(nFlr, nWallColumnID, nLCNo, desTmpForce.Option, ref nTmpLoadNum, desTmpForce.Force);
					hiDesWallColumn.m_Force.Add(desTmpForce);
				}
			}


			//墙柱配筋
			hiDesWallColumn.m_Rein.nFlr = nFlr;
			hiDesWallColumn.m_Rein.nID = nWallColumnID;
			// Unlike the beam, brace and column loaders, no Asc is read; the 2×3×3 and 2×3×6
			// arrays are handed over by reference and stay in m_Rein.
			hiDesWallColumn.m_Rein.fpj = new float[2,3,3];
			hiDesWallColumn.m_Rein.fnl = new float[2,3,6];
			RevitMiddle.Hi_DesginLoadData.dsnGetWallColumnAs(nFlr, nWallColumnID, ref nTmpLoadNum, hiDesWallColumn.m_Rein.fpj, hiDesWallColumn.m_Rein.fnl);

			//墙柱超限信息
			if (RevitMiddle.Hi_DesginLoadData.dsnComHasLimitInf(nFlr, 7, nWallColumnID) == 0)
			{
				// Only a zero result clears the flag.
				hiDesWallColumn.m_bHasLimit = false;
			}
			else
			{
				hiDesWallColumn.m_bHasLimit = true;
			}
		
			return hiDesWallColumn;
		}

		/// <summary>
		/// 从配筋数据查找已计算墙柱的内存数据
		/// </summary>
		/// <param name="strLc">组合名称</param>
		/// <param name="nOpt">Option == 1:MY,MZ,Fv,1</param>
		/// <param name="dDesFoc"></param>
		/// <returns></returns>
		public bool FindWallColumnForce(string strLc, int nOpt, ref Hi_DesElemForce dDesFoc)
		{
			// Returns the earliest record with a matching case name and Option; on a miss dDesFoc
			// is untouched and the result is false.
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
		/// 墙钢筋
		/// </summary>
		public Hi_DesElemAs ReturnWallColumnAs()
		{
			// Hi_LoadDesign keys these objects by section ID, and one model number can map to up
			// to three of them.
			return m_Rein;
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
		/// 构件配筋
		/// </summary>
		private Hi_DesElemAs m_Rein;

		/// <summary>
		///  规范超限信息
		/// </summary>
		private bool m_bHasLimit;
	}
}
