/*
 * Pairs each polyline with a text on layer "桩" by the JCPLAN slot-1 integer, after checking the
 * slot-0 type code and skipping objects that read -10000 in slot 1. It yields one Hi_PileInfo per
 * distinct key, in first-seen order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;

namespace RevitData
{
	public class Hi_JCPlanDwyPileInfo
	{
		public static Hi_JCPlanDwyPileInfo LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPlanDwyPileInfo pileInfo = new Hi_JCPlanDwyPileInfo();
			pileInfo.CreatePileInfo(cstDwy);
			return pileInfo;
		}

		private void CreatePileInfo(Hi_CstDwyInfo cstDwy)
		{
			m_PileInfo.Clear();
			List<int> ids = new List<int>();

			Dictionary<int, Hi_DrawPolyCurve> dicPoly = new Dictionary<int, Hi_DrawPolyCurve>();
			List<Hi_DrawPolyCurve> lstPoly = cstDwy.ReturnPoly();
			foreach(Hi_DrawPolyCurve poly in lstPoly)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(poly.nObjID) != "桩") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxPile) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				// For each key, only the first polyline and, below, the first text are kept; later
				// ones with the same key are ignored.
				if (!dicPoly.ContainsKey(id))
				{
					dicPoly.Add(id, poly);
				}
				if (!ids.Contains(id))
					ids.Add(id);
			}

			Dictionary<int, Hi_DrawText> dicText = new Dictionary<int, Hi_DrawText>();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "桩") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != (int)JcDetail_XData_Name.kjdxPile) continue;
				int id = Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 1);
				if (id == -10000) continue;
				if (!dicText.ContainsKey(id))
				{
					dicText.Add(id, text);
				}

				// A key found only among texts is still added, so its record has No set and no
				// polyCurve.
				if (!ids.Contains(id))
					ids.Add(id);
			}

			foreach (int id in ids)
			{
				Hi_PileInfo pile = new Hi_PileInfo();
				pile.nID = id;
				if (dicPoly.ContainsKey(id))
				{
					pile.polyCurve = dicPoly[id];
				}
				if (dicText.ContainsKey(id))
				{
					pile.No = dicText[id];
				}
				m_PileInfo.Add(pile);
			}
		}

		private List<Hi_PileInfo> m_PileInfo = new List<Hi_PileInfo>();

		public int ReturnPilesNum()
		{
			return m_PileInfo.Count;
		}

		/// <summary>
		/// Returns the internal list, so caller changes persist.
		/// </summary>
		public List<Hi_PileInfo> ReturnPiles()
		{
			return m_PileInfo;
		}
	}
}
