/*
 * Keeps the text objects from the loaded drawing data that sit on layer "基础总说明", read 86 in JCPLAN
 * xdata slot 0, and do not read -10000 in slot 2, in the order the data lists them.
 */
using System.Collections.Generic;

using RevitMiddle;

namespace RevitData
{
	public class Hi_JCPLanDwyDetail
	{
		public static Hi_JCPLanDwyDetail LoadInfo()
		{
			Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
			Hi_JCPLanDwyDetail detail = new Hi_JCPLanDwyDetail();
			detail.CreateDetailTips(cstDwy);
			return detail;
		}

		private void CreateDetailTips(Hi_CstDwyInfo cstDwy)
		{			
			m_DetailTips.Clear();
			List<Hi_DrawText> lstText = cstDwy.ReturnText();
			foreach (Hi_DrawText text in lstText)
			{
				// Each test skips the text on failure, so a text is kept only if all three pass;
				// the layer test comes first, so xdata is read only for texts on that layer.
				if (Hi_ReadFromDwy.ReturnLayerNameByID(text.nObjID) != "基础总说明") continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 0) != 86) continue;
				if (Hi_ReadFromDwy.ReturnXDataInt(text.nObjID, "JCPLAN", 2) == -10000) continue;
				m_DetailTips.Add(text);
			}
		}

		private List<Hi_DrawText> m_DetailTips = new List<Hi_DrawText>();

		public int ReturnDetailTipsNum()
		{
			return m_DetailTips.Count;
		}

		/// <summary>
		/// Hands out the internal list itself, so anything a caller adds or removes stays in this
		/// object.
		/// </summary>
		public List<Hi_DrawText> ReturnDetailTips()
		{
			return m_DetailTips;
		}
	}
}
