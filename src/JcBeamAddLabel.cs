using RevitGeo;

namespace RevitData {
	/// <summary>
	/// dDis is compared when picking the shortest output distance. DjLine holds the curve swapped
	/// in for that.
	/// </summary>
	public struct Hi_BeamAddDj {
		/// <summary>
		/// 加腋箭头起始和输出点
		/// </summary>
		public Hi_DrawPolyCurve DjShape;
		/// <summary>
		/// 标注梁ID
		/// </summary>
		public int nCBID;
		/// <summary>
		/// 标注梁跨号
		/// </summary>
		public int nSpanNo;
		/// <summary>
		/// 输出点到相应坐标的距离
		/// </summary>
		public double dDis;

		/// <summary>
		/// 是否有标注文本
		/// </summary>
		public bool bHasLabel;
		/// <summary>
		/// 为获得最短距离交换的MiCurve
		/// </summary>
		public Hi_DrawCurve DjLine;
		/// <summary>
		/// 标注文本
		/// </summary>
		public Hi_DrawText DjText;
	}

	/// <summary>
	/// Pairs the hoop line with beam nCBID and span nSpanNo. dDis is used as the distance to the
	/// output point.
	/// </summary>
	public struct Hi_BeamAddHpBar {
		public Hi_DrawCurve HpLine;
		public int nCBID;
		public int nSpanNo;
		/// <summary>
		/// 输出点到相应坐标的距离
		/// </summary>
		public double dDis;
	}
}
