using System;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
 {
	/// <summary>
	/// 基础结构类型
	/// </summary>
	public enum JCLabelFamilyType
	{
		/// <summary>
		/// 筏板板区标注
		/// </summary>
		Fs_JcBanQu,
		/// <summary>
		/// 筏板补强筋板区标注
		/// </summary>
		Fs_JcRoomBuQiang,
		/// <summary>
		/// 筏板基础上下部贯通箍筋标注
		/// </summary>
		Fs_JcCT,
		/// <summary>
		/// 筏板基础集中标注
		/// </summary>
		Fs_JcDJ,
		/// <summary>
		/// 筏板基础加强筋梁
		/// </summary>
		Fs_JcJZJLBeam,
		/// <summary>
		/// 筏板基础原位加强筋梁通筋
		/// </summary>
		Fs_JcYWJLBeamTong,
		/// <summary>
		/// 筏板基础原位加强筋梁H箍筋
		/// </summary>
		Fs_JcYWJLBeamH,
		/// <summary>
		/// 筏板基础原位加强筋梁B1箍筋
		/// </summary>
		Fs_JcYWJLBeamB1,
		/// <summary>
		/// 筏板基础原位加强筋梁腰筋
		/// </summary>
		Fs_JcYWJLBeamYao,
		/// <summary>
		/// 筏板基础原位加强筋梁梁左上角筋
		/// </summary>
		Fs_JcYWJLBeamLT,
		/// <summary>
		/// 筏板基础原位加强筋梁梁右上角筋
		/// </summary>
		Fs_JcYWJLBeamRT,
		/// <summary>
		/// 筏板基础加强筋梁支座
		/// </summary>
		Fs_JcZD,
		/// <summary>
		/// 桩标注
		/// </summary>
		Fs_JcPile,
		/// <summary>
		/// 平法布置加强筋梁
		/// </summary>
		Fs_JcJZLLBeam,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁通筋
		/// </summary>
		Fs_JcYWLLBeamTong,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁H箍筋
		/// </summary>
		Fs_JcYWLLBeamH,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁B1箍筋
		/// </summary>
		Fs_JcYWLLBeamB1,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁腰筋
		/// </summary>
		Fs_JcYWLLBeamYao,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁梁左上角筋
		/// </summary>
		Fs_JcYWLLBeamLT,
		/// <summary>
		/// 平法布置加强筋梁原位加强筋梁梁右上角筋
		/// </summary>
		Fs_JcYWLLBeamRT,
		/// <summary>
		/// 基础集中标注梁
		/// </summary>
		Fs_JcJiZhong,
		/// <summary>
		/// 链表排序最大值
		/// </summary>
		Fs_Max
	}
	/// <summary>
	/// Holds the positions of the section label and bottom label on the slab plan.
	/// </summary>
	public struct Hi_SlabCstTip
	{
		/// <summary>
		/// 板横平面布置图示 用于记录 板截面标注 和 底标注的位置
		/// </summary>
		public Hi_DrawText Text;
	};
	/// <summary>
	/// One slab rebar line with its number, number arc and bottom-offset text. Drawing fields are
	/// structs that carry their own object id and xdata.
	/// </summary>
	public struct Hi_SlabCstPosRebarLn
	{
		/// <summary>
		/// 板配筋线边类型
		/// </summary>
		public int nXdataSlabDrawing;
		/// <summary>
		/// 板配筋线 板内部序号
		/// </summary>
		public int nID;
		/// <summary>
		/// 板配筋线 编号 文本输出
		/// </summary>
		public Hi_DrawText Text;
		/// <summary>
		/// 板配筋线 钢筋线输出
		/// </summary>
		public Hi_DrawPolyCurve RebarLine;
		/// <summary>
		/// 板配筋线 编号文本 用于记录 底标注的位置
		/// </summary>
		public Hi_DrawText NoText;
		/// <summary>
		/// 板配筋线 编号弧
		/// </summary>
		public Hi_DrawCurve NoArc;
		/// <summary>
		/// 板底筋不平 ECC 输出
		/// </summary>
		public Hi_DrawText EccText;
	};
	public struct Hi_SlabBoardingLine
	{
		/// <summary>
		/// 板平面布置图 板边线
		/// </summary>
		public Hi_DrawCurve Curve;
	}
	public struct Hi_SlabCstPosBoarding
	{
		/// <summary>
		/// 板顶框网片 用于 输出 节点区的配筋 和 拉筋信息
		/// </summary>
		public Hi_DrawText Text;
	};
	/// <summary>
	/// Dim is a List, so copying this struct shares the same list. In a default instance Dim is
	/// null.
	/// </summary>
	public struct Hi_SlabCstNegRebar
	{
		/// <summary>
		/// 板负筋 序号
		/// </summary>
		public int nID;
		/// <summary>
		/// 板负筋 编号 
		/// </summary>
		public Hi_DrawText No;
		/// <summary>
		/// 板负筋 编号弧 
		/// </summary>
		public Hi_DrawCurve NoArc;
		/// <summary>
		/// 板负筋 配筋信息
		/// </summary>
		public Hi_DrawText Text;
		/// <summary>
		/// 板负筋 钢筋线输出
		/// </summary>
		public Hi_DrawPolyCurve RebarLine;
		/// <summary>
		/// 板负筋 挑长距离
		/// </summary>
		public System.Collections.Generic.List<Hi_DrawDim> Dim;
	};

	/// <summary>
	/// Row of the continuous-beam table. RcCBID links to RcBeam_RcCB.ID.
	/// </summary>
	public struct RcBeam_CntBeam
	{
		public int ID;
		public int FloorID;
		public int Attrib;
		public int SpanNum;
		public int RcCBID;
	};
	/// <summary>
	/// Floor row. StdFlrID and ReinFlrID link to the standard floor and reinforcement floor tables.
	/// </summary>
	public struct RcBeam_Floor
	{
		public int ID;
		public int StdFlrID;
		public int ReinFlrID;
		public string Name;
		public float LevelB;
		public float Height;
	};
	public struct RcBeam_RbPara
	{
		public int ID;
		public string ParaVal;
	};
	/// <summary>
	/// Continuous beam with SpanNum spans. RcBeam_RcSpan rows refer to it by RcCBID.
	/// </summary>
	public struct RcBeam_RcCB
	{
		public int ID;
		public int ReinFlrID;
		public string Name;
		public int SpanNum;
	};
	public struct RcBeam_RcSpan
	{
		public int ID;
		public int RcCBID;
		public int SpanNo;
	};
	public struct RcBeam_ReinFloor
	{
		public int ID;
		public string Name;
		public int FloorID;
	};
	/// <summary>
	/// Secondary-beam reinforcement at JointNo of the continuous beam CntBeamID.
	/// </summary>
	public struct RcBeam_SBRein
	{
		public int ID;
		public int CntBeamID;
		public int JointNo;
		public float Dist;
		public int AddHoop;
		public string Hanger;
	};
	/// <summary>
	/// Maps model segment SegID to its position in continuous beam CntBeamID.
	/// </summary>
	public struct RcBeam_SegInfo
	{
		public int FloorID;
		public int SegID;
		public int CntBeamID;
		public int NoInCB;
		public int PosInCB;
		public int InfoGrid;
		public int InfoJt1;
		public int InfoJt2;
	};
	/// <summary>
	/// Keyed by SpanID and Kind. The same key pattern is used by RcBeam_SpanRein.
	/// </summary>
	public struct RcBeam_SpanPara
	{
		public int SpanID;
		public int Kind;
		public string ParaVal;
	};
	public struct RcBeam_SpanRein
	{
		public int SpanID;
		public int Kind;
		public string ReinVal;
	};
	/// <summary>
	/// Span SpanNo of beam CBID runs from grid GridNoS to GridNoE.
	/// </summary>
	public struct RcBeam_SpanRel
	{
		public int CBID;
		public int SpanNo;
		public int GridNoS;
		public int GridNoE;
	};
	public struct RcSlab_GJBTYPE {
		public int id;
		public int flr;
		public int bh;
		public int itype;
		public int llen;
		public int rlen;
		public int lwz;
		public int rwz;
		public int detail;
		public int udefine;
		public string info;
		public int lmax;
		public int lmin;
		public int ltotal;
		public int num;
		public int weight;
	};
	/// <summary>
	/// ParaValue is boxed, so readers must cast it to the stored type.
	/// </summary>
	public struct RcSlab_ProjectPara {
		public int id;
		public object ParaValue;
	};
	public struct RcCol_CntCol
	{
		public int ID;
		public int FloorID;
		public int Type;
		public int SpanNum;
		public int RcCntColID;
		public int JointID;
	};
	/// <summary>
	/// IndexSegStart and IndexSegEnd give the segment range belonging to this span.
	/// </summary>
	public struct RcCol_ColSpan
	{
		public int ID;
		public int CntColID;
		public float LevelB;
		public float LevelT;
		public float LevelBeamB;
		public int IndexSegStart;
		public int IndexSegEnd;
	};
	public struct RcCol_Floor
	{
		public int ID;
		public int StdFlrID;
		public int ReinFlrID;
		public int No;
		public string Name;
		public float LevelB;
		public float Height;
	};
	public struct RcCol_RcCntCol
	{
		public int ID;
		public int FloorID;
		public string Name;
		public int SpanNum;
		public int CntColDeID;
	};
	/// <summary>
	/// Text fields with suffixes _A, _B and _C hold main-bar and hoop text for three positions.
	/// HB_Type selects the hoop form.
	/// </summary>
	public struct RcCol_RcSpan
	{
		public int ID;
		public int RcCntColID;
		public int ColSpanDeID;
		public string MB_A;
		public string MB_B;
		public string MB_C;
		public string HB_A;
		public string HB_B;
		public string HB_C;
		public int HB_Type;
	};
	public struct RcCol_ReiFlr
	{
		public int ID;
		public string Name;
	};
	public struct RcCol_SegInfo
	{
		public int ID;
		public int FloorID;
		public int CntColID;
		public int NoInCol;
	};
}
