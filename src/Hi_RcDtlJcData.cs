/*
 * Wraps Hi_LabelDBReadInfo so the label tables are loaded once and then answered from memory.
 * LoadJcLabelData opens the database, reads every table and closes it, and after that each Return
 * method walks one list from the start and returns the first match or null, while the
 * list-returning ones collect all matches. Before any load every count is zero and every lookup
 * returns null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
	// JC数据实时读取类，用于读取平法施工图JC数据
	public class Hi_RcDtlJcData
	{
		private Hi_LabelDBReadInfo JCLabelInfo = new Hi_LabelDBReadInfo();

		// 读取平法标注数据
		public int LoadJcLabelData(string strPath)
		{
			// Reader exceptions reach the caller uncaught, and a repeat call appends to the lists
			// already held because the same reader instance is reused; the result is always 0.
			JCLabelInfo.OpenDataBase(strPath);
			JCLabelInfo.ReadDataBase();
			JCLabelInfo.CloseDataBase();
			return 0;
		}

		public int NumBanQu()
		{
			return JCLabelInfo.ReturnData().JcDBBanQu.Count;
		}
		// 板区查找
		public Hi_JcBanQu ReturnBanQu(int nIdx)
		{
			foreach (Hi_JcBanQu p in JCLabelInfo.ReturnData().JcDBBanQu)
			{
				// Compares text, e.g. nIdx 5 finds "5" but not "05" or " 5".
				if (p.RcNo == nIdx.ToString())
				{
					return p;
				}
			}
			return null;
		}



		public int NumRaftRoomBuQiang()
		{
			return JCLabelInfo.ReturnData().JcDBRoomBQ.Count;
		}
		// 房间布墙查找
		public Hi_JCRoomBuQiang ReturnRaftRoomBuQiang(int nIdx)
		{
			foreach (Hi_JCRoomBuQiang p in JCLabelInfo.ReturnData().JcDBRoomBQ)
			{
				if (p.Id == nIdx)
				{
					return p;
				}
			}
			return null;
		}		

		public int NumDJ()
		{
			return JCLabelInfo.ReturnData().JcDBDJ.Count;
		}
		// 独基查找
		public Hi_JcDJ ReturnDJ(int nIdx)
		{
			foreach (Hi_JcDJ p in JCLabelInfo.ReturnData().JcDBDJ)
			{
				if (p.RcNo == nIdx.ToString())
				{
					return p;
				}
			}
			return null;
		}

		public int NumCT()
		{
			return JCLabelInfo.ReturnData().JcDBCT.Count;
		}
		// 承台查找
		public Hi_JcCT ReturnCT(int nIdx)
		{
			foreach (Hi_JcCT p in JCLabelInfo.ReturnData().JcDBCT)
			{
				// A match must be a whole token between commas: with "3,12", nIdx 12 or 3 matches
				// but 2 does not, and " 12" with a space would not match 12.
				string[] sVec = p.DaisIDVec.Split(',');
				foreach (string s in sVec)
				{
					if (s == nIdx.ToString())
					{
						return p;
					}
				}
			}
			return null;
		}

		public int NumJLBeam()
		{
			return JCLabelInfo.ReturnData().JcDBJLBeam.Count;
		}
		// 按梁ID取梁表信息
		public Hi_JcJLBeam ReturnJLBeamByCntId(int nIdx)
		{
			foreach (Hi_JcJLBeam p in JCLabelInfo.ReturnData().JcDBJLBeam)
			{
				string[] sVec=p.CntBeamIDVec.Split(',');
				// Array Contains applies the same whole-token rule as ReturnCT.
				if (sVec.Contains(nIdx.ToString()))
				{
					return p;
				}
			}
			return null;
		}

		// 连梁个数
		public int NumLLBeam()
		{
			return JCLabelInfo.ReturnData().JcDBLLBeam.Count;
		}
		// 按梁ID取连梁表信息
		public Hi_JcLLBeam ReturnLLBeamByCntId(int nIdx)
		{
			foreach (Hi_JcLLBeam p in JCLabelInfo.ReturnData().JcDBLLBeam)
			{
				string[] sVec = p.CntBeamIDVec.Split(',');
				if (sVec.Contains(nIdx.ToString()))
				{
					return p;
				}
			}
			return null;
		}

		public List<Hi_JcLLBeam> ReturnLLBeam()
		{
			// Returns the stored list itself, so changes made by the caller show in later lookups.
			return JCLabelInfo.ReturnData().JcDBLLBeam;
		}

		// 梁跨配筋信息取个数
		public int NumBeamSpan()
		{
			return JCLabelInfo.ReturnData().JcDBBeamSpan.Count;
		}
		// 按梁取梁跨配筋列表
		public List<Hi_JcBeamSpan> ReturnBeamSpanListByCntBeamId(int nIdx)
		{
			// An unknown beam ID gives an empty list, never null.
			List<Hi_JcBeamSpan> vecSpan = new List<Hi_JcBeamSpan>();
			foreach (Hi_JcBeamSpan p in JCLabelInfo.ReturnData().JcDBBeamSpan)
			{
				if (p.idCntBeam == nIdx)
				{
					vecSpan.Add(p);
				}
			}
			return vecSpan;
		}

		// 梁跨配筋信息查找
		public Hi_JcBeamSpan ReturnBeamSpanByBeamId(int nIdx)
		{
			// Matches the span's own id field, not idCntBeam.
			foreach (Hi_JcBeamSpan p in JCLabelInfo.ReturnData().JcDBBeamSpan)
			{
				if (p.id == nIdx)
				{
					return p;
				}
			}
			return null;
		}

		public int NumTJBeamSlab()
		{
			return JCLabelInfo.ReturnData().JcDBTJBeamSlab.Count;
		}
		// 边框梁板配筋
		public Hi_JcTJBeamSlab ReturnTJBeamSlab(int nIdx)
		{
			foreach (Hi_JcTJBeamSlab p in JCLabelInfo.ReturnData().JcDBTJBeamSlab)
			{
				if (p.id == nIdx)
				{
					return p;
				}
			}
			return null;
		}

		// 柱个数
		public int NumZD()
		{
			return JCLabelInfo.ReturnData().JcDBZD.Count;
		}
		// 柱配筋信息查找
		public Hi_JcZD ReturnZD(int nIdx)
		{
			foreach (Hi_JcZD p in JCLabelInfo.ReturnData().JcDBZD)
			{
				if (p.id == nIdx)
				{
					return p;
				}
			}
			return null;
		}

		// 按生成的梁ID取梁分段ID列表
		public Hi_JcBeamSegCnt ReturnBeamSegCntByCntId(int nIdx)
		{
			foreach (Hi_JcBeamSegCnt p in JCLabelInfo.ReturnData().JcDBBeamSegCnt)
			{
				if (p.CntId == nIdx)
				{
					return p;
				}
			}
			return null;
		}
		// 按梁分段ID取生成的梁列表
		public List<Hi_JcBeamSegCnt> ReturnBeamSegCntBySegId(int nIdx)
		{
			List<Hi_JcBeamSegCnt> vec = new List<Hi_JcBeamSegCnt>();
			foreach (Hi_JcBeamSegCnt p in JCLabelInfo.ReturnData().JcDBBeamSegCnt)
			{
				// Every row holding the segment ID as a whole token is collected, so one segment
				// can map to several generated beams.
				string[] strIDVec = p.BeamSegIDVec.Split(',');
				if (strIDVec.Contains(nIdx.ToString()))
				{
					vec.Add(p);
				}
			}
			return vec;
		}	
	}
}
