/*
 * Plain data holders for the foundation plan-drawing label database. Hi_LabelDBData keeps one list
 * per source table, and each other class here mirrors the columns of one row of one table.
 * Hi_LabelDBReadInfo fills the lists table by table, and Hi_RcDtlJcData searches them in memory by
 * walking them from the start. The lists start out empty rather than null, so counts and scans
 * work before any load. Several string fields hold comma-separated ID lists, which lookups split
 * on ',' and compare token by token.
 */
using System.Collections.Generic;

namespace RevitData
{
	//平法施工图数据库数据
	public class Hi_LabelDBData
	{
		// 板区信息
		public List<Hi_JcBanQu> JcDBBanQu = new List<Hi_JcBanQu>();
		// 房间布墙信息
		public List<Hi_JCRoomBuQiang> JcDBRoomBQ = new List<Hi_JCRoomBuQiang>();
		// 承台信息
		public List<Hi_JcCT> JcDBCT = new List<Hi_JcCT>();
		// 独基信息
		public List<Hi_JcDJ> JcDBDJ = new List<Hi_JcDJ>();
		// 非连梁信息
		public List<Hi_JcJLBeam> JcDBJLBeam = new List<Hi_JcJLBeam>();
		// 连梁信息
		public List<Hi_JcLLBeam> JcDBLLBeam = new List<Hi_JcLLBeam>();
		// 梁跨信息
		public List<Hi_JcBeamSpan> JcDBBeamSpan = new List<Hi_JcBeamSpan>();
		// 梁板信息
		public List<Hi_JcTJBeamSlab> JcDBTJBeamSlab = new List<Hi_JcTJBeamSlab>();
		// 柱信息
		public List<Hi_JcZD> JcDBZD = new List<Hi_JcZD>();
		// 梁分段与梁ID对照信息
		public List<Hi_JcBeamSegCnt> JcDBBeamSegCnt = new List<Hi_JcBeamSegCnt>();
	}

	// 板区表
	public class Hi_JcBanQu
	{
		public int Id;                        // ID
		/// <summary>
		/// ReturnBanQu compares this text to the decimal form of an int, so "5" matches 5 but "05"
		/// does not.
		/// </summary>
		public string RcNo;                   // 编号
		public string name;                   // 板区的名称
		public string topX;                   // X方向顶筋
		public string botX;                   // X方向底筋
		public string topY;                   // Y方向顶筋
		public string botY;                   // Y方向底筋
		public int topXNum;
		public int botXNum;
		public int topYNum;
		public int botYNum;
		public string topX1;
		public string botX1;
		public string topY1;
		public string botY1;
	}

	/// <summary>
	/// Row of tblRoomBuQiangDraw; unlike the other row classes it carries geometry decoded from
	/// binary columns.
	/// </summary>
	public class Hi_JCRoomBuQiang
	{
		public int Id;                 // ID
		public int grpId;              // 分组
		public int rafId;
		public int ZXBId;
		public int KZBId;
		public int roomId;
		/// <summary>
		/// Decoded from the 'line' blob as four doubles, 8 bytes each, at offsets 0, 8, 16 and 24.
		/// </summary>
		public double[] LineCoords;      // 坐标4个
		public string strGJ;
		public string strExLen1;
		public string strExLen2;
		public double exLen1;
		public double exLen2;
		/// <summary>
		/// Decoded the same way from the 'pts' blob.
		/// </summary>
		public double[] PtCoords;        // 坐标4个
		public int bJiZhong;
		public int nBuQiangNo;
		public int gridId;
		public string gridIdVec;
		public int NumId;
		/// <summary>
		/// The reader looks this column up as "Ingnore", spelled as here.
		/// </summary>
		public int Ingnore;            // 忽略
		public int bDraw;
	}

	// 承台表
	public class Hi_JcCT
	{
		public int id;                        // ID
		public string rcNo;                   // 编号
		public string name;                   // 名称
		public int delegateNo;
		public string xbar;                   // x方向钢筋
		public string ybar;                   // y方向钢筋
		public string xbarT;                  // x方向钢筋上筋
		public string ybarT;                  // y方向钢筋上筋
		/// <summary>
		/// ReturnCT splits this on ',' and matches a whole token, e.g. "3,12" matches 3 and 12 but
		/// not 2 or 1.
		/// </summary>
		public string DaisIDVec;              // 承台编号数组(逗号分割)
		public int xbarNum;
		public int ybarNum;
		public int xbarNumT;
		public int ybarNumT;
		public string MainBarB;               // 承台底纵筋
		public string MainBarT;               // 承台顶纵筋
		public string HoopBar;                // 箍筋
		public string YaoBar;                 // 腰筋
	}

	// 独基表
	public class Hi_JcDJ
	{
		public int id;                        // ID
		/// <summary>
		/// ReturnDJ compares this the same way as the slab-zone number, as text against
		/// nIdx.ToString().
		/// </summary>
		public string RcNo;                   // 编号
		public string name;                   // 名称
		public int delegateNo;
		public string xbar;                   // x方向钢筋
		public string ybar;                   // y方向钢筋
		public string xbarT;                  // x方向钢筋上筋
		public string ybarT;                  // y方向钢筋上筋
		/// <summary>
		/// Comma-separated footing numbers; no lookup searches this field.
		/// </summary>
		public string DujiIDVec;              // 独基编号数组(逗号分割)
		public int xbarNum;
		public int ybarNum;
		public int xbarNumT;
		public int ybarNumT;
	}

	// 梁表(名称不含LL)
	public class Hi_JcJLBeam
	{
		public int id;                        // ID
		public string RcNo;                   // 编号
		public string name;                   // 梁的名称
		public int delegateNo;
		/// <summary>
		/// Searched by ReturnJLBeamByCntId with the same whole-token comma match used for the cap
		/// list.
		/// </summary>
		public string CntBeamIDVec;            // 梁ID列表(逗号分割)
	}

	// 连梁表
	public class Hi_JcLLBeam
	{
		public int id;                        // ID
		public string RcNo;                   // 编号
		public string name;                   // 梁的名称
		public int delegateNo;
		/// <summary>
		/// Searched by ReturnLLBeamByCntId with the same whole-token match.
		/// </summary>
		public string CntBeamIDVec;            // 梁ID列表(逗号分割)
	}

	// 梁跨配筋表
	public class Hi_JcBeamSpan
	{
		public int id;                        // 梁跨ID
		/// <summary>
		/// ReturnBeamSpanListByCntBeamId gathers every span whose value equals the requested ID, in
		/// table order rather than by spanIndex.
		/// </summary>
		public int idCntBeam;                  // 所属梁ID
		public int spanIndex;                 // 梁跨的序号
		public string tong;                   // 通长配筋
		public string lt;                     // 左端附加钢筋
		public string rt;                     // 右端附加钢筋
		public string jiaLi;                  // 架立筋
		public string B1;
		public string B2;
		public string yao;                    // 腰筋
		public string hoop;                   // 箍筋
		public int deleageNo;
	}

	// 梁板配筋表
	public class Hi_JcTJBeamSlab
	{
		public int id;                        // ID
		public string Name;                   // 名称
		public string BY;                     // Y向钢筋标注
		public string BX;                     // X向钢筋标注
		public string Number;
	}

	// 柱表
	public class Hi_JcZD
	{
		public int id;                        // ID
		public string RcNo;                   // 编号
		public string name;                   // 柱的名称
		public int delegateNo;
		public string xbar;                   // X向钢筋
		public string ybar;                   // Y向钢筋
		public string ColPierIDVec;        // 柱ID集
		public int xbarNum;
		public int ybarNum;
	}

	// 分段梁的与生成的梁的对照关系
	public class Hi_JcBeamSegCnt
	{
		public int id;                        // ID
		/// <summary>
		/// ReturnBeamSegCntByCntId returns the first row whose value equals the requested ID.
		/// </summary>
		public int CntId;                    // 生成的梁ID
		/// <summary>
		/// One segment ID may appear in several rows; ReturnBeamSegCntBySegId returns all of them.
		/// </summary>
		public string BeamSegIDVec;            // 按跨分段的梁ID
	}
}
