/*
 * Reads a drawing file (opened with the "dwy" extension) through the static Hi_ReadFromDwy reader
 * and turns its flat, index-aligned arrays into lists of lines and arcs, polylines, hatch areas,
 * single-line text, multi-line text and dimensions. OpenCstDwy opens the file, then LoadCstDwyInfo
 * runs one filtered read and builds a new instance by calling six private loaders in order. Each
 * loader asks the reader for a count, sizes parallel arrays from it, has them filled, fetches
 * object IDs for the same entity kind, and pairs entries by index. The public Return* getters then
 * hand those lists out.
 */
using System;
using System.Collections.Generic;
using RevitGeo;
using System.Drawing;
using RevitMiddle;
using RevitEnum;

namespace RevitData
{
    /// <summary>
    /// 读DWY文件类，此类只能用来做与大样的接口得出的数据
    /// </summary>
    public class Hi_CstDwyInfo
    {
        /// <summary>
        /// 定长线
        /// </summary>
        public List<Hi_DrawCurve> m_Cvs;
        /// <summary>
        /// 多段线
        /// </summary>
        public List<Hi_DrawPolyCurve> m_Pcs;
        /// <summary>
        /// 多边形
        /// </summary>
        public List<Hi_DrawHatch> m_Hatch;
        /// <summary>
        /// Text文字
        /// </summary>
        public List<Hi_DrawText> m_DwTxt;
        /// <summary>
        /// MText文字
        /// </summary>
        public List<Hi_DrawText> m_DwMTxt;
        /// <summary>
        /// 标注
        /// </summary>
        public List<Hi_DrawDim> m_Dim;

        /// <summary>
        /// 根据大样类型打开对应大样文件
        /// </summary>
        /// <param name="strPath">大样文件路径</param>
        /// <returns>true 打开成功 false 打开失败</returns>
        public static bool OpenCstDwy(string strPath)
        {
            // The result of Hi_LoadYJKFile.OpenYJKFile is passed straight back, so true or false
            // means exactly what that call reports; LoadCstDwyInfo should only be called once this
            // has returned true.
            return Hi_LoadYJKFile.OpenYJKFile(strPath, "dwy");
        }

        /// <summary>
        /// 关闭当前打开的大样文件，仅在读取完成之后释放资源时使用
        /// </summary>
        public static void CloseCstDwy()
        {
        }
        #region 读取CAD文件的
        /// <summary>
        ///  加载大样中的图形
        /// </summary>
        public static Hi_CstDwyInfo LoadCstDwyInfo()
        {
            // Passes the literal string "NULL" for both the layer name and the application name,
            // plus an empty kind list, so the read below gets a count of 0 and an empty array.
            return LoadCstDwyInfo("NULL", "NULL", new List<int>());
        }
        /// <summary>
        /// 加载图形
        /// </summary>
        public static Hi_CstDwyInfo LoadCstDwyInfo(string lpszAppName, List<int> enumKind)
        {
            // Same as the full overload, with "NULL" as the layer name and the caller's
            // application name and kind list.
            return LoadCstDwyInfo("NULL", lpszAppName, enumKind);
        }
        /// <summary>
        /// 加载大样图形
        /// </summary>
        public static Hi_CstDwyInfo LoadCstDwyInfo(string strLayerName, string lpszAppName, List<int> enumKind)
        {
            Hi_CstDwyInfo rInfo = new Hi_CstDwyInfo();
            // The list is copied into a plain int array because ReadInfoFromDWY takes a count and
            // an int[]; an empty list gives nCount 0 and a zero-length array.
            int nCount = enumKind.Count;
            int[] arrKind = new int[nCount];
            for (int i = 0; i < nCount; i++)
            {
                arrKind[i] = enumKind[i];
            }
            // This read has to come first: the loaders below take no file, layer or kind
            // arguments, so what they return depends on this filtered read.
            Hi_ReadFromDwy.ReadInfoFromDWY(strLayerName, lpszAppName, nCount, arrKind);
            // The six loaders each fill their own field and run one after another on the same
            // reader, so rInfo ends up with all six lists set, even when a count is 0.
            rInfo.LoadLine();
            rInfo.LoadPoly();
            rInfo.LoadHatch();
            rInfo.LoadText();
            rInfo.LoadMText();
            rInfo.LoadDim();
            return rInfo;
        }

        /// <summary>
        /// 根据图形ID获取颜色
        /// </summary>
        public static Color ReturEntColorByID(UInt64 nObjID)
        {
            int r = 0; int g = 0; int b = 0;
            // The channels start at 0, so any channel the reader leaves unwritten ends up as 0 in
            // the colour.
            Hi_ReadFromDwy.ReturnEntColorByID(nObjID, ref r, ref g, ref b);
            // Color.FromArgb with three arguments gives an opaque colour and throws
            // ArgumentException if any channel falls outside 0 to 255.
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 获取图层集合
        /// </summary>
        public List<string> ReturnLayNames()
        {
            List<string> retStrings = new List<string>();
            // ReturnLayNum is called again on every pass of the loop condition, and layer i is
            // read by its index, so the list keeps the reader's layer order.
            for (int i = 0; i < Hi_ReadFromDwy.ReturnLayNum(); i++)
            {
                string layName = Hi_ReadFromDwy.ReturnLayName(i);
                retStrings.Add(layName);
            }
            return retStrings;
        }

        /// <summary>
        /// 根据图形ID获取图层名称
        /// </summary>
        /// <param name="ElemId"></param>
        public string ReturnLayNameById(UInt64 ElemId)
        {
            return Hi_ReadFromDwy.ReturnLayerNameByID(ElemId);
        }

        /// <summary>
        /// 加载直线数据
        /// </summary>
        private void LoadLine()
        {
            m_Cvs = new List<Hi_DrawCurve>();
            int nNum = 0;
            // The reported count sizes every array below; when it is 0 the arrays are empty and
            // m_Cvs stays an empty list.
            Hi_ReadFromDwy.ReturnLineNum(ref nNum);

            int[] nStartX = new int[nNum];
            int[] nStartY = new int[nNum];
            int[] nEndX = new int[nNum];
            int[] nEndY = new int[nNum];
            int[] radDirX = new int[nNum];
            int[] radDirY = new int[nNum];
            // Fills the six arrays in place; entry i across all of them describes the i-th line or
            // arc.
            Hi_ReadFromDwy.ReturnLine(nStartX, nStartY, nEndX, nEndY, radDirX, radDirY);

            UInt64[] arrID = new UInt64[nNum];
            // IDs are fetched for the line kind into an array of the same length, so arrID[i]
            // belongs to the curve built from index i.
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_line, arrID);
            for (int i = 0; i < nNum; i++)
            {
                Hi_DrawCurve dwStr = new Hi_DrawCurve();
                //线条
                if (radDirX[i] != -10000)
                {
                    // Any radDirX value other than -10000 makes the entry an Mi_Arc, and the
                    // radDir pair becomes its EndPointC; the value -10000 gives a straight
                    // Mi_Line.
                    dwStr.Cv = new Mi_Arc();
                    ((Mi_Arc)dwStr.Cv).EndPointC = new Mi_XYZ(radDirX[i], radDirY[i], 0);
                }
                else
                {
                    dwStr.Cv = new Mi_Line();
                }
                // Both kinds share start and end points taken from the integer arrays, with Z
                // fixed at 0.
                dwStr.Cv.EndPoint1 = new Mi_XYZ(nStartX[i], nStartY[i], 0);
                dwStr.Cv.EndPoint2 = new Mi_XYZ(nEndX[i], nEndY[i], 0);
                dwStr.nObjID = arrID[i];
                // Weight and line type are fetched per index i, so they stay aligned with the same
                // curve.
                dwStr.nWidth = Hi_ReadFromDwy.ReturnLineLnWeight(i);//线的快显宽度
                dwStr.strType = Hi_ReadFromDwy.ReturnLineLnType(i);//线的快显类型
                m_Cvs.Add(dwStr);
            }
        }
        /// <summary>
        /// 加载polyline/polygon数据
        /// </summary>
        private void LoadPoly()
        {
            m_Pcs = new List<Hi_DrawPolyCurve>();
            int nNum = 0;
            Hi_ReadFromDwy.ReturnPolyCurveNum(ref nNum);

            int[] nLineNum = new int[nNum];
            // The segment arrays are flat, with room for 100 segments per polyline, and segments
            // from all polylines are packed back to back; nLineNum[i] says how many belong to
            // polyline i.
            int[] nStartX = new int[nNum * 100];
            int[] nStartY = new int[nNum * 100];
            int[] nEndX = new int[nNum * 100];
            int[] nEndY = new int[nNum * 100];
            int[] radDirX = new int[nNum * 100];
            int[] radDirY = new int[nNum * 100];
            Hi_ReadFromDwy.ReturnPolyCurve(nLineNum, nStartX, nStartY, nEndX, nEndY, radDirX, radDirY);

            UInt64[] arrID = new UInt64[nNum];
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_polyline, arrID);
            // nLine is the running position in the flat segment arrays and is never reset between
            // polylines.
            int nLine = 0;
            for (int i = 0; i < nNum; i++)//polyline的条数
            {
                // The count is clamped to the space left in the buffer and kept from going
                // negative. Example: nNum 2 gives a buffer of 200; with nLineNum {150, 80} the
                // first polyline takes 150 and the second only min(80, 50) = 50.
                int nLineCount = Math.Max(0, Math.Min(nLineNum[i], nStartX.Length - nLine));//表示第i个polyline的曲线数量
                List<Mi_Curve> lstLine = new List<Mi_Curve>();
                List<double> dWidthVs = new List<double>();
                List<double> dWidthVE = new List<double>();
                for (int j = 0; j < nLineCount; j++)
                {
                    Mi_Curve crv;
                    //线条
                    if (radDirX[nLine] != -10000)
                    {
                        crv = new Mi_Arc();
                        ((Mi_Arc)crv).EndPointC = new Mi_XYZ(radDirX[nLine], radDirY[nLine], 0);
                    }
                    else
                    {
                        crv = new Mi_Line();
                    }
                    crv.EndPoint1 = new Mi_XYZ(nStartX[nLine], nStartY[nLine], 0);
                    crv.EndPoint2 = new Mi_XYZ(nEndX[nLine], nEndY[nLine], 0);
                    double dS = 0, dE = 0;
                    // Widths are requested by polyline index i and segment index j within it, not
                    // by the flat position nLine, and they are collected in lists that run
                    // parallel to lstLine.
                    Hi_ReadFromDwy.ReturnPolyCurveLnWeight(i, j, ref dS, ref dE);
                    dWidthVs.Add(dS);
                    dWidthVE.Add(dE);
                    lstLine.Add(crv);
                    nLine++;
                }
                Hi_DrawPolyCurve polyRec = new Hi_DrawPolyCurve();
                // With a clamped count of 0 the polyline is still added, built from an empty curve
                // list, so m_Pcs always holds one entry per reported polyline.
                polyRec.Pc = new Mi_PolyCurve(lstLine);
                polyRec.dWidthS = dWidthVs;
                polyRec.dWidthE = dWidthVE;//快显中存在wipeout中图形的宽度在多段线变化
                polyRec.nObjID = arrID[i];
                m_Pcs.Add(polyRec);
            }

        }

        /// <summary>
        /// 加载hatch多段线数据
        /// </summary>
        private void LoadHatch()
        {
            m_Hatch = new List<Hi_DrawHatch>();
            int nNum = 0;
            Hi_ReadFromDwy.ReturnHatchNum(ref nNum);

            int[] nLineNum = new int[nNum];
            // Same packed layout as polylines: 100 slots per hatch, with nLineNum[i] segments
            // belonging to hatch i.
            int[] nStartX = new int[nNum * 100];
            int[] nStartY = new int[nNum * 100];
            int[] nEndX = new int[nNum * 100];
            int[] nEndY = new int[nNum * 100];
            int[] radDirX = new int[nNum * 100];
            int[] radDirY = new int[nNum * 100];
            Hi_ReadFromDwy.ReturnHatch(nLineNum, nStartX, nStartY, nEndX, nEndY, radDirX, radDirY);

            UInt64[] arrID = new UInt64[nNum];
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_hatch, arrID);
            int nLine = 0;
            for (int i = 0; i < nNum; i++)//hatch启示对应的是WIPOUT的数量
            {
                // The same clamp as in LoadPoly keeps nLine inside the flat arrays.
                int nLineCount = Math.Max(0, Math.Min(nLineNum[i], nStartX.Length - nLine));//表示第i个polyline的曲线数量
                List<Mi_Curve> lstLine = new List<Mi_Curve>();
                for (int j = 0; j < nLineCount; j++)
                {
                    Mi_Curve crv;
                    //线条
                    if (radDirX[nLine] != -10000)
                    {
                        crv = new Mi_Arc();
                        ((Mi_Arc)crv).EndPointC = new Mi_XYZ(radDirX[nLine], radDirY[nLine], 0);
                    }
                    else
                    {
                        crv = new Mi_Line();
                    }
                    crv.EndPoint1 = new Mi_XYZ(nStartX[nLine], nStartY[nLine], 0);
                    crv.EndPoint2 = new Mi_XYZ(nEndX[nLine], nEndY[nLine], 0);
                    lstLine.Add(crv);
                    nLine++;
                }
                Hi_DrawHatch polyRec = new Hi_DrawHatch();
                // Each hatch becomes an Mi_Area built from its boundary curves; no widths are read
                // for hatches.
                polyRec.Area = new Mi_Area(lstLine);
                polyRec.nObjID = arrID[i];
                m_Hatch.Add(polyRec);
            }

        }

        /// <summary>
        /// 加载text文字
        /// </summary>
        private void LoadText()
        {
            m_DwTxt = new List<Hi_DrawText>();
            int nNum = 0;
            Hi_ReadFromDwy.ReturnTextNum(ref nNum);

            //文字属性，位置，对齐方式，文字高度，文字宽度，文字角度
            int[] nLocX = new int[nNum];
            int[] nLocY = new int[nNum];
            int[] nAlignPos = new int[nNum];
            double[] dHeight = new double[nNum];
            double[] dWidth = new double[nNum];
            double[] dAngle = new double[nNum];
            string[] strLaySty = new string[nNum];
            //文字边界盒子，边界盒子高度
            double[] dBdBoxHeight = new double[nNum];
            double[] dBdBoxWidth = new double[nNum];
            //返回图元信息
            Hi_ReadFromDwy.ReturnTextAtt(nLocX, nLocY, nAlignPos, dHeight, dWidth, dAngle);
            // Bounding box sizes come from a separate call but follow the same index order as the
            // attributes above.
            Hi_ReadFromDwy.ReturnTextBoundingBox(dBdBoxHeight, dBdBoxWidth);

            UInt64[] arrID = new UInt64[nNum];
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_text, arrID);
            for (int i = 0; i < nNum; i++)
            {
                Hi_DrawText dwStr = new Hi_DrawText();
                dwStr.nObjID = arrID[i];

                // The integer location becomes a point built from only X and Y.
                dwStr.TextPt = new Mi_XYZ(nLocX[i], nLocY[i]);
                dwStr.wdAlign = nAlignPos[i];
                dwStr.dHeight = dHeight[i];
                dwStr.dWidth = dWidth[i];
                dwStr.dAng = dAngle[i];
                dwStr.dBdBoxHeight = dBdBoxHeight[i];
                dwStr.dBdBoxWidth = dBdBoxWidth[i];
                // The string is fetched per index i, alongside the attributes filled by the array
                // calls.
                dwStr.strValue = Hi_ReadFromDwy.ReturnText(i);
                m_DwTxt.Add(dwStr);
            }
        }
        /// <summary>
        /// 加载MText文字
        /// </summary>
        private void LoadMText()
        {
            //结构到导 存在Mtext和text文字两种，
            //  Mtext直接读取 strMtValue就可以获取到之前在cad中的格式分为行，然后没一行都在这个集合中维护
            //  Text文字读取是直接在快显文件中直接获取的m_DwTxt中的str。

            m_DwMTxt = new List<Hi_DrawText>();
            int nNum = 0;
            Hi_ReadFromDwy.ReturnMTextNum(ref nNum);

            //Text属性，位置，对齐方式，文字高度，文字宽度，文字角度
            int[] nLocX = new int[nNum];
            int[] nLocY = new int[nNum];
            int[] nAlignPos = new int[nNum];
            double[] dHeight = new double[nNum];
            double[] dWidth = new double[nNum];
            double[] dAngle = new double[nNum];
            string[] strLaySty = new string[nNum];
            //文字边界盒子，边界盒子高度
            double[] dBdBoxHeight = new double[nNum];
            double[] dBdBoxWidth = new double[nNum];
            // Same pattern as LoadText: the attributes and bounding boxes for MText i share index
            // i.
            Hi_ReadFromDwy.ReturnMTextAtt(nLocX, nLocY, nAlignPos, dHeight, dWidth, dAngle);
            Hi_ReadFromDwy.ReturnMTextBoundingBox(dBdBoxHeight, dBdBoxWidth);

            UInt64[] arrID = new UInt64[nNum];
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_mtext, arrID);
            for (int i = 0; i < nNum; i++)
            {
                Hi_DrawText dwStr = new Hi_DrawText();
                dwStr.nObjID = arrID[i];
                dwStr.TextPt = new Mi_XYZ(nLocX[i], nLocY[i]);

                dwStr.wdAlign = nAlignPos[i];
                dwStr.dHeight = dHeight[i];
                dwStr.dWidth = dWidth[i];
                dwStr.dAng = dAngle[i];
                dwStr.dBdBoxHeight = dBdBoxHeight[i];
                dwStr.dBdBoxWidth = dBdBoxWidth[i];
                dwStr.strMtValue = new List<string>();
                // The row count is asked for per MText i, and rows 0 to nStrCount-1 are appended
                // in order, so strMtValue keeps the row order; a count of 0 leaves an empty list
                // rather than null.
                int nStrCount = Hi_ReadFromDwy.ReturnMTextRowNum(i);
                for (int j = 0; j < nStrCount; j++)
                {
                    string strVal = Hi_ReadFromDwy.ReturnMTextValueByRows(j);
                    dwStr.strMtValue.Add(strVal);
                }
                m_DwMTxt.Add(dwStr);
            }
        }

        /// <summary>
        /// 加载标注CDim
        /// </summary>
        private void LoadDim()
        {
            m_Dim = new List<Hi_DrawDim>();
            int nNum = 0;
            Hi_ReadFromDwy.ReturnDimNum(ref nNum);

            // Unlike lines and text, dimension coordinates come back as doubles.
            double[] nPt1X = new double[nNum];
            double[] nPt1Y = new double[nNum];
            double[] nPt2X = new double[nNum];
            double[] nPt2Y = new double[nNum];
            double[] nTextX = new double[nNum];
            double[] nTextY = new double[nNum];
            double[] dModule = new double[nNum];
            // Fills the point and text-position arrays; dModule is filled here, but the module
            // stored below is read per index through ReturnDimModule.
            Hi_ReadFromDwy.ReturnDim(nPt1X, nPt1Y, nPt2X, nPt2Y, nTextX, nTextY, dModule);

            UInt64[] arrID = new UInt64[nNum];
            Hi_ReadFromDwy.ReturnObjectID((int)EM_DrawKind.enim_dim, arrID);
            for (int i = 0; i < nNum; i++)
            {
                Hi_DrawDim dwStr = new Hi_DrawDim();
                dwStr.nObjID = arrID[i];

                dwStr.pt1 = new Mi_XYZ(nPt1X[i], nPt1Y[i]);
                dwStr.pt2 = new Mi_XYZ(nPt2X[i], nPt2Y[i]);
                dwStr.ptLn = new Mi_XYZ(nTextX[i], nTextY[i]);

                // The measured distance is the 2D length between the two points times a
                // per-dimension scale. Example: pt1 (0,0) and pt2 (300,400) are 500 apart, and
                // with a scale of 2, dDis is 1000.
                dwStr.dDis = dwStr.pt1.Distance2D(dwStr.pt2) * Hi_ReadFromDwy.ReturnDimScale(i);
                dwStr.strValue = Hi_ReadFromDwy.ReturnDimText(i);
                dwStr.offset = Hi_ReadFromDwy.ReturnDimOffset(i);
                // Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes
                // 4 before the cast to int.
                dwStr.module = (int)Math.Round(Hi_ReadFromDwy.ReturnDimModule(i));
                m_Dim.Add(dwStr);
            }
        }

        /// <summary>
        /// 返回线条，所有定长直线，弧都可用
        /// </summary>
        public List<Hi_DrawCurve> ReturnLine()
        {
            // Each getter returns the field's list itself, not a copy, so changes made by a caller
            // show up in this instance; on an instance built with new instead of LoadCstDwyInfo
            // the fields are still null.
            return m_Cvs;
        }

        /// <summary>
        /// 返回多段线
        /// </summary>
        public List<Hi_DrawPolyCurve> ReturnPoly()
        {
            return m_Pcs;
        }

        /// <summary>
        /// 返回轮廓
        /// </summary>
        public List<Hi_DrawHatch> ReturnHatch()
        {
            return m_Hatch;
        }

        /// <summary>
        /// 返回文字
        /// </summary>
        public List<Hi_DrawText> ReturnText()
        {
            return m_DwTxt;
        }

        /// <summary>
        /// 返回MText
        /// </summary>
        public List<Hi_DrawText> ReturnMText()
        {
            return m_DwMTxt;
        }

        /// <summary>
        /// 返回标注，存储类型的同RevitTD中的Hi_DrawDim
        /// </summary>
        public List<Hi_DrawDim> ReturnDim()
        {
            // Returns the dimensions built by LoadDim, each with its distance already scaled.
            return m_Dim;
        }

        #endregion
    }
}
