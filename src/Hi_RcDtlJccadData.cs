/*
 * Loads the JCCAD calculation database through Hi_JccadDBReadInfo and answers lookups from its
 * lists in memory. LoadJccadData opens, reads and closes in that order and always returns 0; each
 * Return method scans one list from the start and returns the first match or null.
 */
namespace RevitData
{
	// JCCAD数据实时读取类，用于读取平法施工图JCCAD数据
	public class Hi_RcDtlJccadData
	{
		private Hi_JccadDBReadInfo JccadInfo = new Hi_JccadDBReadInfo();

		// 读取JCCAD数据
		public int LoadJccadData(string strPath)
		{
			JccadInfo.OpenDataBase(strPath);
			JccadInfo.ReadDataBase();
			JccadInfo.CloseDataBase();
			return 0;
		}
		// 计算参数查找
		public Hi_JccadCalPara ReturnJccadCalPara(int nIdx)
		{
			foreach( Hi_JccadCalPara p in JccadInfo.ReturnData().JccadCalPara )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 计算参数查找
		public Hi_JccadCalPara ReturnJccadCalParaByName(string name)
		{
			// The name must equal ParaName exactly; the comparison is case-sensitive.
			foreach (Hi_JccadCalPara p in JccadInfo.ReturnData().JccadCalPara)
			{
				if (p.ParaName == name)
				{
					return p;
				}
			}
			return null;
		}

		// 筏板查找
		public Hi_JccadRaft ReturnJccadRaft(int nIdx)
		{
			foreach( Hi_JccadRaft p in JccadInfo.ReturnData().JccadRaft )
			{
				if( p.RaftID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 独基查找
		public Hi_JccadDJ ReturnJccadDJ(int nIdx)
		{
			foreach( Hi_JccadDJ p in JccadInfo.ReturnData().JccadDJ )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 独基分段信息查找
		public Hi_JccadDJApp ReturnJccadDJApp(int nIdx)
		{
			foreach( Hi_JccadDJApp p in JccadInfo.ReturnData().JccadDJApp )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 承台信息查找
		public Hi_JccadCT ReturnJccadCT(int nIdx)
		{
			foreach( Hi_JccadCT p in JccadInfo.ReturnData().JccadCT )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 承台桩基信息查找
		public Hi_JccadCTPJ ReturnJccadCTPJ(int nIdx)
		{
			foreach( Hi_JccadCTPJ p in JccadInfo.ReturnData().JccadCTPJ )
			{
				// Matches on DaisID rather than ID, returning only the first row with that value.
				if( p.DaisID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}

		// 承台分段信息查找
		public Hi_JccadCTApp ReturnJccadCTApp(int nIdx)
		{
			foreach( Hi_JccadCTApp p in JccadInfo.ReturnData().JccadCTApp )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}


		// 桩芯信息查找
		public Hi_JccadZD ReturnJccadZD(int nIdx)
		{
			foreach( Hi_JccadZD p in JccadInfo.ReturnData().JccadZD )
			{
				if( p.ID == nIdx )
				{
					return p;
				}
			}			
			return null;
		}
	}
}
