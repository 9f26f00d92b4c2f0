// 注：配筋计算结果

using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /** *@brief 配筋支撑的类
    	*将数据文件内存化为内存数据
    	*
    	*/
	public class Hi_DesBrace
	{
		/// <summary>
		/// 读取支撑的配筋信息
		/// </summary>
		/// <param name="nFlr">楼层</param>
		/// <param name="nBraceID">截面ID</param>
		public static Hi_DesBrace LoadDesBrace(int nFlr, int nBraceID)
		{
			// Follows the same steps as the beam loader, but has no section-size read and uses
			// limit type code 5.
			Hi_DesBrace hiDesBrace = new Hi_DesBrace();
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
					desTmpForce.nID = nBraceID;
					desTmpForce.strLDCase = Hi_LoadDesign.GetLCName(nLCNo);
					desTmpForce.Option = i + 1;
					desTmpForce.Force = new float[9,6];			

					// nTmpLoadNum is shared by ref across every force read and then dsnGetBraceAs,
					// so each call is handed the value the previous one left; Option is 1 or 2,
					// giving two records per load case in load-case order.
					RevitMiddle.Hi_DesginLoadData.dsnGetBraceStdForce(nFlr, nBraceID, nLCNo, desTmpForce.Option, ref nTmpLoadNum, desTmpForce.Force);
					hiDesBrace.m_Force.Add(desTmpForce);
				}
			}

		    //支撑配筋
			hiDesBrace.m_Rein.nFlr = nFlr;
			hiDesBrace.m_Rein.nID = nBraceID;
			hiDesBrace.m_Rein.fpj = new float[2,4,3];
			hiDesBrace.m_Rein.fnl = new float[2,4,6];
			// Asc is filled through ref, and the 2×4×3 and 2×4×6 arrays are reached through the
			// references already stored in m_Rein.
			RevitMiddle.Hi_DesginLoadData.dsnGetBraceAs(nFlr, nBraceID, ref nTmpLoadNum, ref hiDesBrace.m_Rein.Asc, hiDesBrace.m_Rein.fpj, hiDesBrace.m_Rein.fnl);
			
			//支撑超限信息
			if (RevitMiddle.Hi_DesginLoadData.dsnComHasLimitInf(nFlr, 5, nBraceID) == 0)
			{
				// Only a zero result from the limit query leaves the flag false.
				hiDesBrace.m_bHasLimit = false;
			}
			else
			{
				hiDesBrace.m_bHasLimit = true;
			}

			return hiDesBrace;
		}

		/// <summary>
		/// 从配筋数据查找已计算支撑的内存数据
		/// </summary>
		/// <param name="strLc">组合名称</param>
		/// <param name="nOpt">Option == 1:MY,MZ,Fv,1</param>
		/// <param name="dDesFoc"></param>
		/// <returns></returns>
		public bool FindBraceForce(string strLc, int nOpt, ref Hi_DesElemForce dDesFoc)
		{
			// Returns the first record whose case name and Option both match; on a miss dDesFoc is
			// left untouched and false comes back.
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
        /// 支撑配筋
        /// </summary>
		/// <returns></returns>
        public Hi_DesElemAs ReturnBraceAs(){
		    return m_Rein;
	    }
	    /// <summary>
	    /// The flag is fixed at load time and never recomputed here.
	    /// </summary>
	    public bool HasLimit(){
		    return m_bHasLimit;
	    }

	    /// <summary>
	    /// 组合内力
	    /// </summary>
        private List<Hi_DesElemForce> m_Force=new List<Hi_DesElemForce>();
	    /// <summary>
	    /// 支撑配筋
	    /// </summary>
        private Hi_DesElemAs m_Rein;
	    /// <summary>
	    /// 超限信息
	    /// </summary>
        private bool m_bHasLimit;
    }
}
