/*
 * Collects column pier annotations from a construction drawing: tips (texts, a leader line and a
 * label), outlines (all polylines sharing an ID), and dimension entities. Each builder filters
 * entities by layer name and by the kind in JCPLAN XData slot 0, and skips IDs equal to -10000.
 * LoadInfo runs the builders once on a freshly loaded drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;
using RevitTool;
using RevitGeo;


namespace RevitData
{
    public class Hi_JCPlanDwyZDInfo
    {
        /// <summary>
        /// Each call builds a new instance. The Clear calls inside the builders only matter if a
        /// builder runs twice on the same object.
        /// </summary>
        public static Hi_JCPlanDwyZDInfo LoadInfo()
        {
            Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
            Hi_JCPlanDwyZDInfo jc = new Hi_JCPlanDwyZDInfo();
            jc.CreateZDTips(cstDwy);
            jc.CreateZDOutlines(cstDwy);
            jc.CreateZDDims(cstDwy);
            return jc;
        }

        private void CreateZDTips(Hi_CstDwyInfo cstDwy)
        {
            // Clearing first means a repeated call rebuilds the tips rather than appending to
            // them.
            m_ZDTips.Clear();

            //柱墩
            List<int> ids = new List<int>();
            Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
            foreach (Hi_DrawText txt in cstDwy.ReturnText())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(txt.nObjID);
                if (layerName != "柱墩集中标注")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxColPierDimJiZhong)
                {
                    continue;
                }
                // Column piers take the ID from XData slot 1, whereas raft tips use slot 2.
                int nID = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }
                if (!dicTexts.ContainsKey(nID))
                {
                    List<Hi_DrawText> texts = new List<Hi_DrawText>();
                    dicTexts.Add(nID, texts);
                }
                dicTexts[nID].Add(txt);
                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            Dictionary<int, Hi_DrawCurve> dicLines = new Dictionary<int, Hi_DrawCurve>();
            Dictionary<int, string> dicLable = new Dictionary<int, string>();
            foreach (Hi_DrawCurve curve in cstDwy.ReturnLine())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                if (layerName != "柱墩集中标注")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxColPierDimJiZhong)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }

                // The first line per ID supplies the leader line and the slot 4 label, and later
                // lines with that ID are ignored except for registering the ID.
                if (!dicLines.ContainsKey(nID))
                {
                    dicLines.Add(nID, curve);
                }

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }

                string lable = Hi_ReadFromDwy.ReturnXDataString(curve.nObjID, "JCPLAN", 4);
                if (!dicLable.ContainsKey(nID))
                {
                    dicLable.Add(nID, lable);
                }
            }

            // One tip per ID in first-seen order. SText, TipLine or ZDNo stays null when that part
            // was not found.
            foreach (int nID in ids)
            {
                Hi_ZDTip tip = new Hi_ZDTip();
                tip.nID = nID;
                if (dicTexts.ContainsKey(nID))
                {
                    tip.SText = dicTexts[nID];
                }
                if (dicLines.ContainsKey(nID))
                {
                    tip.TipLine = dicLines[nID];
                }
                if (dicLable.ContainsKey(nID))
                {
                    tip.ZDNo = dicLable[nID];
                }
                m_ZDTips.Add(tip);
            }

        }

        private void CreateZDOutlines(Hi_CstDwyInfo cstDwy)
        {
            //柱墩
            m_ZDPolyCurves.Clear();
            List<int> ids = new List<int>();
            Dictionary<int, List<Hi_DrawPolyCurve>> dicPolys = new Dictionary<int, List<Hi_DrawPolyCurve>>();
            foreach (Hi_DrawPolyCurve curve in cstDwy.ReturnPoly())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                if (layerName != "柱墩")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxColPier)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }

                // Unlike the raft outlines, every polyline for an ID is kept, so one pier may have
                // several outlines.
                if (!dicPolys.ContainsKey(nID))
                {
                    List<Hi_DrawPolyCurve> curves = new List<Hi_DrawPolyCurve>();
                    dicPolys.Add(nID, curves);
                }

                dicPolys[nID].Add(curve);

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            foreach (int nID in ids)
            {
                Hi_ZDPolyCurve pc = new Hi_ZDPolyCurve();
                pc.nID = nID;
                if (dicPolys.ContainsKey(nID))
                {
                    pc.polyCurves = dicPolys[nID];
                }
                m_ZDPolyCurves.Add(pc);
            }
        }

        /// <summary>
        /// Keeps dimension entities on the component-annotation layer whose kind matches. The slot
        /// 2 ID is used only to drop -10000 entries and is not stored with the dimension.
        /// </summary>
        private void CreateZDDims(Hi_CstDwyInfo cstDwy)
        {
            //柱墩
            m_ZDDims.Clear();
            foreach (Hi_DrawDim dim in cstDwy.ReturnDim())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID);
                if (layerName != "基础构件标注")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxColPierDimYuanWei)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "JCPLAN", 2);
                if (nID == -10000)
                {
                    continue;
                }
                
                m_ZDDims.Add(dim);
            }
        }

       
        /// <summary>
        /// All three getters return the internal lists themselves, not copies.
        /// </summary>
        public int ReturnZDTipsNum() { return m_ZDTips.Count; }
        public List<Hi_ZDTip> ReturnZDTips() { return m_ZDTips; }

        public int ReturnZDCurvesNum() { return m_ZDPolyCurves.Count; }
        public List<Hi_ZDPolyCurve> ReturnZDPolyCurves() { return m_ZDPolyCurves; }

        public List<Hi_DrawDim> ReturnZDDims() { return m_ZDDims; }

        private List<Hi_ZDTip> m_ZDTips = new List<Hi_ZDTip>();
        private List<Hi_ZDPolyCurve> m_ZDPolyCurves = new List<Hi_ZDPolyCurve>();
        private List<Hi_DrawDim> m_ZDDims = new List<Hi_DrawDim>();

    }
}
