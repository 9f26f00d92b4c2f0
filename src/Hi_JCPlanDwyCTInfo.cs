/*
 * Builds three views of the loaded drawing data: grouped annotation tips, grouped outlines and a
 * flat list of dimensions. Each view filters objects by layer name and a JCPLAN xdata type code in
 * slot 0. LoadInfo loads the data once and runs the three builders on a new instance; the builders
 * share only that input. Tips and outlines group objects by the integer in xdata slot 1, skip
 * objects that read -10000 there, and emit one record per distinct key in first-seen order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;
using RevitGeo;

namespace RevitData
{
	public class Hi_JCPlanDwyCTInfo
	{
		public static Hi_JCPlanDwyCTInfo LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPlanDwyCTInfo ctInfo = new Hi_JCPlanDwyCTInfo();
			ctInfo.CreateCTTips(cstDwy);
			ctInfo.CreateCTOutlines(cstDwy);
			ctInfo.CreateCTDims(cstDwy);
			return ctInfo;
		}

		/// <summary>
		/// Texts and lines with the same slot-1 key form one tip. Every matching text joins the
		/// key's list, but only the first line and that line's slot-4 string are kept. Example:
		/// texts A(5), B(7), C(5), then lines L1(7, "X") and L2(9), give keys 5, 7, 9. Tip 5 gets A
		/// and C and no line, tip 7 gets B, L1 and "X", and tip 9 gets only L2.
		/// </summary>
		private void CreateCTTips(Hi_CstDwyInfo cstDwy)
		{
			m_CTTips.Clear();
			// ids records first-seen order across both passes and sets the output order; the
			// dictionaries are used only for lookup.
			List<int> ids = new List<int>();

			Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "承台集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDaisDimJiZhong) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if (!dicTexts.ContainsKey(id))
				{
					List<Hi_DrawText> lst = new List<Hi_DrawText>();
					dicTexts.Add(id, lst);
				}
				dicTexts[id].Add(text);

				if (!ids.Contains(id))
					ids.Add(id);
			}

			Dictionary<int, Hi_DrawCurve> dicLines = new Dictionary<int, Hi_DrawCurve>();
			Dictionary<int, string> dicNo = new Dictionary<int, string>();
			List<Hi_DrawCurve> lstLine = cstDwy.ReturnLine();
			foreach (Hi_DrawCurve line in lstLine)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(line.nObjID) != "承台集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDaisDimJiZhong) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if (!dicLines.ContainsKey(id))
				{
					dicLines.Add(id, line);
				}

				if (!ids.Contains(id))
					ids.Add(id);

				string no = Hi_ReadFromDwy.ReturnXDataString(line.nObjID, "JCPLAN", 4);
				if (!dicNo.ContainsKey(id))
				{
					dicNo.Add(id, no);
				}
			}

			foreach (int id in ids)
			{
				Hi_CTTip tip = new Hi_CTTip();
				tip.nID = id;
				// A key found only among texts or only among lines still yields a tip; the parts
				// with no match keep whatever a new Hi_CTTip holds.
				if (dicTexts.ContainsKey(id))
				{
					tip.SText = dicTexts[id];
				}
				if (dicLines.ContainsKey(id))
				{
					tip.TipLine = dicLines[id];
				}
				if(dicNo.ContainsKey(id))
				{
					tip.CTNo = dicNo[id];
				}

				m_CTTips.Add(tip);
			}
		}

		/// <summary>
		/// Outlines use the same grouping: the first polyline for a key becomes polyCurve, and
		/// every matching line is added to curves, so a record may have one, the other, or both.
		/// </summary>
		private void CreateCTOutlines(Hi_CstDwyInfo cstDwy)
		{
			m_CTPolyCurves.Clear();
			List<int> ids = new List<int>();

			Dictionary<int, Hi_DrawPolyCurve> dicPoly = new Dictionary<int, Hi_DrawPolyCurve>();
			List<Hi_DrawPolyCurve> lstPoly = cstDwy.ReturnPoly();
			foreach (Hi_DrawPolyCurve poly in lstPoly)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(poly.nObjID) != "承台基础") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDais) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if (!dicPoly.ContainsKey(id))
				{
					dicPoly.Add(id, poly);
				}
				if (!ids.Contains(id))
					ids.Add(id);
			}

			Dictionary<int, List<Hi_DrawCurve>> dicLines = new Dictionary<int, List<Hi_DrawCurve>>();
			List<Hi_DrawCurve> lstLine = cstDwy.ReturnLine();
			foreach (Hi_DrawCurve line in lstLine)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(line.nObjID) != "承台基础") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDais) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if (!dicLines.ContainsKey(id))
				{
					List<Hi_DrawCurve> lstId = new List<Hi_DrawCurve>();
					dicLines.Add(id, lstId);
				}
				dicLines[id].Add(line);

				if (!ids.Contains(id))
					ids.Add(id);
			}

			foreach (int id in ids)
			{
				Hi_CTPolyCurve ctPoly = new Hi_CTPolyCurve();
				ctPoly.nID = id;
				if (dicPoly.ContainsKey(id))
				{
					ctPoly.polyCurve = dicPoly[id];
				}
				if (dicLines.ContainsKey(id))
				{
					ctPoly.curves = dicLines[id];
				}
				m_CTPolyCurves.Add(ctPoly);
			}
		}

		private void CreateCTDims(Hi_CstDwyInfo cstDwy)
		{
			m_CTDims.Clear();
			List<Hi_DrawDim> lstDim = cstDwy.ReturnDim();
			foreach (Hi_DrawDim dim in lstDim)
			{
				// Dimensions are not grouped; each one that passes the layer, type-code and slot-2
				// tests is kept in input order.
				if (Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID) != "基础构件标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDaisDimYuanWei) continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 2) == -10000) continue;
				m_CTDims.Add(dim);
			}
		}

		private List<Hi_CTTip> m_CTTips = new List<Hi_CTTip>();
		private List<Hi_CTPolyCurve> m_CTPolyCurves = new List<Hi_CTPolyCurve>();
		private List<Hi_DrawDim> m_CTDims = new List<Hi_DrawDim>();

		public int ReturnCTTipsNum()
		{
			return m_CTTips.Count;
		}

		/// <summary>
		/// These getters return the internal lists, not copies.
		/// </summary>
		public List<Hi_CTTip> ReturnCTTips()
		{
			return m_CTTips;
		}

		public int ReturnCTCurvesNum()
		{
			return m_CTPolyCurves.Count;
		}

		public List<Hi_CTPolyCurve> ReturnCTPolyCurves()
		{
			return m_CTPolyCurves;
		}

		public List<Hi_DrawDim> ReturnCTDims()
		{
			return m_CTDims;
		}
	}
}
