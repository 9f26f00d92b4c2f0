using System;
using RevitGeo;

namespace RevitData {
	/// <summary>
	/// 梁集中标注信息内存类
	/// </summary>
	public struct Hi_BeamCstLabel {
		/// <summary>
		/// 梁数据库结构 CBID
		/// </summary>
		public int nCBID;
		/// <summary>
		/// 梁跨号
		/// </summary>
		public int nSpanNo;
		/// <summary>
		/// 梁集中标注串
		/// </summary>
		public string Name;
		/// <summary>
		/// 梁截面 b x h
		/// </summary>
		public string Section;
		/// <summary>
		/// 梁箍筋
		/// </summary>
		public string HoopBar;
		/// <summary>
		/// 梁上部通长筋
		/// </summary>
		public String LongRebarUp;
		/// <summary>
		/// 梁下部通长筋
		/// </summary>
		public String LongRebarDown;
		/// <summary>
		/// 梁上部中部筋
		/// </summary>
		public String MidRebarUp;
		/// <summary>
		/// 梁侧腰筋
		/// </summary>
		public String YaoBar;
		/// <summary>
		/// 梁左支座上部钢筋
		/// </summary>
		public String RebarUpLeft;
		/// <summary>
		/// 梁右支座上部钢筋
		/// </summary>
		public String RebarUpRight;
		/// <summary>
		/// 梁下部钢筋
		/// </summary>
		public String RebarDown;
		/// <summary>
		/// 梁集中标注简单标注串
		/// </summary>
		public string SimpleName;
		/// <summary>
		/// 梁集中标注简单标注b
		/// </summary>
		public string SimpleB;
		/// <summary>
		/// 梁集中标注简单标注h
		/// </summary>
		public string SimpleH;
		/// <summary>
		/// 加腋数据
		/// </summary>
		public string HDiff;
		/// <summary>
		/// 原位梁信息
		/// </summary>
		public string Prec;
		/// <summary>
		/// 左侧悬挑
		/// </summary>
		public string LHV;
		/// <summary>
		/// 右侧悬挑
		/// </summary>
		public string RHV;
		/// <summary>
		/// 梁做法简单标注
		/// </summary>
		public string Descripe;
		/// <summary>
		/// 是否详细变截面 赋值给是否修改过集中标注
		/// </summary>
		public bool bIsDetail;
		/// <summary>
		/// 是否部分标注的原位梁 赋值给是否部分修改过原位梁
		/// </summary>
		public bool bIsRepBeam;
		/// <summary>
		/// 梁定位线
		/// </summary>
		public RevitGeo.Mi_Curve cvLine;
		/// <summary>
		/// 梁各原位标注是否输出
		/// </summary>
		public bool[] bIsSituLabel;
		/// <summary>
		/// 梁原位标注内容
		/// </summary>
		public Hi_DrawText[] ptSituLabel;
	};

}
