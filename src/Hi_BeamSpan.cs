/*
 * Wraps one span of a continuous beam by copying its data out of the static Hi_DtlRcBeamSpan
 * engine interface into fields: segments, type, geometry, section sizes and label texts.
 * LoadBeamSpan builds the object and calls ReLoad. ReLoad first selects the span in the engine and
 * then reads each value while that selection holds. The query methods (mark positions, calculated
 * areas, actual rebar text, calc text export, label edits) select the span again before asking,
 * because the engine keeps one current span shared by all callers. The span name is rebuilt from
 * the caller's type list and worked into the name label.
 */
using System.Linq;
using System.Collections.Generic;
using RevitMiddle;
using RevitGeo;

namespace RevitData
{
    public class Hi_BeamSpan
    {
        /// <summary>
        /// nFlrIdx is 0-based and is stored as the 1-based m_FlrNo; the engine calls convert back
        /// with m_FlrNo - 1. The type list and name are set before ReLoad because ReLoad uses both
        /// to build the span name and label.
        /// </summary>
        public static Hi_BeamSpan LoadBeamSpan(int nFlrIdx, int nSpanIdx, int nCntBeamID, Dictionary<int, string> typelist, string name)
        {
            Hi_BeamSpan beamSpan = new Hi_BeamSpan
            {
                m_FlrNo = nFlrIdx + 1,
                m_nSpanIdx = nSpanIdx,
                m_nCntBeamID = nCntBeamID,
                m_TypeList = typelist,
                m_Name = name
            };
            beamSpan.ReLoad();
            return beamSpan;
        }

        public void ReLoad()
        {
            // Makes this span the engine's current one; the Hi_DtlRcBeamSpan reads below depend on
            // it, so it must stay first.
            Hi_DtlRcBeamSpan.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);

            // 统一跨梁段信息
            int nBeamSegNum = Hi_DtlRcBeamSpan.BeamSegNum();
            // The engine fills caller-sized arrays, so the count is read first and both the ID and
            // index arrays are sized from it.
            int[] beamSegIDs = new int[nBeamSegNum];
            Hi_DtlRcBeamSpan.BeamSegIDs(beamSegIDs);
            m_BeamSegIDs = beamSegIDs.ToList();

            // 梁段数组
            int[] dBeamSegIdxs = new int[nBeamSegNum];
            // The segment loop below passes these indexes, not the IDs, to the engine.
            Hi_DtlRcBeamSpan.BeamSegIdx(dBeamSegIdxs);

            // 统一跨梁类型信息
            m_nSpanType = (_ENUM_BEAM_TYPE)Hi_DtlRcBeamSpan.BeamSpanType();
            // Takes everything from the first "(" to the end of the name as passed in, before
            // m_Name is replaced below. For a name "A1(2B)" this gives "(2B)"; with no "(" it
            // stays empty.
            string strResform = "";
            if(m_Name.Contains("("))
            {
                strResform = m_Name.Substring(m_Name.IndexOf("("), m_Name.Count() - m_Name.IndexOf("("));
            }


            // An empty type list leaves m_Name as given. Otherwise the span type picks a fixed
            // key, and some types share a key (YTL with XTL, TQKL with TQWKL). A non-empty list
            // must hold the key for each type that reaches a case, because the dictionary indexer
            // throws on a missing key. Types with no case keep the given name.
            if(m_TypeList.Count != 0)
            {
                switch (m_nSpanType)
                {
                    case _ENUM_BEAM_TYPE.kbtKLFlag:
                        m_Name = m_TypeList[4209];
                        break;
                    case _ENUM_BEAM_TYPE.kbtWKL:
                        m_Name = m_TypeList[4210];
                        break;
                    case _ENUM_BEAM_TYPE.kbtKZL:
                        m_Name = m_TypeList[4211];
                        break;
                    case _ENUM_BEAM_TYPE.kbtFKL:
                        m_Name = m_TypeList[4225];
                        break;
                    case _ENUM_BEAM_TYPE.kbtYTL:
                        m_Name = m_TypeList[4213];
                        break;
                    case _ENUM_BEAM_TYPE.kbtXTL:
                        m_Name = m_TypeList[4213];
                        break;
                    case _ENUM_BEAM_TYPE.kbtJZL:
                        m_Name = m_TypeList[4226];
                        break;
                    case _ENUM_BEAM_TYPE.kbtTQKL:
                        m_Name = m_TypeList[4215];
                        break;
                    case _ENUM_BEAM_TYPE.kbtTQWKL:
                        m_Name = m_TypeList[4215];
                        break;
                    case _ENUM_BEAM_TYPE.kbtRibL:
                        m_Name = m_TypeList[4216];
                        break;
                    case _ENUM_BEAM_TYPE.kbtFKZHL:
                        m_Name = m_TypeList[4217];
                        break;
                    case _ENUM_BEAM_TYPE.kbtTQFKL:
                        m_Name = m_TypeList[4212];
                        break;
                    case _ENUM_BEAM_TYPE.kbtTQJZL:
                        m_Name = m_TypeList[4214];
                        break;
                }
            }


            // 统一跨梁段
            m_BeamSegs.Clear();
            // The list is rebuilt from scratch on each ReLoad, with segments added in the engine's
            // index order.
            foreach (int nBeamSegIdx in dBeamSegIdxs)
            {
                // Each segment must be loaded into the engine before Hi_BeamSeg.LoadBeamSeg reads it.
                Hi_LoadBeamSeg.LoadBeamSeg(m_FlrNo - 1, nBeamSegIdx);
                Hi_BeamSeg beamSeg = Hi_BeamSeg.LoadBeamSeg();
                m_BeamSegs.Add(beamSeg);
            }

            // 框架梁能否配筋
            m_CanBeReinforced = Hi_DtlRcBeamSpan.CanBeReinforced();

            // 统一梁跨线
            int nArc = Hi_DtlRcBeamSpan.IsArc();
            // The same x, y, z locals are reused for every point. Index 0 builds m_Curve and index
            // 1 builds m_CurveNet, which is what Curve(true) returns.
            double x = 0.0, y = 0.0, z = 0.0;
            Hi_DtlRcBeamSpan.StartPoint(0,ref x, ref y, ref z);
            Mi_XYZ pt1 = new Mi_XYZ(x, y, z);
            Hi_DtlRcBeamSpan.EndPoint(0, ref x, ref y, ref z);
            Mi_XYZ pt2 = new Mi_XYZ(x, y, z);
            if (1 == nArc)
            {
                // ArcCenterPoint fills only x and y, so the centre takes the z of the end point
                // read just before it.
                Hi_DtlRcBeamSpan.ArcCenterPoint(ref x, ref y);
                Mi_XYZ ptc = new Mi_XYZ(x, y, z);
                m_Curve = new Mi_Arc(pt1, pt2, ptc);
            }
            else
            {
                m_Curve = new Mi_Line(pt1, pt2);
            }
            Hi_DtlRcBeamSpan.StartPoint(1, ref x, ref y, ref z);
            pt1 = new Mi_XYZ(x, y, z);
            Hi_DtlRcBeamSpan.EndPoint(1, ref x, ref y, ref z);
            pt2 = new Mi_XYZ(x, y, z);
            if (1 == nArc)
            {
                Hi_DtlRcBeamSpan.ArcCenterPoint(ref x, ref y);
                Mi_XYZ ptc = new Mi_XYZ(x, y, z);
                m_CurveNet = new Mi_Arc(pt1, pt2, ptc);
            }
            else
            {
                m_CurveNet = new Mi_Line(pt1, pt2);
            }

            // 统一梁跨截面
            m_B = Hi_DtlRcBeamSpan.B();
            m_H = Hi_DtlRcBeamSpan.H();
            m_Cover = Hi_DtlRcBeamSpan.Cover();
            m_DistanceToCntBeam = Hi_DtlRcBeamSpan.DistanceToCntBeam();

            // 梁标注线
            int nSize = (int)ENUM_RCBEAMLABEL.KBLSUM;
            m_FormatLabel = new string[nSize];
            m_FormatLabelModify = new string[nSize];
            for (int i = 0; i < nSize; ++i)
            {
                // Only the name label is rewritten; every other label slot is copied straight from
                // the engine.
                if(i == (int)ENUM_RCBEAMLABEL.KBLBNAME)
                {
                    // Finds the first digit in the engine text. If there is none, idigtstart is set
                    // to the end of the text, so nothing of it is kept.
                    int idigtstart = -1;
                    string strtext = Hi_DtlRcBeamSpan.FormatLabel(i);
                    char[] split_Char = strtext.ToCharArray();
                    // The idigtstart == -1 test keeps the first digit found, so later digits do
                    // not move it.
                    for (int j = 0; j < split_Char.Count(); ++j)
                    {
                        if (idigtstart == -1 && char.IsDigit(split_Char[j]))
                        {
                            idigtstart = j;
                        }
                    }
                    if (idigtstart == -1)
                        idigtstart = strtext.Length;
                    if (m_TypeList.Count != 0)
                    {
                        // Joins the span name, the engine text from its first digit on, and the
                        // bracketed part of the original name. Example: engine text "KL12" gives
                        // idigtstart 2 and tail "12"; with m_Name "N" and strResform "(2B)" the
                        // label is "N12(2B)".
                        strtext = m_Name + strtext.Substring(idigtstart, strtext.Count() - idigtstart) + strResform;
                    }
                    else
                    {
                        // Without a type list the label is just the name passed in, and the engine
                        // text is dropped.
                        strtext = m_Name;
                    }
                    

                    m_FormatLabel[i] = strtext;
                    m_FormatLabelModify[i] = Hi_DtlRcBeamSpan.FormatLabelModify(i);
                }
                else
                {
                    m_FormatLabel[i] = Hi_DtlRcBeamSpan.FormatLabel(i);
                    m_FormatLabelModify[i] = Hi_DtlRcBeamSpan.FormatLabelModify(i);
                }
            }
            
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Dictionary<int, string> TypeList
        {
            get { return m_TypeList; }
            set { m_TypeList = value; }
        }

        public Hi_CntBeam CntBeam
        {
            get { return m_CntBeam; }
            set { m_CntBeam = value; }
        }

        public int FlrNo() { return m_FlrNo; }

        private List<int> m_BeamSegIDs = new List<int>();
        public List<int> BeamSegIDs()
        {
            return m_BeamSegIDs;
        }

        private List<Hi_BeamSeg> m_BeamSegs = new List<Hi_BeamSeg>();
        public List<Hi_BeamSeg> BeamSegs()
        {
            return m_BeamSegs;
        }

        public int SpanNo() { return m_nSpanIdx; }
        public _ENUM_BEAM_TYPE SpanType() { return m_nSpanType; }
        public int CntBeamID() { return m_nCntBeamID; }
        public int CanBeReinforced() { return m_CanBeReinforced; }
        /// <summary>
        /// false (the default) returns the curve built from engine index 0; true returns the one
        /// from index 1.
        /// </summary>
        public Mi_Curve Curve(bool bNetLet = false) 
        { 
            if(!bNetLet)
            { 
                return m_Curve; 
            }
            else
            {
                return m_CurveNet;
            }
        }
        public double B() { return m_B; }
        public double H() { return m_H; }
        public double Cover() { return m_Cover; }
        public double DistanceToCntBeam() { return m_DistanceToCntBeam; }
        /// <summary>
        /// Reselects the span first because the engine's current span may have changed since
        /// ReLoad. The engine returns only x and y, so z is 0.
        /// </summary>
        public Mi_XYZ MarkPos(int nVertMark, double dRatioSpan)
        {
            Hi_DtlRcBeamSpan.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            double x = 0, y = 0;
            Hi_DtlRcBeamSpan.MarkPos(nVertMark, dRatioSpan, ref x, ref y);
            return new Mi_XYZ(x, y, 0);
        }
        /// <summary>
        /// True when all segments are arcs or all are straight, checked on each neighbouring pair;
        /// zero or one segment gives true. Example: line, line, arc fails at index 1.
        /// </summary>
        public bool IsUnitCurve()
        {
            for (int n = BeamSegs().Count, index = 0; index < n - 1; ++index)
                if (m_BeamSegs[index].Curve.IsArc != m_BeamSegs[index + 1].Curve.IsArc)
                    return false;
            return true;
        }
        public string FormatLabel(ENUM_RCBEAMLABEL enRcBeam) { return m_FormatLabel[(int)enRcBeam]; }
        public string FormatLabelModify(ENUM_RCBEAMLABEL enRcBeam) { return m_FormatLabelModify[(int)enRcBeam]; }
        /// <summary>
        /// Writes the label through the engine and returns the engine's result. The cached
        /// m_FormatLabel and m_FormatLabelModify texts stay unchanged until ReLoad runs again.
        /// </summary>
        public int SetLabelInplace(ENUM_RCBEAMLABEL enRcBeam, string strText)
        {
            Hi_DtlRcBeamSpan.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            return Hi_DtlRcBeamSpan.SetLabelInplace((int)enRcBeam, strText);
        }

        private string m_Name;
        private Dictionary<int, string> m_TypeList;

        // 上级 指向上级Hi_CntBeam
        private Hi_CntBeam m_CntBeam;

        // No.1 梁跨属性
        private int m_FlrNo;
        private int m_nSpanIdx;
        private _ENUM_BEAM_TYPE m_nSpanType;
        private int m_nCntBeamID;
        private int m_CanBeReinforced;
        private Mi_Curve m_Curve;
        private Mi_Curve m_CurveNet;
        private double m_B;
        private double m_H;
        private double m_Cover;
        private double m_DistanceToCntBeam;
        private string[] m_FormatLabel;
        private string[] m_FormatLabelModify;

        // 3D梁跨钢筋
        private List<Hi_3DRebar> m_dRebars;
        /// <summary>
        /// Returns null until Load3DRebar has run.
        /// </summary>
        public List<Hi_3DRebar> Return3DRebar()
        {
            return m_dRebars;
        }

        public void Load3DRebar()
        {
            m_dRebars = new List<Hi_3DRebar>();
            // Unlike the other engine calls here, this one is passed the 1-based floor number.
            Hi_Load3DRebar.Beam3DReBarData(m_FlrNo, m_nCntBeamID, m_nSpanIdx);
            int num = Hi_Load3DRebar.GetRebarJdNum();
            m_dRebars = Hi_3DRebar.Return3DRebar(num, ENUM_RCTYPE.RCTBEAM);
        }
        /// <summary>
        /// Each calculation query selects the span in Hi_MidBeCalcLabel, which is separate from
        /// Hi_DtlRcBeamSpan, before reading.
        /// </summary>
        public double ReturnMbCalcArea(int nRL, int nFlag)
        {
            Hi_MidBeCalcLabel.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            return Hi_MidBeCalcLabel.ReturnMbCalcArea(nRL, nFlag);
        }
        /// <summary>
        /// The Hb area reads need ReadHbCalcArea after the span is selected and before the value is
        /// taken.
        /// </summary>
        public double ReturnHbSDCalcArea(int nFlag)
        {
            Hi_MidBeCalcLabel.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            Hi_MidBeCalcLabel.ReadHbCalcArea();
            return Hi_MidBeCalcLabel.ReturnHbSDCalcArea(nFlag);
        }
        public double ReturnHbMDCalcArea(int nFlag)
        {
            Hi_MidBeCalcLabel.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            Hi_MidBeCalcLabel.ReadHbCalcArea();
            return Hi_MidBeCalcLabel.ReturnHbMDCalcArea(nFlag);
        }
        public List<Hi_BeamActualRebar> ReturnActualRebar(ENUM_DETAILBEAMAKIND enumKind)
        {
            Hi_MidBeCalcLabel.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            List<Hi_BeamActualRebar> pa = new List<Hi_BeamActualRebar>();
            // The numeric kind picks the branch. Kinds 1 to 5 try positions 0, 1 and 2 and add one
            // entry for each position whose Format call returns nonzero. Kinds 6 to 8 always add a
            // single entry at position 0. The ratio and crack kinds loop over positions like the
            // first branch. A kind matching none of these returns an empty list.
            int nEnumKind = (int)enumKind;
            // 正截面
            if (nEnumKind > 0 && nEnumKind < 6)
            {
                for (int ix = 0; ix < 3; ++ix)
                {
                    if (Hi_MidBeCalcLabel.FormatMbCalcContents(nEnumKind, ix) != 0)
                    {
                        Hi_BeamActualRebar pd = new Hi_BeamActualRebar();
                        pd.nType = enumKind;
                        pd.nPos = ix;

                        // Text and colour are read right after the Format call for the same
                        // position, so this order must be kept.
                        pd.strValue = Hi_MidBeCalcLabel.ReturnTextValue();
                        pd.nColor = Hi_MidBeCalcLabel.ReturnColorExceed();
                        pa.Add(pd);
                    }
                }
            }
            // 斜截面
            else if (nEnumKind > 5 && nEnumKind < 9)
            {
                Hi_MidBeCalcLabel.FormatHbCalcContents(nEnumKind);
                Hi_BeamActualRebar pd1 = new Hi_BeamActualRebar();
                pd1.nType = enumKind;
                pd1.nPos = 0;
                pd1.strValue = Hi_MidBeCalcLabel.ReturnTextValue();
                pd1.nColor = Hi_MidBeCalcLabel.ReturnColorExceed();
                pa.Add(pd1);

            }
            else if (enumKind == ENUM_DETAILBEAMAKIND.KASBRATIOSR)
            {
                for (int ix = 0; ix < 3; ++ix)
                {
                    if (Hi_MidBeCalcLabel.FormatRatioSrContent(ix) != 0)
                    {
                        Hi_BeamActualRebar pd = new Hi_BeamActualRebar();
                        pd.nType = enumKind;
                        pd.nPos = ix;
                        pd.strValue = Hi_MidBeCalcLabel.ReturnTextValue();
                        pd.nColor = Hi_MidBeCalcLabel.ReturnColorExceed();
                        pa.Add(pd);
                    }
                }
            }
            else if (enumKind == ENUM_DETAILBEAMAKIND.KASBCRACK)
            {
                for (int ix = 0; ix < 3; ++ix)
                {
                    if (Hi_MidBeCalcLabel.FormatCrackContents(ix) != 0)
                    {
                        Hi_BeamActualRebar pd = new Hi_BeamActualRebar();
                        pd.nType = enumKind;
                        pd.nPos = ix;
                        pd.strValue = Hi_MidBeCalcLabel.ReturnTextValue();
                        pd.nColor = Hi_MidBeCalcLabel.ReturnColorExceed();
                        pa.Add(pd);
                    }
                }
            }
            return pa;
        }
        /// <summary>
        /// 0 dumps deflection text, 1 crack text and 2 SR detail text; any other value only selects
        /// the span.
        /// </summary>
        public void ExportCalcText(int nType)
        {
            Hi_DtlRcBeamSpan.LoadBeamSpan(m_FlrNo - 1, m_nSpanIdx, m_nCntBeamID);
            if (nType == 0)
            {
                Hi_DtlRcBeamSpan.DumpDeflectionCalcText();
            }
            else if (nType == 1)
            {
                Hi_DtlRcBeamSpan.DumpCrackCalcText();
            }
            else if (nType == 2)
            {
                Hi_DtlRcBeamSpan.DumpSRDetailCalcText();
            }
        }

    }
}
