/*
 * Value types that carry drawing output: curves, dimensions, hatches, polylines with start and end
 * widths, points and edge-member dimension data. Every type except Hi_EmDim is tagged with a ulong
 * object ID and a ulong extra-data value.
 */
using System.Collections.Generic;

namespace RevitData {
	/// <summary>
	/// 输出曲线
	/// </summary>
	public struct Hi_DrawCurve {
		public ulong nObjID;
		public ulong nXdata;
		public int nWidth;
		public string strType;
		public RevitGeo.Mi_Curve Cv;
	}

	/// <summary>
	/// 输出尺寸标注
	/// </summary>
	public struct Hi_DrawDim {
		public ulong nObjID;
		public ulong nXdata;
		public RevitGeo.Mi_XYZ pt1;
		public RevitGeo.Mi_XYZ pt2;
		public RevitGeo.Mi_XYZ ptLn;
		public double dDis;
		public string strValue;
		public double offset;
		public int module;
	}

	/// <summary>
	/// 输出填充
	/// </summary>
	public struct Hi_DrawHatch {
		public ulong nObjID;
		public ulong nXdata;
		public RevitGeo.Mi_Area Area;
	}

	/// <summary>
	/// 输出多段线
	/// </summary>
	public struct Hi_DrawPolyCurve {
		public ulong nObjID;
		public ulong nXdata;
		/// <summary>
		/// The width lists are references, so copying this struct shares them instead of
		/// duplicating them, and a default instance holds null lists.
		/// </summary>
		public List<double> dWidthS;
		public List<double> dWidthE;
		public RevitGeo.Mi_PolyCurve Pc;
	}

	/// <summary>
	/// 输出点
	/// </summary>
	public struct Hi_DrawXYZ {
		public ulong nObjID;
		public ulong nXdata;
		public int nRad;
		public RevitGeo.Mi_XYZ pt;
	}

	/// <summary>
	/// 边缘构件尺寸标注
	/// </summary>
	public struct Hi_EmDim {
		public double dDimLen;
		public double dAng;
		public RevitGeo.Mi_XYZ pt;
		public bool bAlignTop;
	}
}
