/*
 * Builds grouped annotation tips, grouped outlines and a list of dimensions from the loaded
 * drawing data. LoadInfo loads the data once and fills a new instance by running the three
 * builders in turn. Each builder selects objects by layer name and a JCPLAN slot-0 type code. The
 * tip and outline builders group objects by the slot-1 integer, skip objects that read -10000
 * there, and keep keys in the order first seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;
using RevitGeo;

namespace RevitData
{
	public class Hi_JCPlanDwyDJInfo
	{
		public static Hi_JCPlanDwyDJInfo LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPlanDwyDJInfo djInfo = new Hi_JCPlanDwyDJInfo();
			djInfo.CreateDJTips(cstDwy);
			djInfo.CreateDJOutlines(cstDwy);
			djInfo.CreateDJDims(cstDwy);
			return djInfo;
		}

		/// <summary>
		/// One tip is produced per slot-1 key, whether it came from texts, lines or both. Texts
		/// with the key accumulate in a list, while only the first line and its slot-4 string are
		/// kept. Example: texts T1(3), T2(3) and lines L1(4, "A"), L2(4, "B"), L3(3, "C") give keys
		/// 3, 4. Tip 3 gets T1, T2, L3 and "C"; tip 4 gets L1 and "A", and L2 with "B" is dropped.
		/// </summary>
		private void CreateDJTips(Hi_CstDwyInfo cstDwy)
		{
			m_DJTips.Clear();
			// The output follows this list rather than dictionary order, so keys come out
			// texts-first, then new keys from lines.
			List<int> ids = new List<int>();

			Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "独基集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDujiDimJiZhong) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if(!dicTexts.ContainsKey(id))
				{
					List<Hi_DrawText> lst = new List<Hi_DrawText>();
					dicTexts.Add(id, lst);
				}
				dicTexts[id].Add(text);

				if (!ids.Contains(id))
					ids.Add(id);
			}

			Dictionary<int, Hi_DrawCurve> dicLines = new	Dictionary<int, Hi_DrawCurve>();
			Dictionary<int, string> dicNo = new Dictionary<int, string>();
			List<Hi_DrawCurve> lstLine = cstDwy.ReturnLine();
			foreach (Hi_DrawCurve line in lstLine)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(line.nObjID) != "独基集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDujiDimJiZhong) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if(!dicLines.ContainsKey(id))
				{
					dicLines.Add(id, line);
				}

				if (!ids.Contains(id))
					ids.Add(id);

				// The string is read for every matching line, but only the first read for a key is
				// stored.
				string no = Hi_ReadFromDwy.ReturnXDataString(line.nObjID, "JCPLAN", 4);
				if (!dicNo.ContainsKey(id))
				{
					dicNo.Add(id, no);
				}
			}

			foreach(int id in ids)
			{
				Hi_DJTip tip = new Hi_DJTip();
				tip.nID = id;
				// Parts with no matching object stay as a new Hi_DJTip sets them.
				if(dicTexts.ContainsKey(id))
				{
					tip.SText = dicTexts[id];
				}
				if(dicLines.ContainsKey(id))
				{
					tip.TipLine = dicLines[id];
				}
				if(dicNo.ContainsKey(id))
				{
					tip.DJNo = dicNo[id];
				}

				m_DJTips.Add(tip);
			}
		}

		/// <summary>
		/// The first polyline with a key becomes polyCurve, and every line with the same key goes
		/// into curves; a key seen only among lines still gives a record with no polyline.
		/// </summary>
		private void CreateDJOutlines(Hi_CstDwyInfo cstDwy)
		{
			m_DJPolyCurves.Clear();
			List<int> ids = new List<int>();

			Dictionary<int, Hi_DrawPolyCurve> dicPoly = new Dictionary<int, Hi_DrawPolyCurve>();
			List<Hi_DrawPolyCurve> lstPoly = cstDwy.ReturnPoly();
			foreach (Hi_DrawPolyCurve poly in lstPoly)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(poly.nObjID) != "独立基础") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDuji) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if(!dicPoly.ContainsKey(id))
				{
					dicPoly.Add(id, poly);
				}
				if (!ids.Contains(id))
					ids.Add(id);
			}

			Dictionary<int, List<Hi_DrawCurve>> dicLines = new	Dictionary<int, List<Hi_DrawCurve>>();
			List<Hi_DrawCurve> lstLine = cstDwy.ReturnLine();
			foreach (Hi_DrawCurve line in lstLine)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(line.nObjID) != "独立基础") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDuji) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if(!dicLines.ContainsKey(id))
				{
					List<Hi_DrawCurve> lstId = new List<Hi_DrawCurve>();
					dicLines.Add(id, lstId);
				}
				dicLines[id].Add(line);

				if (!ids.Contains(id))
					ids.Add(id);
			}

			foreach(int id in ids)
			{
				Hi_DJPolyCurve djPoly = new Hi_DJPolyCurve();
				djPoly.nID = id;
				if(dicPoly.ContainsKey(id))
				{
					djPoly.polyCurve = dicPoly[id];
				}
				if(dicLines.ContainsKey(id))
				{
					djPoly.curves = dicLines[id];
				}
				m_DJPolyCurves.Add(djPoly);
			}

		}

		/// <summary>
		/// Unlike tips and outlines, dimensions are kept one by one; the -10000 test here reads
		/// slot 2, not slot 1.
		/// </summary>
		private void CreateDJDims(Hi_CstDwyInfo cstDwy)
		{
			m_DJDims.Clear();
			List<Hi_DrawDim> lstDim = cstDwy.ReturnDim();
			foreach(Hi_DrawDim dim in lstDim)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID) != "基础构件标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDujiDimYuanWei) continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 2) == -10000) continue;
				m_DJDims.Add(dim);
			}
		}

		private List<Hi_DJTip> m_DJTips = new List<Hi_DJTip>();
		private List<Hi_DJPolyCurve> m_DJPolyCurves = new List<Hi_DJPolyCurve>();
		private List<Hi_DrawDim> m_DJDims = new List<Hi_DrawDim>();

		public int ReturnDJTipsNum()
		{
			return m_DJTips.Count;
		}

		/// <summary>
		/// Callers receive the internal lists, so changes they make show up in later calls.
		/// </summary>
		public List<Hi_DJTip> ReturnDJTips()
		{
			return m_DJTips;
		}

		public int ReturnDJPolyCurvesNum()
		{
			return m_DJPolyCurves.Count;
		}

		public List<Hi_DJPolyCurve> ReturnDJPolyCurves()
		{
			return m_DJPolyCurves;
		}

		public List<Hi_DrawDim> ReturnDJDims()
		{
			return m_DJDims;
		}
	}
}
