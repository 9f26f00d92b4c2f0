/*
 * Loads the drawing data and builds two collections from it: annotation tips grouped by the JCPLAN
 * slot-1 integer, and a flat list of dimensions. Both filter by layer name and a slot-0 type code,
 * and objects that read -10000 in the tested slot are skipped. LoadInfo runs the two builders on a
 * new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitGeo;
using RevitMiddle;

namespace RevitData
{
	public class Hi_JCPlanDwyJLBeamInfo
	{
		public static Hi_JCPlanDwyJLBeamInfo LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPlanDwyJLBeamInfo jlBeamInfo = new Hi_JCPlanDwyJLBeamInfo();
			jlBeamInfo.CreateTips(cstDwy);
			jlBeamInfo.CreateJLBeamDims(cstDwy);
			return jlBeamInfo;
		}

		/// <summary>
		/// Matching texts are grouped into lists per key, and the first matching line per key
		/// supplies TipLine and its slot-4 string. Keys are emitted in the order first met, texts
		/// before lines. A key seen in only one pass still gives a tip with the other parts left
		/// unset.
		/// </summary>
		private void CreateTips(Hi_CstDwyInfo cstDwy)
		{
			m_JLBeamTips.Clear();
			List<int> ids = new List<int>();

			Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "基础梁集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDiLiangDimJiZhong) continue;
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
				if (Hi_ReadFromDwy.ReturnLayerNameByID(line.nObjID) != "基础梁集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxDiLiangDimJiZhong) continue;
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
				Hi_JLBeamTip tip = new Hi_JLBeamTip();
				tip.nID = id;
				if (dicTexts.ContainsKey(id))
				{
					tip.SText = dicTexts[id];
				}
				if (dicLines.ContainsKey(id))
				{
					tip.TipLine = dicLines[id];
				}
				if (dicNo.ContainsKey(id))
				{
					// The slot-4 string of the first line for this key is stored in DJNo.
					tip.DJNo = dicNo[id];
				}

				m_JLBeamTips.Add(tip);
			}
		}

		/// <summary>
		/// Keeps dimensions on layer "基础构件标注" whose slot 0 reads 32 and whose slot 2 is not -10000,
		/// in input order.
		/// </summary>
		private void CreateJLBeamDims(Hi_CstDwyInfo cstDwy)
		{
			m_JLBeamDims.Clear();
			List<Hi_DrawDim> lstDim = cstDwy.ReturnDim();
			foreach (Hi_DrawDim dim in lstDim)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID) != "基础构件标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 0) != 32) continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 2) == -10000) continue;
				m_JLBeamDims.Add(dim);
			}
		}

		private List<Hi_JLBeamTip> m_JLBeamTips = new List<Hi_JLBeamTip>();
		private List<Hi_DrawDim> m_JLBeamDims = new List<Hi_DrawDim>();

		public int ReturnTipsNum()
		{
			return m_JLBeamTips.Count;
		}

		/// <summary>
		/// Returns the internal list, so caller edits persist.
		/// </summary>
		public List<Hi_JLBeamTip> ReturnTips()
		{
			return m_JLBeamTips;
		}

		public List<Hi_DrawDim> ReturnJLBeamDims()
		{
			return m_JLBeamDims;
		}
	}
}
