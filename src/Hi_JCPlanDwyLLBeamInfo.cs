/*
 * Loads the drawing data and builds annotation tips, grouped by the JCPLAN slot-1 integer, plus a
 * flat list of dimensions. Objects are selected by layer name and a slot-0 type code, and those
 * that read -10000 in the tested slot are dropped. LoadInfo runs both builders on one new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitGeo;
using RevitMiddle;

namespace RevitData
{
	public class Hi_JCPlanDwyLLBeamInfo
	{
		public static Hi_JCPlanDwyLLBeamInfo LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPlanDwyLLBeamInfo lLBeamInfo = new Hi_JCPlanDwyLLBeamInfo();
			lLBeamInfo.CreateTips(cstDwy);
			lLBeamInfo.CreateDims(cstDwy);
			return lLBeamInfo;
		}

		/// <summary>
		/// Matching texts accumulate per key, and only the first line per key and its slot-4 string
		/// are kept. For example, texts with keys 2, 2, 6 and lines with keys 6, 8 yield tips 2, 6,
		/// 8 in that order. Tip 2 has two texts and no line, and tip 8 has a line only.
		/// </summary>
		private void CreateTips(Hi_CstDwyInfo cstDwy)
		{
			m_LLBeamTips.Clear();
			List<int> ids = new List<int>();

			Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "基础梁集中标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxLaLiangDimJiZhong) continue;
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
				if (Hi_ReadFromDwy.ReturnXDataInt(line.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxLaLiangDimJiZhong) continue;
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
				// Records use the Hi_JLBeamTip type, and the slot-4 string goes into its DJNo
				// field.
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
					tip.DJNo = dicNo[id];
				}

				m_LLBeamTips.Add(tip);
			}
		}

		/// <summary>
		/// Dimensions are kept individually, filtered on layer "基础构件标注", slot 0 equal to 32 and
		/// slot 2 not -10000.
		/// </summary>
		private void CreateDims(Hi_CstDwyInfo cstDwy)
		{
			m_LLBeamDims.Clear();
			List<Hi_DrawDim> lstDim = cstDwy.ReturnDim();
			foreach (Hi_DrawDim dim in lstDim)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID) != "基础构件标注") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 0) != 32) continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 2) == -10000) continue;
				m_LLBeamDims.Add(dim);
			}
		}

		private List<Hi_JLBeamTip> m_LLBeamTips = new List<Hi_JLBeamTip>();
		private List<Hi_DrawDim> m_LLBeamDims = new List<Hi_DrawDim>();

		public int ReturnTipsNum()
		{
			return m_LLBeamTips.Count;
		}

		/// <summary>
		/// Returns the internal list rather than a copy.
		/// </summary>
		public List<Hi_JLBeamTip> ReturnTips()
		{
			return m_LLBeamTips;
		}

		public List<Hi_DrawDim> ReturnLLBeamDims()
		{
			return m_LLBeamDims;
		}
	}
}
