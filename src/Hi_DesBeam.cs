// 注：配筋计算结果

using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
	/** *@brief 配筋梁的类
    	*将数据文件内存化为内存数据
    	*
    	*/
	public class Hi_DesBeam
	{
		/// <summary>
		/// 读取梁的配筋信息
		/// </summary>
		/// <param name="nFlr">楼层</param>
		/// <param name="nBeamID">截面ID</param>
		public static Hi_DesBeam LoadDesBeam(int nFlr, int nBeamID)
		{
			// Each call makes a new object and reads everything afresh through the native reader;
			// nothing is cached in this class.
			Hi_DesBeam hiDesBeam = new Hi_DesBeam();
			List<int> nLCNoVect = Hi_LoadDesign.LoadLCNOs();
		
			//数据起始地址
			int nTmpLoadNum = 0;
			// Force records are appended in load-case order, Option 1 then Option 2 for each case,
			// so three load cases give six records, each with its own 9×6 array.
			foreach (int nLCNo in nLCNoVect)
			{
				//内力 MY MZ Fv FyPos FyNeg
				for (int i = 0; i < 2; i++)
				{
                    Hi_DesElemForce desTmpForce = new Hi_DesElemForce
					{
						nFlr = nFlr,
						nID = nBeamID,
						strLDCase = Hi_LoadDesign.GetLCName(nLCNo),
						Option = i + 1,
						Force = new float[9,6]
					};

					//读取梁的标准段内力应力数据 
					RevitMiddle.Hi_DesginLoadData.dsnGetBeamStdForce(nFlr, nBeamID, nLCNo, desTmpForce.Option, ref nTmpLoadNum, desTmpForce.Force);
					hiDesBeam.m_Force.Add(desTmpForce);
				}
			}

			//截面尺寸
			hiDesBeam.m_AsTL.nFlr = nFlr;
			hiDesBeam.m_AsTL.nID = nBeamID;
			hiDesBeam.m_AsTL.fpj = new float[9,3];
			// nTmpLoadNum carries on by ref from the force reads into this call and then into
			// dsnGetBeamAs, so each read is handed the value the previous one left; changing the
			// order of these calls changes what each one receives.
			RevitMiddle.Hi_DesginLoadData.dsnGetBeamAsTL(nFlr, nBeamID, ref nTmpLoadNum, hiDesBeam.m_AsTL.fpj);

			//梁配筋
			hiDesBeam.m_Rein.nFlr = nFlr;
			hiDesBeam.m_Rein.nID = nBeamID;
			hiDesBeam.m_Rein.fpj = new float[9,3,3];
			hiDesBeam.m_Rein.fnl = new float[9,3,6];
		    // The 9×3×3 and 9×3×6 arrays are passed without ref, so anything the call writes lands
		    // in the arrays already stored in m_Rein.
		    RevitMiddle.Hi_DesginLoadData.dsnGetBeamAs(nFlr, nBeamID, ref nTmpLoadNum, hiDesBeam.m_Rein.fpj, hiDesBeam.m_Rein.fnl);
			//梁构造及特殊超限配筋
			RevitMiddle.Hi_DesginLoadData.dsnGetBeamAsVJM(nFlr, nBeamID, ref hiDesBeam.m_ReinSpc.fHoopBarJM, ref hiDesBeam.m_ReinSpc.fHoopBar, ref hiDesBeam.m_ReinSpc.fHoopBarJMRatio, ref hiDesBeam.m_ReinSpc.fHoopBarRatio);
			//梁超限信息
			if (RevitMiddle.Hi_DesginLoadData.dsnComHasLimitInf(nFlr, 1, nBeamID) == 0)
			{
				// Type code 1 is the beam code that OutputComInf and dsnComNeedDesign also pass;
				// any nonzero result sets the flag.
				hiDesBeam.m_bHasLimit = false;
			}
			else
			{
				hiDesBeam.m_bHasLimit = true;
			}

			return hiDesBeam;
		}

		/// <summary>
		/// 从配筋数据查找已计算梁的内存数据
		/// </summary>
		/// <param name="strLc">组合名称</param>
		/// <param name="nOpt">1:MY,MZ,Fv,1</param>
		/// <param name="dDesFoc">返回值</param>
		/// <returns></returns>
		public bool FindBeamForce(string strLc, int nOpt, ref Hi_DesElemForce dDesFoc)
		{
			// The query is deferred: Count() walks the list once and First() walks it again. If
			// several records share a name and option, the earliest appended one wins; on a miss
			// dDesFoc keeps whatever the caller passed in.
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

        public Hi_DesBeamAsTL ReturnBeamAsTL(){
		    return m_AsTL;
	    }

        public Hi_DesElemAs ReturnBeamAs()
        {
            return m_Rein;
        }
        public Hi_DesBeamAs ReturnBeamSpcAs()
        {
		    return m_ReinSpc;
	    }

	    public bool HasLimit(){
		    return m_bHasLimit;
	    }

	    /// <summary>
	    /// 组合内力配筋
	    /// </summary>
        private List<Hi_DesElemForce> m_Force=new List<Hi_DesElemForce>();
	    /// <summary>
	    /// 梁截面尺寸
	    /// </summary>
        private Hi_DesBeamAsTL m_AsTL;
	    /// <summary>
	    /// 梁配筋
	    /// </summary>
        private Hi_DesElemAs m_Rein;
	    /// <summary>
	    /// 构造及特殊超限配筋
	    /// </summary>
        private Hi_DesBeamAs m_ReinSpc;
	    /// <summary>
	    /// 规范超限信息
	    /// </summary>
        private bool m_bHasLimit;
	}
}
