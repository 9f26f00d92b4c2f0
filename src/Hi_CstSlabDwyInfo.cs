/*
 * Sorts the entities of a slab drawing into slab reinforcement records: negative bars,
 * marker-style and line-style positive bars, strip labels, strip outlines and keyless label tips.
 * Most grouping passes read each entity's layer name and its integer "SlabDrawing" extended-data
 * value through Hi_ReadFromDwy, treat -10000 as no key, and use the value as the key that ties one
 * bar's texts, curves, polylines and dimensions together. A static loader fills a drawing
 * container, always builds negative bars, then runs the positive-bar builders chosen by a mode of
 * 0, 1 or 2. Results stay in private lists read through paired count and index accessors. Keys are
 * kept in first-seen order, which fixes the order of the records and so the indices the accessors
 * take.
 */
using RevitGeo;
using RevitMiddle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// The static loaders create an instance and run the private builders on it; an instance from
    /// the constructor alone has empty lists, an unloaded base map and m_bLenIsDim false.
    /// </summary>
    public class Hi_CstSlabDwyInfo
    {
        public Hi_CstSlabDwyInfo()
        {

        }
        /// <summary>
        /// Reads the drawing through Hi_CstDwyInfo.LoadCstDwyInfo and lets GetDrawType choose the
        /// mode. Mode 0 runs only the marker-style positive builder, mode 2 only the line-style
        /// one, and mode 1 runs both. Negative bars are built first because they do not depend on
        /// the mode; the base map is loaded last, and only in this loader.
        /// </summary>
        public static Hi_CstSlabDwyInfo LoadSlabDwyInfo()
        {
            Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
            Hi_CstSlabDwyInfo cstSlabDwy = new Hi_CstSlabDwyInfo();

            cstSlabDwy.CreateSlabNegRebar(cstDwy);//创建板负筋
            int nMethod = cstSlabDwy.GetDrawType(cstDwy);
            if (nMethod == 0 || nMethod == 1)
            {
                cstSlabDwy.CreateSlabPosRebar(cstDwy);//创建板正筋
            }
            if (nMethod == 1 || nMethod == 2)
            {
                // nMethod == 2 passes true because no marker-style pass runs in that mode to
                // gather strip labels and column-strip outlines. In mode 1 it passes false, so
                // each label and outline is added once, by CreateSlabPosRebar.
                cstSlabDwy.CreateSlabPosRebarLn(cstDwy, nMethod == 2);//创建板正筋（线型）
            }
            cstSlabDwy.m_BaseMap.LoadInfo();
            return cstSlabDwy;
        }
        /// <summary>
        /// Same grouping as LoadSlabDwyInfo, but over entity lists supplied by the caller and with
        /// the mode given rather than detected. Any mode other than 0, 1 or 2 builds negative bars
        /// only. Layer names and SlabDrawing values are still looked up through Hi_ReadFromDwy by
        /// each entity's nObjID, so an entity counts only if that lookup gives its ID one of the
        /// expected layer names.
        /// </summary>
        public static Hi_CstSlabDwyInfo LoadSlabDwyInfoByList(
            int nBarDrawMethodRvt,
            List<Hi_DrawPolyCurve> polycvrList,
            List<Hi_DrawText> textList, List<Hi_DrawText> mtextList,
            List<Hi_DrawCurve> cvrList, List<Hi_DrawDim> dimList)
        {
            // The new empty lists are replaced just below by the caller's lists themselves, not
            // copies, except the hatch list, which stays empty; a null argument replaces its empty
            // list with null.
            Hi_CstDwyInfo cstDwy = new Hi_CstDwyInfo();
            cstDwy.m_Cvs = new List<Hi_DrawCurve>();
            cstDwy.m_Pcs = new List<Hi_DrawPolyCurve>();
            cstDwy.m_Hatch = new List<Hi_DrawHatch>();
            cstDwy.m_DwTxt = new List<Hi_DrawText>();
            cstDwy.m_DwMTxt = new List<Hi_DrawText>();
            cstDwy.m_Dim = new List<Hi_DrawDim>();

            cstDwy.m_Cvs = cvrList;
            cstDwy.m_Pcs = polycvrList;
            cstDwy.m_DwTxt = textList;
            cstDwy.m_DwMTxt = mtextList;
            cstDwy.m_Dim = dimList;
            Hi_CstSlabDwyInfo cstSlabDwy = new Hi_CstSlabDwyInfo();

            cstSlabDwy.CreateSlabNegRebar(cstDwy);//创建板负筋

            int nMethod = nBarDrawMethodRvt;
            if (nMethod == 0 || nMethod == 1)
            {
                cstSlabDwy.CreateSlabPosRebar(cstDwy);//创建板正筋
            }
            if (nMethod == 1 || nMethod == 2)
            {
                cstSlabDwy.CreateSlabPosRebarLn(cstDwy, nMethod == 2);//创建板正筋（线型）
            }
            return cstSlabDwy;
        }
        /// <summary>
        /// Returns 0, 1 or 2 in two stages. First, any single-line or multi-line text on "楼板正筋文字"
        /// containing "LB", "X" or "Y" (case-sensitive) sets bLBFlag. With the flag set, the result
        /// is 1 if some polyline on "楼板正筋钢筋" has a SlabDrawing value other than -10000, else 0.
        /// Without it, the result is 1 if some arc on the text layer has such a value, else 2.
        /// Example: a text "LB1" plus a keyed bar polyline gives 1; no matching text and no keyed
        /// arc gives 2.
        /// </summary>
        public int GetDrawType(Hi_CstDwyInfo cstDwy)
        {
            //首先判断是否是LB or LN模式
            bool bLBFlag = false;
            bool bLineType = false;
            IEnumerator<Hi_DrawText> eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    Hi_DrawText drawText = eTextEnumor.Current;
                    if (drawText.strValue.Contains("LB")|| drawText.strValue.Contains("X") || drawText.strValue.Contains("Y"))
                    {
                        bLBFlag = true;
                        break;
                    }
                }
            }
            // Runs even when the single-line pass already set the flag. The break below leaves
            // only the inner loop over lines, so later multi-line texts are still visited, and
            // none of them can clear the flag.
            foreach (Hi_DrawText drawText in cstDwy.ReturnMText())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(drawText.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    for (int i = 0; i < drawText.strMtValue.Count; i++)
                    {
                        string strValue = drawText.strMtValue[i];
                        if (strValue.Contains("LB")|| strValue.Contains("X") || strValue.Contains("Y"))
                        {
                            bLBFlag = true;
                            break;
                        }
                    }
                }
            }
            if (bLBFlag)
            {
                IEnumerator<Hi_DrawPolyCurve> ePolyCvrEnumor = cstDwy.ReturnPoly().GetEnumerator();
                while (ePolyCvrEnumor.MoveNext())
                {
                    string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(ePolyCvrEnumor.Current.nObjID);
                    if (strlayerName == "楼板正筋钢筋")
                    {
                        int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(ePolyCvrEnumor.Current.nObjID, "SlabDrawing", 0);
                        // Only whether a key is present matters, not its value; one keyed bar
                        // polyline is enough for 1.
                        if (nXdataSlabDrawing != -10000)
                        {
                            return 1;//创建线型
                        }
                    }
                }
                return 0;
            }

            IEnumerator<Hi_DrawCurve> eCurvEnumor = cstDwy.ReturnLine().GetEnumerator();
            while (eCurvEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eCurvEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eCurvEnumor.Current.nObjID, "SlabDrawing", 0);
                    // Only arcs count; keyed straight curves on this layer leave the result at 2.
                    if (nXdataSlabDrawing != -10000 && eCurvEnumor.Current.Cv.IsArc)
                    {
                        bLineType = true;
                        break;
                    }
                }
            }
            if (bLineType)
            {
                return 1;//创建线型
            }

            return 2;
        }
        /// <summary>
        /// Gathers, per SlabDrawing key, the number text and number curve (both on "楼板负筋编号"), the
        /// bar text, the bar polyline and every dimension, then builds one Hi_SlabCstNegRebar per
        /// key. For the single slots, the first entity seen for a key wins and later ones are
        /// dropped; dimensions accumulate in encounter order. A key found in any pass yields a
        /// record even if its other slots stay unset, e.g. a key seen only on a dimension gives a
        /// record holding just Dim.
        /// </summary>
        private void CreateSlabNegRebar(Hi_CstDwyInfo cstDwy)
        {
            // Keys in first-seen order across all the passes below; the Contains checks keep each
            // key once, and this order becomes the order of m_dSbNegRebar.
            List<int> AllIdxs = new List<int>();
            //负筋编号
            Dictionary<int,Hi_DrawText> gViDrawText = new Dictionary<int, Hi_DrawText>();
            IEnumerator<Hi_DrawText> eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋编号")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViDrawText.ContainsKey(nXdataSlabDrawing))
                        {
                            gViDrawText.Add(nXdataSlabDrawing, eTextEnumor.Current);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }
            //负筋线段
            Dictionary<int,Hi_DrawCurve> gViCurves= new Dictionary<int, Hi_DrawCurve>();
            // Curves share the number layer with the number texts; they are told apart by entity
            // kind, since each pass walks only one of the container's lists.
            IEnumerator<Hi_DrawCurve> eCurvEnumor = cstDwy.ReturnLine().GetEnumerator();
            while (eCurvEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eCurvEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋编号")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eCurvEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViCurves.ContainsKey(nXdataSlabDrawing))
                        {
                            gViCurves.Add(nXdataSlabDrawing, eCurvEnumor.Current);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }
            //负筋文字
            Dictionary<int,Hi_DrawText> gViBarTexts= new Dictionary<int, Hi_DrawText>();
            eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋文字")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViBarTexts.ContainsKey(nXdataSlabDrawing))
                        {
                            gViBarTexts.Add(nXdataSlabDrawing,eTextEnumor.Current);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }
            //负筋直线
            Dictionary<int,Hi_DrawPolyCurve> gViBarCurves= new Dictionary<int, Hi_DrawPolyCurve>();
            IEnumerator<Hi_DrawPolyCurve> ePolyCvrEnumor = cstDwy.ReturnPoly().GetEnumerator();
            while (ePolyCvrEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(ePolyCvrEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋钢筋")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(ePolyCvrEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViBarCurves.ContainsKey(nXdataSlabDrawing))
                        {
                            gViBarCurves.Add(nXdataSlabDrawing, ePolyCvrEnumor.Current);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }
            //负筋标注
            Dictionary<int,List<Hi_DrawDim>> gViBarDims= new Dictionary<int, List<Hi_DrawDim>>();
            IEnumerator<Hi_DrawDim> eDimEnumor = cstDwy.ReturnDim().GetEnumerator();
            while (eDimEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eDimEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋标注")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eDimEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (gViBarDims.ContainsKey(nXdataSlabDrawing))
                        {
                            gViBarDims[nXdataSlabDrawing].Add(eDimEnumor.Current);
                        }
                        else
                        {
                            List<Hi_DrawDim> eDims = new List<Hi_DrawDim>();
                            eDims.Add(eDimEnumor.Current);
                            gViBarDims.Add(nXdataSlabDrawing, eDims);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }

            //处理负筋标注的表现形式
            if (gViBarDims.Count > 0)
            {
                // Decided before the text-based dimensions below are merged in, so only real
                // dimension entities on "楼板负筋标注" with a key make it true; keyed texts on that
                // layer alone leave it false.
                m_bLenIsDim = true;//负筋长度采用CAD的标注
            }
            else
            {
                m_bLenIsDim = false;//负筋长度采用标注
            }
            // Texts on the dimension layer are wrapped as dimensions whose three points all sit at
            // the text insertion point and whose value is the text string. They are appended after
            // any real dimensions already listed for the same key.
            eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板负筋标注")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(
                        eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        Hi_DrawDim eDim = new Hi_DrawDim();
                        eDim.nObjID = eTextEnumor.Current.nObjID;
                        eDim.nXdata = eTextEnumor.Current.nXdata;
                        eDim.pt1 = new Mi_XYZ(eTextEnumor.Current.TextPt);
                        eDim.pt2 = new Mi_XYZ(eTextEnumor.Current.TextPt);
                        eDim.ptLn = new Mi_XYZ(eTextEnumor.Current.TextPt);
                        eDim.strValue = eTextEnumor.Current.strValue;

                        if (gViBarDims.ContainsKey(nXdataSlabDrawing))
                        {
                            gViBarDims[nXdataSlabDrawing].Add(eDim);
                        }
                        else
                        {
                            List<Hi_DrawDim> eDims = new List<Hi_DrawDim>();
                            eDims.Add(eDim);
                            gViBarDims.Add(nXdataSlabDrawing, eDims);
                        }
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                }
            }

            // Records follow AllIdxs order. Example: number texts keyed 5 and 2, then a bar
            // polyline keyed 7, give records 5, 2, 7, so ReturnSlabNegRebar(2) is the record for
            // key 7.
            foreach (int nID in AllIdxs)
            {
                Hi_SlabCstNegRebar eRebar = new Hi_SlabCstNegRebar();
                eRebar.nID = nID;
                if (gViDrawText.ContainsKey(nID))
                {
                    eRebar.No = gViDrawText[nID];
                }
                if (gViCurves.ContainsKey(nID))
                {
                    eRebar.NoArc = gViCurves[nID];
                }
                if (gViBarTexts.ContainsKey(nID))
                {
                    eRebar.Text = gViBarTexts[nID];
                }
                if (gViBarCurves.ContainsKey(nID))
                {
                    eRebar.RebarLine = gViBarCurves[nID];
                }
                if (gViBarDims.ContainsKey(nID))
                {
                    eRebar.Dim = gViBarDims[nID];
                }
                // A marker with no number text, or one that is not a plain integer, still keeps
                // its bar.
                int.TryParse(eRebar.No.strValue, out _);
                m_dSbNegRebar.Add(eRebar);
            }
        }
        /// <summary>
        /// Builds marker-style positive bars per key from one multi-line text, any number of
        /// single-line texts, one arc and one non-arc curve on "楼板正筋文字". Texts on that layer
        /// without a key become tips instead of being dropped. Texts on "柱上板带标注" become strip
        /// labels, and curves on "柱上板带范围" and "跨中板带范围" become column-strip and mid-span-strip
        /// outlines whatever their key.
        /// </summary>
        private void CreateSlabPosRebar(Hi_CstDwyInfo cstDwy)
        {
            List<int> AllIdxs = new List<int>();
            //知道板编号和MText的键值对 
            Dictionary<int, Hi_DrawText> gViMTexts = new Dictionary<int, Hi_DrawText>();
            // Unlike the multi-line slot, which keeps only the first text per key, every
            // single-line text of a key is kept, in encounter order.
            Dictionary<int, List<Hi_DrawText>> gViSTexts = new Dictionary<int, List<Hi_DrawText>>();
            IEnumerator<Hi_DrawText> eTextEnumor = cstDwy.ReturnMText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViMTexts.ContainsKey(nXdataSlabDrawing))
                        {
                            gViMTexts.Add(nXdataSlabDrawing, eTextEnumor.Current);
                        }

                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                    else
                    {
                        // A keyless text belongs to no bar, but it is still kept as a tip;
                        // multi-line tips are added before single-line ones.
                        Hi_SlabCstTip drawTip = new Hi_SlabCstTip();
                        drawTip.Text = eTextEnumor.Current;
                        m_dSbPosTips.Add(drawTip);
                    }
                }
                else if (strlayerName == "柱上板带标注")
                {
                    Hi_SlabCstPosBoarding info = new Hi_SlabCstPosBoarding();
                    info.Text = eTextEnumor.Current;
                    m_dSbPosBoardings.Add(info);
                }
            }
            //知道板编号和SText的键值对
            eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (!gViSTexts.ContainsKey(nXdataSlabDrawing))
                        {
                            List<Hi_DrawText> vSTexts = new List<Hi_DrawText>();
                            gViSTexts.Add(nXdataSlabDrawing, vSTexts);
                        }
                        gViSTexts[nXdataSlabDrawing].Add(eTextEnumor.Current);
                        if (!AllIdxs.Contains(nXdataSlabDrawing))
                        {
                            AllIdxs.Add(nXdataSlabDrawing);
                        }
                    }
                    else
                    {
                        Hi_SlabCstTip info = new Hi_SlabCstTip();
                        info.Text = eTextEnumor.Current;
                        m_dSbPosTips.Add(info);
                    }
                }
                else if (strlayerName == "柱上板带标注")
                {
                    Hi_SlabCstPosBoarding info = new Hi_SlabCstPosBoarding();
                    info.Text = eTextEnumor.Current;
                    m_dSbPosBoardings.Add(info);
                }
            }

            //知道板编号和板带的键值对
            Dictionary<int, Hi_DrawCurve> gViArcs = new Dictionary<int, Hi_DrawCurve>();
            Dictionary<int, Hi_DrawCurve> gViArrows = new Dictionary<int, Hi_DrawCurve>();
            IEnumerator<Hi_DrawCurve> eCurvEnumor = cstDwy.ReturnLine().GetEnumerator();
            while (eCurvEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eCurvEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")//板编号
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eCurvEnumor.Current.nObjID, "SlabDrawing", 0);
                    // The continue also skips the two strip checks below, but those test other
                    // layer names and so could not match this entity anyway.
                    if (nXdataSlabDrawing == -10000)
                        continue;
                    if (eCurvEnumor.Current.Cv.IsArc)
                    {
                        // Each marker keeps its first arc and its first non-arc curve on this
                        // layer, as the negative-bar loops keep the first.
                        if (!gViArcs.ContainsKey(nXdataSlabDrawing))
                            gViArcs.Add(nXdataSlabDrawing, eCurvEnumor.Current);
                    }
                    else if (!gViArrows.ContainsKey(nXdataSlabDrawing))
                    {
                        gViArrows.Add(nXdataSlabDrawing, eCurvEnumor.Current);
                    }
                    if (!AllIdxs.Contains(nXdataSlabDrawing))
                    {
                        AllIdxs.Add(nXdataSlabDrawing);
                    }
                }
                // Strip outlines are taken without reading SlabDrawing, so they are never tied to
                // a bar.
                if (strlayerName == "柱上板带范围")
                {
                    Hi_SlabBoardingLine colBoarding = new Hi_SlabBoardingLine();
                    colBoarding.Curve = eCurvEnumor.Current;
                    m_dSbColBoarding.Add(colBoarding);
                }
                if (strlayerName == "跨中板带范围")
                {
                    Hi_SlabBoardingLine kmBoarding = new Hi_SlabBoardingLine();
                    kmBoarding.Curve = eCurvEnumor.Current;
                    m_dSbKmBoarding.Add(kmBoarding);
                }

            }
            foreach (int nID in AllIdxs)
            {
                // The key goes into nXdataSlabDrawing; this builder sets no nID. bHasCircle and
                // bHasArror are set only when the matching curve exists, so they record which
                // curve slots were found.
                Hi_SlabCstPosRebar eRebar = new Hi_SlabCstPosRebar();
                if (gViSTexts.ContainsKey(nID))
                {
                    eRebar.SText = gViSTexts[nID];
                }
                if (gViMTexts.ContainsKey(nID))
                {
                    eRebar.MText = gViMTexts[nID];
                }
                if (gViArcs.ContainsKey(nID))
                {
                    eRebar.bHasCircle = true;
                    eRebar.Arc = gViArcs[nID];
                }
                if (gViArrows.ContainsKey(nID))
                {
                    eRebar.bHasArror = true;
                    eRebar.Arror = gViArrows[nID];
                }
                eRebar.nXdataSlabDrawing = nID;
                m_dSbPosRebar.Add(eRebar);
            }
        }
        /// <summary>
        /// Builds line-style bottom bars per marker from the bar polyline, the bar text, the
        /// eccentric "(" text, the number text and the number curve. Strip labels and column-strip
        /// outlines are collected only when bStrips is set, as CreateSlabPosRebar has them in mode 1.
        /// </summary>
        private void CreateSlabPosRebarLn(Hi_CstDwyInfo cstDwy, bool bStrips)
        {
            // Keys in first-seen order across the text, polyline, number-text and number-curve
            // passes; this becomes the order of m_dSbPosRebarLn.
            List<int> AllIdxs = new List<int>();
            Dictionary<int, Hi_DrawText> gViTexts = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawText> gViEccs = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawPolyCurve> gViLines = new Dictionary<int, Hi_DrawPolyCurve>();
            Dictionary<int, Hi_DrawText> gViNoText = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawCurve> gViNoArc = new Dictionary<int, Hi_DrawCurve>();

            //Boarding文本信息
            IEnumerator<Hi_DrawText> eTextEnumor = cstDwy.ReturnMText().GetEnumerator();
            // This multi-line pass only collects strip labels. Multi-line text on the bar text
            // layer is not used in line style, so with bStrips false the pass adds nothing.
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (bStrips && strlayerName == "柱上板带标注")
                {
                    Hi_SlabCstPosBoarding info = new Hi_SlabCstPosBoarding();
                    info.Text = eTextEnumor.Current;
                    m_dSbPosBoardings.Add(info);
                }
            }
            //板编号信息
            eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋文字")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        if (eTextEnumor.Current.strValue.Contains("("))
                        {
                            // Text containing "(" goes to the EccText slot and all other text to
                            // Text. Of several texts of the same kind for one marker, the first
                            // is kept.
                            if (!gViEccs.ContainsKey(nXdataSlabDrawing))
                                gViEccs.Add(nXdataSlabDrawing, eTextEnumor.Current);
                        }
                        else if (!gViTexts.ContainsKey(nXdataSlabDrawing))
                        {
                            gViTexts.Add(nXdataSlabDrawing, eTextEnumor.Current);
                        }
                    }
                    if (nXdataSlabDrawing != -10000 && !AllIdxs.Contains(nXdataSlabDrawing))
                    {
                        AllIdxs.Add(nXdataSlabDrawing);
                    }
                }
                else if (bStrips && strlayerName == "柱上板带标注")
                {
                    Hi_SlabCstPosBoarding info = new Hi_SlabCstPosBoarding();
                    info.Text = eTextEnumor.Current;
                    m_dSbPosBoardings.Add(info);
                }
            }

            //线段
            IEnumerator<Hi_DrawPolyCurve> ePolyCvrEnumor = cstDwy.ReturnPoly().GetEnumerator();
            while (ePolyCvrEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(ePolyCvrEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋钢筋")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(ePolyCvrEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        // Dictionary.Add is used without a ContainsKey check, so a second polyline
                        // on "楼板正筋钢筋" with the same key throws ArgumentException; each key may
                        // have at most one bar polyline. The number-text and number-curve passes
                        // below follow the same rule.
                        gViLines.Add(nXdataSlabDrawing, ePolyCvrEnumor.Current);
                    }
                    if (nXdataSlabDrawing != -10000 && !AllIdxs.Contains(nXdataSlabDrawing))
                    {
                        AllIdxs.Add(nXdataSlabDrawing);
                    }
                }
            }

            // A second pass over the single-line texts, now for the number layer "楼板正筋编号".
            eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eTextEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋编号")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eTextEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        gViNoText.Add(nXdataSlabDrawing, eTextEnumor.Current);
                    }
                    if (nXdataSlabDrawing != -10000 && !AllIdxs.Contains(nXdataSlabDrawing))
                    {
                        AllIdxs.Add(nXdataSlabDrawing);
                    }
                }
            }

            IEnumerator<Hi_DrawCurve> eCurvEnumor = cstDwy.ReturnLine().GetEnumerator();
            while (eCurvEnumor.MoveNext())
            {
                string strlayerName = Hi_ReadFromDwy.ReturnLayerNameByID(eCurvEnumor.Current.nObjID);
                if (strlayerName == "楼板正筋编号")
                {
                    int nXdataSlabDrawing = Hi_ReadFromDwy.ReturnXDataInt(eCurvEnumor.Current.nObjID, "SlabDrawing", 0);
                    if (nXdataSlabDrawing != -10000)
                    {
                        gViNoArc.Add(nXdataSlabDrawing, eCurvEnumor.Current);
                    }
                    if (nXdataSlabDrawing != -10000 && !AllIdxs.Contains(nXdataSlabDrawing))
                    {
                        AllIdxs.Add(nXdataSlabDrawing);
                    }
                }
                // Mid-span strip outlines are not gathered here even when bStrips is set, so in
                // mode 2 ReturnKmBoardingNum returns 0.
                if (bStrips && strlayerName == "柱上板带范围")
                {
                    Hi_SlabBoardingLine colBoarding = new Hi_SlabBoardingLine();
                    colBoarding.Curve = eCurvEnumor.Current;
                    m_dSbColBoarding.Add(colBoarding);
                }
            }

            foreach (int nID in AllIdxs)
            {
                // Both nID and nXdataSlabDrawing carry the key; slots with no entity for the key
                // keep the record type's defaults.
                Hi_SlabCstPosRebarLn eRebar = new Hi_SlabCstPosRebarLn();
                eRebar.nID = nID;
                if (gViTexts.ContainsKey(nID))
                {
                    eRebar.Text = gViTexts[nID];
                }
                if (gViLines.ContainsKey(nID))
                {
                    eRebar.RebarLine = gViLines[nID];
                }
                if (gViNoText.ContainsKey(nID))
                {
                    eRebar.NoText = gViNoText[nID];
                }
                if (gViNoArc.ContainsKey(nID))
                {
                    eRebar.NoArc = gViNoArc[nID];
                }
                if (gViEccs.ContainsKey(nID))
                {
                    eRebar.EccText = gViEccs[nID];
                }
                eRebar.nXdataSlabDrawing = nID;
                m_dSbPosRebarLn.Add(eRebar);
            }
        }
        /// <summary>
        /// Pairs single-line texts and polylines by position, ignoring layers and SlabDrawing
        /// values: the first text and the first polyline share key 1, the second ones key 2, and so
        /// on. Example: three texts and two polylines give keys 1, 2 and 3, where record 3 has a
        /// Text but no RebarLine. The number-text, number-curve and eccentric-text dictionaries are
        /// never filled, so those slots and nXdataSlabDrawing stay unset.
        /// </summary>
        private void CreateSlabPosRebarLnByList(Hi_CstDwyInfo cstDwy)
        {
            List<int> AllIdxs = new List<int>();
            Dictionary<int, Hi_DrawText> gViTexts = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawText> gViEccs = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawPolyCurve> gViLines = new Dictionary<int, Hi_DrawPolyCurve>();
            Dictionary<int, Hi_DrawText> gViNoText = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, Hi_DrawCurve> gViNoArc = new Dictionary<int, Hi_DrawCurve>();

            //文本
            int nKs = 1;
            IEnumerator<Hi_DrawText> eTextEnumor = cstDwy.ReturnText().GetEnumerator();
            while (eTextEnumor.MoveNext())
            {
                gViTexts.Add(nKs, eTextEnumor.Current);

                // In this pass each key is new, so the check always adds; it matters in the
                // polyline pass, where keys up to the text count already exist.
                if (!AllIdxs.Contains(nKs))
                {
                    AllIdxs.Add(nKs);
                }
                nKs = nKs + 1;
            }
            //线段
            nKs = 1;
            IEnumerator<Hi_DrawPolyCurve> ePolyCvrEnumor = cstDwy.ReturnPoly().GetEnumerator();
            while (ePolyCvrEnumor.MoveNext())
            {
                gViLines.Add(nKs, ePolyCvrEnumor.Current);

                if (!AllIdxs.Contains(nKs))
                {
                    AllIdxs.Add(nKs);
                }
                nKs = nKs + 1;
            }
            foreach (int nID in AllIdxs)
            {
                Hi_SlabCstPosRebarLn eRebar = new Hi_SlabCstPosRebarLn();
                eRebar.nID = nID;
                if (gViTexts.ContainsKey(nID))
                {
                    eRebar.Text = gViTexts[nID];
                }
                if (gViLines.ContainsKey(nID))
                {
                    eRebar.RebarLine = gViLines[nID];
                }
                if (gViNoText.ContainsKey(nID))
                {
                    eRebar.NoText = gViNoText[nID];
                }
                if (gViNoArc.ContainsKey(nID))
                {
                    eRebar.NoArc = gViNoArc[nID];
                }
                if (gViEccs.ContainsKey(nID))
                {
                    eRebar.EccText = gViEccs[nID];
                }
                m_dSbPosRebarLn.Add(eRebar);
            }
        }
        /// <summary>
        /// Count and index accessors come in pairs: indices run from 0 to count minus 1, and the
        /// List indexer throws ArgumentOutOfRangeException outside that range.
        /// </summary>
        public int ReturnSlabNegRebarNum()
        {
            return m_dSbNegRebar.Count;
        }
        /// <summary>
        /// Returns the held instance itself, so the caller shares it with this object.
        /// </summary>
        public Hi_CstBaseMapInfo ReturnBaseMap()
        {
            return m_BaseMap;
        }
        /// <summary>
        /// The index follows first-seen key order, not the key value; the record's key is in its
        /// nID.
        /// </summary>
        public Hi_SlabCstNegRebar ReturnSlabNegRebar(int nIdx)
        {
            return m_dSbNegRebar[nIdx];
        }
        public int ReturnSlabPosRebarNum()
        {
            return m_dSbPosRebar.Count;
        }
        public Hi_SlabCstPosRebar ReturnSlabPosRebar(int nIdx)
        {
            return m_dSbPosRebar[nIdx];
        }
        public int ReturnSlabPosRebarLnNum()
        {
            return m_dSbPosRebarLn.Count;
        }
        public Hi_SlabCstPosRebarLn ReturnSlabPosRebarLn(int nIdx)
        {
            return m_dSbPosRebarLn[nIdx];
        }
        /// <summary>
        /// Labels come from CreateSlabPosRebar in modes 0 and 1 and from CreateSlabPosRebarLn in
        /// mode 2.
        /// </summary>
        public int ReturnSlabPosBoardNum()
        {
            return m_dSbPosBoardings.Count;
        }
        public Hi_SlabCstPosBoarding ReturnPosBoardText(int nIdx)
        {
            return m_dSbPosBoardings[nIdx];
        }
        /// <summary>
        /// Tips come only from CreateSlabPosRebar, so in mode 2 this returns 0.
        /// </summary>
        public int ReturnSlabTipNum()
        {
            return m_dSbPosTips.Count;
        }
        public Hi_SlabCstTip ReturnSlabTip(int nIdx)
        {
            return m_dSbPosTips[nIdx];
        }
        public int ReturnColBoardingNum()
        {
            return m_dSbColBoarding.Count;
        }
        public Hi_SlabBoardingLine ReturnColBoarding(int nIdx)
        {
            return m_dSbColBoarding[nIdx];
        }
        public int ReturnKmBoardingNum()
        {
            return m_dSbKmBoarding.Count;
        }
        public Hi_SlabBoardingLine ReturnKmBoarding(int nIdx)
        {
            return m_dSbKmBoarding[nIdx];
        }
        /// <summary>
        /// True only when at least one real dimension entity on "楼板负筋标注" carried a key; it is set
        /// while the negative bars are built.
        /// </summary>
        public bool ReturnLenIsDim()
        {
            return m_bLenIsDim;
        }

        /// <summary>
        /// Filled by LoadSlabDwyInfo; LoadSlabDwyInfoByList leaves it empty.
        /// </summary>
        private Hi_CstBaseMapInfo m_BaseMap = new Hi_CstBaseMapInfo();

        /// <summary>
        /// Negative bars, one per key, in first-seen key order.
        /// </summary>
        private List<Hi_SlabCstNegRebar> m_dSbNegRebar = new List<Hi_SlabCstNegRebar>();
        /// <summary>
        /// Filled by CreateSlabPosRebar, which the loaders run in modes 0 and 1.
        /// </summary>
        private List<Hi_SlabCstPosRebar> m_dSbPosRebar = new List<Hi_SlabCstPosRebar>();
        /// <summary>
        /// Filled by CreateSlabPosRebarLn, which the loaders run in modes 1 and 2.
        /// </summary>
        private List<Hi_SlabCstPosRebarLn> m_dSbPosRebarLn = new List<Hi_SlabCstPosRebarLn>();
        /// <summary>
        /// Strip labels in encounter order, multi-line texts before single-line ones.
        /// </summary>
        private List<Hi_SlabCstPosBoarding> m_dSbPosBoardings = new List<Hi_SlabCstPosBoarding>();
        /// <summary>
        /// Column-strip outlines from "柱上板带范围", taken without regard to key.
        /// </summary>
        private List<Hi_SlabBoardingLine> m_dSbColBoarding = new List<Hi_SlabBoardingLine>();
        /// <summary>
        /// Mid-span-strip outlines, gathered only by CreateSlabPosRebar.
        /// </summary>
        private List<Hi_SlabBoardingLine> m_dSbKmBoarding = new List<Hi_SlabBoardingLine>();
        /// <summary>
        /// Keyless texts on the positive bar text layer, multi-line ones first.
        /// </summary>
        private List<Hi_SlabCstTip> m_dSbPosTips = new List<Hi_SlabCstTip>();

        private bool m_bLenIsDim = false;
    }
}
