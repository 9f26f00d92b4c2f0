/*
 * Collects the column annotation objects of the current drawing and groups them into one label
 * record per column ID, which is read from index 4 of each object's "RcPlan" extended data.
 * LoadColumnDwyInfo runs four read passes over texts, curves, dimensions and polycurves. Each pass
 * sorts objects by layer name, and sometimes subtype, into dictionaries keyed by that ID. Objects
 * for which the ID lookup returns -10000 are skipped. InfoCollect must run after all four passes,
 * because it joins their dictionaries into Hi_ColumnCstLabel records. After that, the base map
 * loads, and callers query labels by ID or list the IDs.
 */
using Newtonsoft.Json;
using RevitGeo;
using RevitMiddle;
using RevitTool;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// 柱墙图及板图的标注信息, 用于生成配筋表, 仅包含信息存储
    /// </summary>
    public class Hi_ColumnCstLabel
    {
        /// <summary>
        /// Column ID that keys every dictionary in Hi_CstColumnDwyInfo; InfoCollect sets it from
        /// the concentrated-label key.
        /// </summary>
        public int nCntColID;
        public Hi_DrawText Name;                                         // 名字 z1, 柱号
        public Hi_DrawText Section;                                  	// 截面信息
        public Hi_DrawText MainBar;                                  	// 主筋信息
        public Hi_DrawText HoopBar;                                  	// 箍筋信息
        public Hi_DrawText NodeCore;                                 	// 节点核心区箍筋信息
        public Hi_DrawText MainBarB;                                 	// 原位标注：柱截面尺寸(b)
        public Hi_DrawText MainBarH;                                 	// 原位标注：柱截面尺寸(h)
        public Hi_DrawCurve cvLine;                                  	// 柱线
        /// <summary>
        /// InfoCollect sets this true only when the column has at least two concentrated-label
        /// texts; with a single text only Name is filled.
        /// </summary>
        public bool bIsDetail;                                       	// 名字和详细配筋信息是否是合起来的
        /// <summary>
        /// Built from the end point of the first arc segment of each main-bar polycurve; null when
        /// the column has no main-bar polycurve.
        /// </summary>
        public List<Hi_DrawXYZ> DwMainBar;                           	//插筋 
        public List<Hi_DrawPolyCurve> DwHoopBar;                     	//箍筋 
        public List<Hi_DrawDim> Dim;
    }

    /// <summary>
    /// 柱图纸信息
    /// </summary>
    public class Hi_CstColumnDwyInfo
    {
        /// <summary>
        /// 提取柱图纸信息
        /// </summary>
        public static Hi_CstColumnDwyInfo LoadColumnDwyInfo()
        {
            // The read passes below only fill the dictionaries; InfoCollect depends on all of them
            // having run first.
            Hi_CstDwyInfo cstInfo = Hi_CstDwyInfo.LoadCstDwyInfo();
            Hi_CstColumnDwyInfo dInfo = new Hi_CstColumnDwyInfo();
            dInfo.ReadTextInfo(cstInfo);
            dInfo.ReadCurveInfo(cstInfo);
            dInfo.ReadDimInfo(cstInfo);
            dInfo.ReadPolyCurveInfo(cstInfo);
            dInfo.InfoCollect();
            dInfo.m_BaseMap.LoadInfo();
            return dInfo;
        }




        /// <summary>
        /// Returns null for an ID with no text on the concentrated-label layer, since only those
        /// IDs get a record.
        /// </summary>
        public Hi_ColumnCstLabel ReturnColLabelByCntColID(int nCntColID)
        {
            if (m_dColConLab.ContainsKey(nCntColID))
            {
                return m_dColConLab[nCntColID];
            }
            return null;
        }

        public Hi_CstBaseMapInfo ReturnBaseMap()
        {
            return m_BaseMap;
        }

        /// <summary>
        /// Lists only the IDs that had concentrated-label text, because InfoCollect iterates dtCon
        /// alone.
        /// </summary>
        public List<int> ReturnCntColIDOnCurDraw()
        {
            return m_dColConLab.Keys.ToList<int>();
        }

        /// <summary>
        /// 读取标注图层的信息
        /// </summary>
        /// <param name="cstDwy"></param>
        private void ReadTextInfo(Hi_CstDwyInfo cstDwy)
        {
            foreach (Hi_DrawText dText in cstDwy.ReturnText())
            {
                // Index 4 of the RcPlan data is the column ID shared by every object of one
                // column; index 3 is read below as the subtype.
                int l_CntID = Hi_ReadFromDwy.ReturnXDataInt(dText.nObjID, "RcPlan", 4); //ID
                if (l_CntID == -10000)
                {

                    continue;
                }
                string lName = Hi_ReadFromDwy.ReturnLayerNameByID(dText.nObjID);
                // Texts are appended in the order ReturnText yields them, and InfoCollect assigns
                // fields by position, so that order decides which text becomes Name, Section and
                // so on.
                if (lName == "柱集中标注")
                {
                    if (!dtCon.ContainsKey(l_CntID))
                    {
                        dtCon.Add(l_CntID, new List<Hi_DrawText>());
                    }
                    dtCon[l_CntID].Add(dText);
                }
                else if (lName == "柱原位标注") //柱原位标注
                {
                    int l_SubType = Hi_ReadFromDwy.ReturnXDataInt(dText.nObjID, "RcPlan", 3); //Subtype

                    // For each of B and H only the first text seen per ID is kept; later
                    // duplicates are ignored.
                    if (l_SubType == (int)EnumRcXDataKind.kxkcIPLabelB) //第一层按X/B方向配筋,   第二层按Y/H方向配筋
                    {
                        if (!dtMbB.ContainsKey(l_CntID))
                        {
                            dtMbB.Add(l_CntID, dText);
                        }
                    }
                    else if (l_SubType == (int)EnumRcXDataKind.kxkcIPLabelH)
                    {
                        if (!dtMbH.ContainsKey(l_CntID))
                        {
                            dtMbH.Add(l_CntID, dText);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// 读取Curve图层的信息
        /// </summary>
        /// <param name="cstDwy"></param>
        private void ReadCurveInfo(Hi_CstDwyInfo cstDwy)
        {
            foreach (Hi_DrawCurve dCur in cstDwy.ReturnLine())
            {
                int l_CntID = Hi_ReadFromDwy.ReturnXDataInt(dCur.nObjID, "RcPlan", 4); //ID
                if (l_CntID == -10000)
                {

                    continue;
                }
                string lName = Hi_ReadFromDwy.ReturnLayerNameByID(dCur.nObjID);
                // Only the first leader curve per ID is kept.
                if (lName == "柱标注引线")
                {
                    if (!dtConLn.ContainsKey(l_CntID))
                    {
                        dtConLn.Add(l_CntID, dCur);
                    }
                }
            }
            return;
        }


        private void ReadDimInfo(Hi_CstDwyInfo cstInfo)
        {
            foreach (Hi_DrawDim dDim in cstInfo.ReturnDim())
            {
                int l_CntID = Hi_ReadFromDwy.ReturnXDataInt(dDim.nObjID, "RcPlan", 4); //ID
                if (l_CntID == -10000)
                {

                    continue;
                }
                string lName = Hi_ReadFromDwy.ReturnLayerNameByID(dDim.nObjID);
                // Dimensions whose ID is 0 are excluded as well as the -10000 ones.
                if (lName == "柱尺寸标注" && l_CntID != 0)
                {
                    if (!dtColDim.ContainsKey(l_CntID))
                    {
                        dtColDim.Add(l_CntID, new List<Hi_DrawDim>());
                    }
                    dtColDim[l_CntID].Add(dDim);
                }
            }
        }

        private void ReadPolyCurveInfo(Hi_CstDwyInfo cstInfo)
        {
            foreach (Hi_DrawPolyCurve dPoly in cstInfo.ReturnPoly())
            {
                int l_CntID = Hi_ReadFromDwy.ReturnXDataInt(dPoly.nObjID, "RcPlan", 4); //ID
                if (l_CntID == -10000)
                {

                    continue;
                }
                string lName = Hi_ReadFromDwy.ReturnLayerNameByID(dPoly.nObjID);
                // The subtype is read for every polycurve, but one is collected only when both its
                // layer and its subtype match.
                int l_SubType = Hi_ReadFromDwy.ReturnXDataInt(dPoly.nObjID, "RcPlan", 3); //Subtype
                if (lName == "柱纵筋")
                {
                    if (l_SubType == (int)EnumRcXDataKind.kxkcMainBar)//柱纵筋
                    {
                        if (!dtColMainBar.ContainsKey(l_CntID))
                        {
                            dtColMainBar.Add(l_CntID, new List<Hi_DrawPolyCurve>());
                        }
                        dtColMainBar[l_CntID].Add(dPoly);
                    }
                }
                else if (lName == "柱箍筋")
                {
                    if (l_SubType == (int)EnumRcXDataKind.kxkcHoopBar)//箍筋
                    {
                        if (!dtColHoopBar.ContainsKey(l_CntID))
                        {
                            dtColHoopBar.Add(l_CntID, new List<Hi_DrawPolyCurve>());
                        }
                        dtColHoopBar[l_CntID].Add(dPoly);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one label per concentrated-label ID by position. For example, 3 texts give Name,
        /// Section and MainBar with bIsDetail true. 1 text gives only Name, and bIsDetail stays
        /// false.
        /// </summary>
        private void InfoCollect()
        {
            //逐个收集
            //从集中标注开始吧，按CntID
            foreach (int l_CntID in dtCon.Keys)
            {
                Hi_ColumnCstLabel iCstLab = new Hi_ColumnCstLabel();
                iCstLab.nCntColID = l_CntID;
                if (dtCon.ContainsKey(l_CntID))
                {
                    List<Hi_DrawText> lDText = dtCon[l_CntID];
                    int l_cnt = lDText.Count;
                    if (l_cnt > 0)
                    {
                        iCstLab.Name = lDText[0];
                        if (l_cnt > 1)
                        {
                            iCstLab.Section = lDText[1];
                            if (l_cnt > 2)
                            {
                                iCstLab.MainBar = lDText[2];
                            }
                            if (l_cnt > 3)
                            {
                                iCstLab.HoopBar = lDText[3];
                            }
                            if (l_cnt > 4)
                            {
                                iCstLab.NodeCore = lDText[4];
                            }

                            iCstLab.bIsDetail = true;
                        }
                    }
                }

                // B/H texts, leaders, dimensions and bars whose ID has no concentrated-label entry
                // are never copied into any record.
                if (dtMbB.ContainsKey(l_CntID))
                {
                    iCstLab.MainBarB = dtMbB[l_CntID];
                }

                if (dtMbH.ContainsKey(l_CntID))
                {
                    iCstLab.MainBarH = dtMbH[l_CntID];
                }

                if (dtConLn.ContainsKey(l_CntID))
                {
                    iCstLab.cvLine = dtConLn[l_CntID];
                }

                if (dtColDim.ContainsKey(l_CntID))
                {
                    // The record holds the same list object as dtColDim, not a copy.
                    iCstLab.Dim = dtColDim[l_CntID];
                }

                if (dtColHoopBar.ContainsKey(l_CntID))
                {
                    iCstLab.DwHoopBar = dtColHoopBar[l_CntID];
                }
                if (dtColMainBar.ContainsKey(l_CntID))
                {
                    List<Hi_DrawPolyCurve> iColMainBar = dtColMainBar[l_CntID];
                    iCstLab.DwMainBar = new List<Hi_DrawXYZ>();
                    // Polycurves with no segments or whose first segment is not an arc add no
                    // point.
                    foreach (Hi_DrawPolyCurve lin in iColMainBar)
                    {
                        Mi_PolyCurve iPc = lin.Pc;
                        if (iPc.SegNum > 0)
                        {
                            Mi_Arc dArc = iPc.GetSegCurve(0) as Mi_Arc;
                            if (dArc != null)
                            {
                                Hi_DrawXYZ dXyz = new Hi_DrawXYZ();
                                dXyz.nObjID = lin.nObjID;
                                // The start width of the first segment, cast to int, so any
                                // fractional part is truncated.
                                dXyz.nRad = (int)lin.dWidthS[0];
                                dXyz.pt = dArc.EndPointC;
                                iCstLab.DwMainBar.Add(dXyz);
                            }
                        }
                    }
                }
                // Dictionary.Add throws on an existing key; LoadColumnDwyInfo calls this once on a
                // fresh instance, where each dtCon key appears once.
                m_dColConLab.Add(l_CntID, iCstLab);
            }

        }

        Hi_CstBaseMapInfo m_BaseMap = new Hi_CstBaseMapInfo();
        Dictionary<int, Hi_ColumnCstLabel> m_dColConLab = new Dictionary<int, Hi_ColumnCstLabel>();
        /// <summary>
        /// Texts per column ID, filled by ReadTextInfo and read by InfoCollect; every other
        /// dictionary below is joined against these keys.
        /// </summary>
        Dictionary<int, List<Hi_DrawText>> dtCon = new Dictionary<int, List<Hi_DrawText>>(); // 集中标注
        Dictionary<int, Hi_DrawText> dtMbB = new Dictionary<int, Hi_DrawText>(); // 原位标注B
        Dictionary<int, Hi_DrawText> dtMbH = new Dictionary<int, Hi_DrawText>(); // 原位标注H
        Dictionary<int, Hi_DrawCurve> dtConLn = new Dictionary<int, Hi_DrawCurve>(); // 引线
        Dictionary<int, List<Hi_DrawDim>> dtColDim = new Dictionary<int, List<Hi_DrawDim>>(); // 尺寸标注
        Dictionary<int, List<Hi_DrawPolyCurve>> dtColHoopBar = new Dictionary<int, List<Hi_DrawPolyCurve>>(); // 柱箍筋
        Dictionary<int, List<Hi_DrawPolyCurve>> dtColMainBar = new Dictionary<int, List<Hi_DrawPolyCurve>>();// 柱主筋
    }

}
