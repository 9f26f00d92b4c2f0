/*
 * Reads one floor's beam construction drawing from the active document into label tables keyed by
 * member id and span, and answers lookups that combine those tables. LoadBeamDwyInfo fills the
 * tables in a fixed order: continuous beam texts, then their lines, then in-place span texts, then
 * added hoop and hanger bars, then the base map. The continuous table is keyed by the drawn span
 * minus one. The in-place table is keyed by the drawn span, so each lookup must pass the span in
 * the form its table stores. ReturnBeamInfoComplete joins a beam's detailed continuous label with
 * one span's in-place label, and the in-place values win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// A directly constructed instance has empty tables, so every lookup on it returns an empty
    /// label, null, "" or false until LoadBeamDwyInfo has filled one.
    /// </summary>
    public class Hi_CstBeamDwyInfo//承载本层所有图元实体，及项目级图层信息的类型
    {
        //从当前活动的dwg文档中加载施工图信息
        public static Hi_CstBeamDwyInfo LoadBeamDwyInfo()
        {
            //获取本层梁他跨标注和他跨边线
            Hi_CstBeamDwyInfo cstBeamDwyInfo = new Hi_CstBeamDwyInfo();

            // The layer list is reused for each query: it is cleared and given one layer before
            // each LoadCstDwyInfo call.
            List<int> lyBeamsI=new List<int>();
            lyBeamsI.Add((int)Hi_DwyLayer.Beam);
            List<Hi_DrawText> dtMiddleText = Hi_CstDwyInfo.LoadCstDwyInfo("RcPlan", lyBeamsI).ReturnText();

            //此处为他跨标注信息分类加载
            int nTextCountMiddle = dtMiddleText.Count;
            // ReturnBeamDimInfo fills these arrays, which are sized to the text count. Entry i of
            // each array describes dtMiddleText[i], so they must stay in the same order as the
            // text list.
            int[] cbids = new int[nTextCountMiddle];
            int[] spanNos = new int[nTextCountMiddle];
            int[] belabs = new int[nTextCountMiddle];
            Hi_ReadBeamCstDraw.ReturnBeamDimInfo(cbids,spanNos, belabs);

            for (int i = 0; i < nTextCountMiddle; i++)
            {
                // Continuous labels are keyed by id and span minus one, so id 12 on span 3 gives
                // "12+2". Several texts of one span share a key and accumulate into one label.
                string strKey = cbids[i].ToString()+ "+" + (spanNos[i]-1).ToString();//去dZhu文件中的id
                // The first text for a key creates the label. Later texts only fill more fields,
                // and a repeated label code overwrites the earlier value.
                if (cstBeamDwyInfo.m_dBeConLab.ContainsKey(strKey))
                {
                }
                else
                {
                    Hi_BeamCstLabel beLab = new Hi_BeamCstLabel();
                    // The eleven slots match the eleven in-place codes mapped in the third pass.
                    beLab.ptSituLabel = new Hi_DrawText[11];
                    beLab.bIsSituLabel = new bool[11];
                    beLab.nCBID = cbids[i];
                    beLab.nSpanNo = spanNos[i] - 1;

                    cstBeamDwyInfo.m_dBeConLab.Add(strKey, beLab);
                }

                //读取对应层施工图的YJK他跨梁的标注信息
                Hi_BeamCstLabel beamLab = cstBeamDwyInfo.m_dBeConLab[strKey];
                string strValue = dtMiddleText[i].strValue.Trim();

                // The label code in belabs[i] chooses which field the trimmed text fills; codes
                // not listed are ignored.
                switch (belabs[i])
                {
                    case 9:
                    case 907:
                        beamLab.bIsRepBeam = true;
                        // Label 907 carries the description and section separated by a space; a
                        // 907 text with no space gives the description only.
                        beamLab.Descripe = strValue.Split(' ')[0];
                        if (belabs[i] == 907 && strValue.Contains(' '))
                        {
                            beamLab.Section = strValue.Split(' ')[1];
                        }
                        // Name is Descripe cut before the first '(': "KL1(3) 300x600" under code
                        // 907 gives Descripe "KL1(3)", Section "300x600" and Name "KL1".
                        if (beamLab.Descripe != null)
                        {
                            beamLab.Name = beamLab.Descripe;
                            int iem = beamLab.Descripe.IndexOf('(');
                            if (iem != -1)
                                beamLab.Name = beamLab.Descripe.Substring(0, iem);
                        }
                        break;

                    case 7:
                        beamLab.Section = strValue;
                        break;

                    // Code 10000 sets SimpleName instead of Descripe, so the label is marked
                    // representative but becomes detailed only if a code 9 or 907 text also
                    // reaches it.
                    case 10000:
                        beamLab.bIsRepBeam = true;
                        beamLab.SimpleName = strValue;
                        if (beamLab.SimpleName != null)
                        {
                            beamLab.Name = beamLab.SimpleName;
                            int iem = beamLab.SimpleName.IndexOf('(');
                            if (iem != -1)
                                beamLab.Name = beamLab.SimpleName.Substring(0, iem);
                        }
                        break;

                    case 4:
                        beamLab.HoopBar = strValue;
                        break;

                    // Codes 3 and 0 fill the top and bottom long bars one at a time, while code
                    // 300 fills both from one text.
                    case 3:
                        beamLab.LongRebarUp = strValue;
                        break;

                    case 0:
                        beamLab.LongRebarDown = strValue;
                        break;

                    case 300:
                        // Label 300 holds top and bottom bars as "up;down"; a text without ';'
                        // gives the top bars only.
                        beamLab.LongRebarUp = strValue.Split(';')[0].Trim();
                        if (strValue.Contains(';'))
                            beamLab.LongRebarDown = strValue.Split(';')[1].Trim();
                        break;

                    case 5:
                        beamLab.YaoBar = strValue;
                        break;

                    case 8:
                        beamLab.HDiff = strValue;
                        break;

                    default:
                        break;
                }
                //说明是标注了
                if (beamLab.Descripe != null)
                    beamLab.bIsDetail = true;

                // Storing the label back keeps the table current whether the label type is a class
                // or a struct.
                cstBeamDwyInfo.m_dBeConLab[strKey] = beamLab;
            }


             //此处为他跨直线信息分类加载，在前面的标注信息加载之后
            lyBeamsI.Clear();
            lyBeamsI.Add((int)Hi_DwyLayer.BeamLine);
            List<Hi_DrawCurve> dlMiddleCurve=new List<Hi_DrawCurve>();
            List<Hi_DrawPolyCurve> dlMiddlePoly=new List<Hi_DrawPolyCurve>();
            Hi_CstDwyInfo lyBeamsLine = Hi_CstDwyInfo.LoadCstDwyInfo("RcPlan", lyBeamsI);
            dlMiddleCurve = lyBeamsLine.ReturnLine();
            dlMiddlePoly = lyBeamsLine.ReturnPoly();

            //此处为他跨线分类加载
            int nCountMiddleLine = dlMiddleCurve.Count + dlMiddlePoly.Count;
            // The index i is read as all curves first, then all polylines, so
            // ReturnBeamDimLineInfo must fill the arrays in that order.
            cbids = new int[nCountMiddleLine];
            spanNos = new int[nCountMiddleLine];
            belabs = new int[nCountMiddleLine];

            Hi_ReadBeamCstDraw.ReturnBeamDimLineInfo(cbids, spanNos, belabs);

            for (int i = 0; i < nCountMiddleLine; i++)
            {
                string strKey = cbids[i].ToString()+"+"+(spanNos[i] - 1).ToString();

                // A line only attaches to a label made by the text pass, and a line whose key has
                // no label is dropped; this is why this pass runs after the texts. A later line
                // with the same key overwrites cvLine.
                if (cstBeamDwyInfo.m_dBeConLab.ContainsKey(strKey) == true)
                {
                    Hi_BeamCstLabel beLabLine = cstBeamDwyInfo.m_dBeConLab[strKey];
                    // With 4 curves and 2 polylines, i from 0 to 3 takes a curve, and i of 4 or 5
                    // takes the first segment of polyline i minus 4.
                    if (i < dlMiddleCurve.Count)
                        beLabLine.cvLine = dlMiddleCurve[i].Cv;
                    else
                        beLabLine.cvLine=dlMiddlePoly[i - dlMiddleCurve.Count].Pc.GetSegCurve(0);

                    cstBeamDwyInfo.m_dBeConLab[strKey] = beLabLine;
                }
            }
     

            //此处为本跨标注信息分类加载
            lyBeamsI.Clear();
            lyBeamsI.Add((int)Hi_DwyLayer.BeamSituText);
            // The text list is replaced by the in-place text layer, and the arrays are resized to
            // its count.
            dtMiddleText.Clear();
            Hi_CstDwyInfo lyBeamsText = Hi_CstDwyInfo.LoadCstDwyInfo("RcPlan", lyBeamsI);
            dtMiddleText = lyBeamsText.ReturnText();
            nTextCountMiddle = dtMiddleText.Count;
            cbids = new int[nTextCountMiddle];
            spanNos = new int[nTextCountMiddle];
            belabs = new int[nTextCountMiddle];
            Hi_ReadBeamCstDraw.ReturnBeamDimInfo(cbids, spanNos, belabs);

            for (int i = 0; i < nTextCountMiddle; i++)
            {
                // In-place labels are keyed by the drawn span unchanged, so id 12 on span 3 gives
                // "12+3", unlike the continuous table.
                string strKey = cbids[i].ToString() + "+" + spanNos[i].ToString();
                if (cstBeamDwyInfo.m_dBeSituLab.ContainsKey(strKey) == false)//去dZhu文件中的id
                {
                    Hi_BeamCstLabel beLabSitu = new Hi_BeamCstLabel();
                    beLabSitu.ptSituLabel = new Hi_DrawText[11];
                    beLabSitu.bIsSituLabel = new bool[11];
                    beLabSitu.nCBID = cbids[i];
                    beLabSitu.nSpanNo = spanNos[i];

                    cstBeamDwyInfo.m_dBeSituLab.Add(strKey, beLabSitu);
                }
                Hi_BeamCstLabel beamLab = cstBeamDwyInfo.m_dBeSituLab[strKey];
                string strValue = dtMiddleText[i].strValue.Trim();

                // Each code fills one field plus its slot in bIsSituLabel and ptSituLabel, which
                // keeps the source text object. Codes 7, 8, 10, 17 and 18 map to slots 6 to 10,
                // and any other code is skipped.
                switch (belabs[i])
                {
                    case 0:
                        beamLab.RebarDown = strValue;
                        beamLab.bIsSituLabel[0] = true;
                        beamLab.ptSituLabel[0] = dtMiddleText[i];
                        break;

                    case 1:
                        beamLab.RebarUpLeft = strValue;
                        beamLab.bIsSituLabel[1] = true;
                        beamLab.ptSituLabel[1] = dtMiddleText[i];
                        break;

                    case 2:
                        beamLab.RebarUpRight = strValue;
                        beamLab.bIsSituLabel[2] = true;
                        beamLab.ptSituLabel[2] = dtMiddleText[i];
                        break;

                    case 3:
                        beamLab.MidRebarUp = strValue;
                        beamLab.bIsSituLabel[3] = true;
                        beamLab.ptSituLabel[3] = dtMiddleText[i];
                        break;

                    case 4:
                        beamLab.HoopBar = strValue;
                        beamLab.bIsSituLabel[4] = true;
                        beamLab.ptSituLabel[4] = dtMiddleText[i];
                        break;

                    case 5:
                        beamLab.YaoBar = strValue;
                        beamLab.bIsSituLabel[5] = true;
                        beamLab.ptSituLabel[5] = dtMiddleText[i];
                        break;

                    case 7:
                        beamLab.Section = strValue;
                        beamLab.bIsSituLabel[6] = true;
                        beamLab.ptSituLabel[6] = dtMiddleText[i];
                        break;

                    case 8:
                        beamLab.HDiff = strValue;
                        beamLab.bIsSituLabel[7] = true;
                        beamLab.ptSituLabel[7] = dtMiddleText[i];
                        break;

                    case 10:
                        beamLab.Prec = strValue;
                        beamLab.bIsSituLabel[8] = true;
                        beamLab.ptSituLabel[8] = dtMiddleText[i];
                        break;

                    case 17:
                        beamLab.LHV = strValue;
                        beamLab.bIsSituLabel[9] = true;
                        beamLab.ptSituLabel[9] = dtMiddleText[i];
                        break;

                    case 18:
                        beamLab.RHV = strValue;
                        beamLab.bIsSituLabel[10] = true;
                        beamLab.ptSituLabel[10] = dtMiddleText[i];
                        break;

                    default:
                        break;
                }


                cstBeamDwyInfo.m_dBeSituLab[strKey] = beamLab;
            }

            // LoadAddHoopBar does not read the label tables; it only appends to the two bar lists.
            cstBeamDwyInfo.LoadAddHoopBar();//加载附加箍筋信息

            cstBeamDwyInfo.m_BaseMap.LoadInfo();//加载基变图的信息

            return cstBeamDwyInfo;
        }
        /// <summary>
        /// Works in three passes over one layer query: polylines create hanger entries, then lines
        /// create hoop entries or attach labels to hangers, then texts attach labels. Labels can
        /// only attach to hangers from the first pass. Each call appends, so a second call would
        /// add the same bars again.
        /// </summary>
        private void LoadAddHoopBar()//加载施工图中附加箍筋的信息，将其Poly对象保留
        {
            List<int> lyObj = new List<int>();
            lyObj.Add((int)Hi_DwyLayer.BeamAddHpRebar);
            Hi_CstDwyInfo cstDwyInfo = Hi_CstDwyInfo.LoadCstDwyInfo("RcPlan",lyObj);

            List<Hi_DrawPolyCurve> lstPoly = cstDwyInfo.ReturnPoly();
            List<Hi_DrawCurve> lstLine = cstDwyInfo.ReturnLine();
            List<Hi_DrawText> lstText = cstDwyInfo.ReturnText();

            foreach (var item in lstPoly)//画的Poly是吊筋的图形
            {
                // The layer name decides the role of each object, and objects on other layers are
                // ignored.
                string stlLayer = Hi_ReadFromDwy.ReturnLayerNameByID(item.nObjID);
                if (stlLayer == "梁附加吊筋")
                {
                    Hi_BeamAddDj _AddDj;
                    _AddDj = new Hi_BeamAddDj();

                    // The XData distance places the bar along its span and is later compared when
                    // matching labels.
                    _AddDj.dDis = Hi_ReadFromDwy.ReturnXDataDouble(item.nObjID, "RcPlan", (int)Hi_XDataId.DistanceOfAddBarToStart);

                    int nCBID=0, nSpanNo=0, nBarType=0;//nBarType代表末端相对的位置：起点 or 终点
                    Hi_ReadBeamCstDraw.DivideygiObjectIDXData(item.nObjID, ref nCBID, ref nSpanNo, ref nBarType);

                    // This becomes true only when a label line or text on the same id and span
                    // later matches this hanger.
                    _AddDj.bHasLabel = false;//先默认为false,没有标注

                    _AddDj.nCBID = nCBID;
                    _AddDj.nSpanNo = nSpanNo;
                    _AddDj.DjShape = item;

                    this.m_AddDjBar.Add(_AddDj);
                }
            }

            foreach (var item in lstLine)
            {
                string stlLayerLine = Hi_ReadFromDwy.ReturnLayerNameByID(item.nObjID);

                // Hoop bar lines are kept as found, with no label matching.
                if (stlLayerLine == "梁附加箍筋")
                {
                    Hi_BeamAddHpBar _AddHp;
                    _AddHp = new Hi_BeamAddHpBar();
                    _AddHp.dDis = Hi_ReadFromDwy.ReturnXDataDouble(item.nObjID, "RcPlan", (int)Hi_XDataId.DistanceOfAddBarToStart);

                    int nCBID = 0, nSpanNo = 0, nBarType = 0;//nBarType代表末端相对的位置：起点 or 终点
                    Hi_ReadBeamCstDraw.DivideygiObjectIDXData(item.nObjID, ref nCBID, ref nSpanNo, ref nBarType);

                    _AddHp.nCBID = nCBID;
                    _AddHp.nSpanNo = nSpanNo;
                    _AddHp.HpLine = item;
                    this.m_AddHpBar.Add(_AddHp);
                }

                if (stlLayerLine == "梁附加吊筋标注")
                {
                    double dDis = Hi_ReadFromDwy.ReturnXDataDouble(item.nObjID, "RcPlan", (int)Hi_XDataId.DistanceOfAddBarToStart);

                    int nCBID = 0, nSpanNo = 0, nBarType = 0;//nBarType代表末端相对的位置：起点 or 终点
                    Hi_ReadBeamCstDraw.DivideygiObjectIDXData(item.nObjID, ref nCBID, ref nSpanNo, ref nBarType);

                    Hi_BeamAddDj _AddDj;
                    _AddDj = new Hi_BeamAddDj();

                    // A value of -1 marks no match, and a label with no matching hanger is
                    // dropped.
                    int nBarIndex=-1;
                    for (int i = 0; i < m_AddDjBar.Count; i++)
                    {
                        // A label matches the first hanger on the same beam and span whose
                        // distance is within 1.0.
                        if (nCBID == m_AddDjBar[i].nCBID && nSpanNo == m_AddDjBar[i].nSpanNo && Math.Abs(dDis - m_AddDjBar[i].dDis)<1.0)
                        {
                            // Only the first match is taken, so a second hanger within 1.0 never
                            // receives this label. A hanger at 1500.0 matches a label at 1500.4
                            // but not one at 1501.2.
                            _AddDj = m_AddDjBar[i];
                            nBarIndex = i;
                            break;
                        }
                    }

                    if (nBarIndex != -1)
                    {
                        _AddDj.bHasLabel = true;
                        _AddDj.DjLine = item;
                        // Writing the entry back by index stores the change whether Hi_BeamAddDj
                        // is a class or a struct.
                        m_AddDjBar[nBarIndex] = _AddDj;
                    }
                }
            }

            // Texts use the same match as lines, so one hanger can hold both a label line and a
            // label text.
            foreach (var item in lstText)
            {
                string stlLayer = Hi_ReadFromDwy.ReturnLayerNameByID(item.nObjID);

                if (stlLayer == "梁附加吊筋标注")
                {
                    double dDis = Hi_ReadFromDwy.ReturnXDataDouble(item.nObjID, "RcPlan", (int)Hi_XDataId.DistanceOfAddBarToStart);

                    int nCBID = 0, nSpanNo = 0, nBarType = 0;//nBarType代表末端相对的位置：起点 or 终点
                    Hi_ReadBeamCstDraw.DivideygiObjectIDXData(item.nObjID, ref nCBID, ref nSpanNo, ref nBarType);

                    Hi_BeamAddDj _AddDj;
                    _AddDj = new Hi_BeamAddDj();

                    int nBarIndex = -1;
                    for (int i = 0; i < m_AddDjBar.Count; i++)
                    {
                        if (nCBID == m_AddDjBar[i].nCBID && nSpanNo == m_AddDjBar[i].nSpanNo && Math.Abs(dDis - m_AddDjBar[i].dDis) < 1.0)
                        {
                            _AddDj = m_AddDjBar[i];
                            nBarIndex = i;
                            break;
                        }
                    }

                    if (nBarIndex != -1)
                    {
                        _AddDj.bHasLabel = true;
                        _AddDj.DjText = item;
                        m_AddDjBar[nBarIndex] = _AddDj;
                    }
                }
            }
        }
        /// <summary>
        /// Looks up the continuous table directly, so nSpanNo must be the stored span, which is the
        /// drawn span minus one. bCstLab is replaced before the lookup, so on false the caller gets
        /// a new empty label rather than its old value.
        /// </summary>
        public bool ReturnBeamConLab(int nCBID,int nSpanNo,ref Hi_BeamCstLabel bCstLab)//根据构件号和梁的跨号返回该工程
        {
            //初始化
            bCstLab = new Hi_BeamCstLabel();

            string strKey = nCBID.ToString() + "+" + nSpanNo.ToString();
            if (m_dBeConLab.ContainsKey(strKey) == true)
            {
                bCstLab = m_dBeConLab[strKey];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Follows the same pattern on the in-place table, where nSpanNo is the drawn span.
        /// </summary>
        public bool ReturnBeamSituLab(int nCBID, int nSpanNo, ref Hi_BeamCstLabel bCstLab)//根据构件号和梁的跨号返回该工程
        {
            //初始化
            bCstLab = new Hi_BeamCstLabel();

            string strKey = nCBID.ToString() + "+" + nSpanNo.ToString();
            if (m_dBeSituLab.ContainsKey(strKey) == true)
            {
                bCstLab = m_dBeSituLab[strKey];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Finds the beam's name, then returns the first detailed continuous label whose Descripe
        /// equals it; that label may belong to another member with the same name. When the name is
        /// null or no detailed label carries it, a new empty label is returned.
        /// </summary>
        public Hi_BeamCstLabel RuturnBeamConLab(int nCBID)//根据当前梁的构件返回相应的标签
        {
            //初始化
            Hi_BeamCstLabel beLab = new Hi_BeamCstLabel();

            var name = ReturnBeNameByCBID(nCBID);
            if (name == null) return beLab;

            var bel= from item in m_dBeConLab.Values
                     where item.Descripe == name
                     select item;

            if (bel.Count() == 0) return beLab;

            foreach (Hi_BeamCstLabel item in bel)
            {
                if (item.bIsDetail)
                {
                    beLab = item;
                    break;
                }
            }

            return beLab;           
        }
        /// <summary>
        /// Picks the detailed label the same way, then fetches the in-place label for nSpanNo using
        /// that label's id (tID) rather than nCBID. If no in-place label exists, the continuous
        /// label is kept.
        /// </summary>
        public Hi_BeamCstLabel ReturnBeamSituLab(int nCBID, int nSpanNo)//根据当前梁的构件返回相应的施工图相关的置标
        {
            //初始化
            Hi_BeamCstLabel beLab = new Hi_BeamCstLabel();

            var name = ReturnBeNameByCBID(nCBID);
            if (name == null) return beLab;

            var bel = from item in m_dBeConLab.Values
                      where item.Descripe == name
                      select item;

            if (bel.Count() == 0) return beLab;

            foreach (Hi_BeamCstLabel item in bel)
            {
                if (item.bIsDetail)
                {
                    beLab = item;
                    break;
                }
            }

            // If no detailed label was found, beLab is the fresh label and tID is its default id.
            int tID = beLab.nCBID;
            string strKey = tID.ToString() + "+" + nSpanNo.ToString();
            if (m_dBeSituLab.ContainsKey(strKey))
            {
                beLab = m_dBeSituLab[strKey];
            }

            //特殊情况
            if (beLab.RebarUpLeft == null)//这一跨的左侧没标注，从上一跨的右侧获取
            {
                // A missing left top bar is taken from the previous span's right top bar; span 2
                // borrows RebarUpRight from key "id+1".
                strKey = tID.ToString() + "+" + (nSpanNo-1).ToString();
                if (m_dBeSituLab.ContainsKey(strKey))
                {
                    beLab.RebarUpLeft = m_dBeSituLab[strKey].RebarUpRight;
                }
            }

            if (beLab.RebarUpRight == null)//这一跨的右侧没标注，从下一跨的左侧获取
            {
                // A missing right top bar is taken from the next span's left top bar; span 2
                // borrows RebarUpLeft from key "id+3".
                strKey = tID.ToString() + "+" + (nSpanNo + 1).ToString();
                if (m_dBeSituLab.ContainsKey(strKey))
                {
                    beLab.RebarUpRight = m_dBeSituLab[strKey].RebarUpLeft;
                }
            }
            

            return beLab;
        }
        /// <summary>
        /// Starts from the detailed continuous label and overwrites each of eleven fields the span
        /// label has set. A field that is null in the span label keeps the continuous value.
        /// </summary>
        public Hi_BeamCstLabel ReturnBeamInfoComplete(int nCBID, int nSpanNo)//将图中的所有梁配筋的信息按照目前的规则整合到一起
        {
            //获得真实的一名多次
            Hi_BeamCstLabel beLab = RuturnBeamConLab(nCBID);
            //获得第N跨梁的剩余的施工图标注
            Hi_BeamCstLabel beLabSitu = ReturnBeamSituLab(nCBID, nSpanNo);

            //将相应的标注重新赋值
            if (beLabSitu.Section != null)
                beLab.Section = beLabSitu.Section;
            if (beLabSitu.RebarDown != null)
                beLab.RebarDown = beLabSitu.RebarDown;
            if (beLabSitu.MidRebarUp != null)
                beLab.MidRebarUp = beLabSitu.MidRebarUp;
            if (beLabSitu.RebarUpLeft != null)
                beLab.RebarUpLeft = beLabSitu.RebarUpLeft;
            if (beLabSitu.RebarUpRight != null)
                beLab.RebarUpRight = beLabSitu.RebarUpRight;
            if (beLabSitu.HoopBar != null)
                beLab.HoopBar = beLabSitu.HoopBar;
            if (beLabSitu.YaoBar != null)
                beLab.YaoBar = beLabSitu.YaoBar;
            if (beLabSitu.RHV != null)
                beLab.RHV = beLabSitu.RHV;
            if (beLabSitu.LHV != null)
                beLab.LHV = beLabSitu.LHV;
            if (beLabSitu.Prec != null)
                beLab.Prec = beLabSitu.Prec;
            if (beLabSitu.HDiff != null)
                beLab.HDiff = beLabSitu.HDiff;

            return beLab;
        }


        /// <summary>
        /// Returns the stored list itself, so a caller who changes it changes this object's data.
        /// </summary>
        public List<Hi_BeamAddHpBar> ReturnAddHoopBar()
        {
            return this.m_AddHpBar;
        }
        /// <summary>
        /// Returns the stored hanger list itself, including the label matches made during loading.
        /// </summary>
        public List<Hi_BeamAddDj> ReturnAddDjBar()
        {
            return this.m_AddDjBar;
        }
        public Hi_CstBaseMapInfo ReturnBaseMap()
        {
            return this.m_BaseMap;
        }
        /// <summary>
        /// Takes the first representative continuous label with this id, in dictionary enumeration
        /// order. It returns Descripe when that label is detailed, otherwise SimpleName, and null
        /// when the id has no representative label.
        /// </summary>
        public string ReturnBeNameByCBID(int nCBID)
        {
            var tmp = from item in m_dBeConLab.Values
                      where item.nCBID.Equals(nCBID) && item.bIsRepBeam
                      select item;

            //假如该项目中没有梁
            if (tmp == null || tmp.Count()==0) return null;

            var tmpInfo = tmp.FirstOrDefault();

            string strName = "";
            try
            {
                strName = tmpInfo.Descripe;
                if (!tmpInfo.bIsDetail)
                    strName = tmpInfo.SimpleName;
            }
            catch { }          

            return strName;
        }
        /// <summary>
        /// Matches id and stored span without the representative check. It has no early null
        /// return, and the empty catch keeps "" if reading the match fails.
        /// </summary>
        public string ReturnBeNameById(int nCBID,int nSpanNo)
        {
            var tmp = from item in m_dBeConLab.Values
                      where item.nCBID.Equals(nCBID) && item.nSpanNo.Equals(nSpanNo)
                      select item;

            var tmpInfo = tmp.FirstOrDefault();

            string strName = "";
            try
            {
                strName = tmpInfo.Descripe;
                if (!tmpInfo.bIsDetail)
                    strName = tmpInfo.SimpleName;
            }
            catch { }

            return strName;
        }


        /// <summary>
        /// Continuous labels keyed "id+(span-1)", filled by the first two passes of
        /// LoadBeamDwyInfo.
        /// </summary>
        private Dictionary<string, Hi_BeamCstLabel> m_dBeConLab = new Dictionary<string, Hi_BeamCstLabel>();
        /// <summary>
        /// In-place labels keyed "id+span", filled by the third pass of LoadBeamDwyInfo.
        /// </summary>
        private Dictionary<string, Hi_BeamCstLabel> m_dBeSituLab = new Dictionary<string, Hi_BeamCstLabel>();

        private List<Hi_BeamAddHpBar> m_AddHpBar = new List<Hi_BeamAddHpBar>();//附加箍筋的信息，和原cad文件中的一致，都是poly
        private List<Hi_BeamAddDj> m_AddDjBar = new List<Hi_BeamAddDj>();//附件吊筋的信息,和原cad文件中的一致

        /// <summary>
        /// Filled by LoadInfo at the end of LoadBeamDwyInfo.
        /// </summary>
        private Hi_CstBaseMapInfo m_BaseMap = new Hi_CstBaseMapInfo();
    }
}
