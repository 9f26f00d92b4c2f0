/*
 * Collects raft foundation annotations from a construction drawing into three lists. Each lookup
 * pass filters drawing texts, lines or polylines by layer name and by the integer in JCPLAN XData
 * slot 0, skips entities whose ID equals -10000, and groups the rest by that ID. A final loop per
 * method builds one record for each ID, in the order the IDs were first seen. LoadInfo runs the
 * three builders once on a freshly loaded drawing, and callers read the results through the Return
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitMiddle;
using RevitTool;
using RevitGeo;


namespace RevitData
{
    public class Hi_JCPlanDwyRaftInfo
    {
        /// <summary>
        /// A new instance is built on every call, so nothing carries over from earlier loads.
        /// </summary>
        public static Hi_JCPlanDwyRaftInfo LoadInfo()
        {
            Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
            Hi_JCPlanDwyRaftInfo jc = new Hi_JCPlanDwyRaftInfo();
            jc.CreateRaftTips(cstDwy);
            jc.CreateRaftRoomTips(cstDwy);
            jc.CreateRaftOutlines(cstDwy);
            return jc;
        }

        /// <summary>
        /// Builds raft centralized-annotation tips. Texts and leader lines on the same layer are
        /// matched through the ID in XData slot 2.
        /// </summary>
        private void CreateRaftTips(Hi_CstDwyInfo cstDwy)
        {
            //基础集中标注
            List<int> ids = new List<int>();
            Dictionary<int, List<Hi_DrawText>> dicTexts = new Dictionary<int, List<Hi_DrawText>>();
            foreach (Hi_DrawText txt in cstDwy.ReturnText())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(txt.nObjID);
                if (layerName != "基础集中标注")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimJiZhong)
                {
                    continue;
                }
                int nID = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 2);
                if (nID == -10000)
                {
                    continue;
                }
                // All texts sharing an ID are kept together in one list, in drawing order.
                if (!dicTexts.ContainsKey(nID))
                {
                    List<Hi_DrawText> texts = new List<Hi_DrawText>();
                    dicTexts.Add(nID, texts);
                }
                dicTexts[nID].Add(txt);
                // ids keeps first-seen order without duplicates, and an ID found only on a line
                // still produces a tip.
                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            Dictionary<int, Hi_DrawCurve> dicLines = new Dictionary<int, Hi_DrawCurve>();
            Dictionary<int, string> dicIsJz = new Dictionary<int, string>();
            Dictionary<int, string> dicLable = new Dictionary<int, string>();
            foreach (Hi_DrawCurve curve in cstDwy.ReturnLine())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                if (layerName != "基础集中标注")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimJiZhong)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 2);
                if (nID == -10000)
                {
                    continue;
                }

                // When several lines share an ID, only the first supplies the line, the label from
                // slot 4 and the flag string from slot 5.
                if (!dicLines.ContainsKey(nID))
                {
                    dicLines.Add(nID, curve);
                }

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }

                string lable = Hi_ReadFromDwy.ReturnXDataString(curve.nObjID, "JCPLAN", 4);//筏板编号
                if (!dicLable.ContainsKey(nID))
                {
                    dicLable.Add(nID, lable);
                }
                string isJz = Hi_ReadFromDwy.ReturnXDataString(curve.nObjID, "JCPLAN", 5);
                if (!dicIsJz.ContainsKey(nID))
                {
                    dicIsJz.Add(nID, isJz);
                }
            }

            // Fields with no match for the ID stay null, so a tip may have text but no line, or
            // the reverse.
            foreach (int nID in ids)
            {
                Hi_RaftTip tip = new Hi_RaftTip();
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
                    tip.RaftNo = dicLable[nID];
                }
                if (dicIsJz.ContainsKey(nID))
                {
                    tip.IsJiZhong = dicIsJz[nID];
                }
                m_RaftTips.Add(tip);
            }

        }

        /// <summary>
        /// Builds raft reinforcement position records from four passes that all key on the ID in
        /// XData slot 1, unlike the slot 2 used for tips. The passes read number texts, number
        /// curves, bar lines on either of two layers, and descriptive texts.
        /// </summary>
        private void CreateRaftRoomTips(Hi_CstDwyInfo cstDwy)
        {
            //筏板钢筋编号
            List<int> ids = new List<int>();
            Dictionary<int, Hi_DrawText> dicTexts = new Dictionary<int, Hi_DrawText>();
            Dictionary<int, int> dicIsJz = new Dictionary<int, int>();
            Dictionary<int, int> dicRoomID = new Dictionary<int, int>();
            foreach (Hi_DrawText txt in cstDwy.ReturnText())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(txt.nObjID);
                if (layerName != "筏板钢筋编号")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimYuanWei_Room)
                {
                    continue;
                }
                int nID = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }
                // Dictionary.Add throws ArgumentException if two number texts carry the same ID,
                // because these dictionaries do not check for the key first.
                dicTexts.Add(nID, txt);
                string sJizhong = Hi_ReadFromDwy.ReturnXDataString(txt.nObjID, "JCPLAN", 5);
                // Convert.ToInt32 on a string returns 0 for null and throws FormatException for
                // non-numeric text.
                dicIsJz.Add(nID, Convert.ToInt32(sJizhong));
                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            Dictionary<int, Hi_DrawCurve> dicNos = new Dictionary<int, Hi_DrawCurve>();
            foreach (Hi_DrawCurve curve in cstDwy.ReturnLine())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                if (layerName != "筏板钢筋编号")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimYuanWei_Room)
                {
                    continue;
                }
                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }
                // Same duplicate-key rule as the number texts: a second curve with the same ID
                // throws.
                dicNos.Add(nID, curve);

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            Dictionary<int, Hi_DrawCurve> dicLines = new Dictionary<int, Hi_DrawCurve>();
            foreach (Hi_DrawCurve curve in cstDwy.ReturnLine())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                // Lines on either layer are accepted, and for each ID the first line supplies both
                // the line and the room ID.
                if (layerName != "基础钢筋" && layerName != "钢筋")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimYuanWei_Room)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }

                if (!dicLines.ContainsKey(nID))
                {
                    dicLines.Add(nID, curve);
                }

                if (!dicRoomID.ContainsKey(nID))
                {
                    // XData slot 3 is read only once per ID, from that ID's first accepted line.
                    int roomId = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 3);//图上交线id
                    dicRoomID.Add(nID, roomId);
                }

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }
            //筏板基础
            Dictionary<int, List<Hi_DrawText>> dicSTexts = new Dictionary<int, List<Hi_DrawText>>();
            foreach (Hi_DrawText txt in cstDwy.ReturnText())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(txt.nObjID);
                if (layerName != "筏板基础")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimYuanWei_Room)
                {
                    continue;
                }
                int nID = Hi_ReadFromDwy.ReturnXDataInt(txt.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }
                if (!dicSTexts.ContainsKey(nID))
                {
                    List<Hi_DrawText> texts = new List<Hi_DrawText>();
                    dicSTexts.Add(nID, texts);
                }
                dicSTexts[nID].Add(txt);
                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            // Each record takes whatever pieces exist for its ID. IsJiZhong and nRoomId stay 0
            // when no matching text or line was found.
            foreach (int nID in ids)
            {
                Hi_RaftRoomPos roomPos = new Hi_RaftRoomPos();
                roomPos.nID = nID;
                if (dicTexts.ContainsKey(nID))
                {
                    roomPos.No = dicTexts[nID];
                }
                if (dicNos.ContainsKey(nID))
                {
                    roomPos.NoArc = dicNos[nID];
                }
                if (dicLines.ContainsKey(nID))
                {
                    roomPos.TipLine = dicLines[nID];
                }
                if (dicSTexts.ContainsKey(nID))
                {
                    roomPos.SText = dicSTexts[nID];
                }

                if (dicIsJz.ContainsKey(nID))
                {
                    roomPos.IsJiZhong = dicIsJz[nID];
                }
                if (dicRoomID.ContainsKey(nID))
                {
                    roomPos.nRoomId = dicRoomID[nID];
                }
                m_RaftRoomTips.Add(roomPos);
            }

        }


        /// <summary>
        /// Builds board-zone outlines from polylines. The ID comes from XData slot 1, and the first
        /// polyline per ID wins.
        /// </summary>
        private void CreateRaftOutlines(Hi_CstDwyInfo cstDwy)
        {
            List<int> ids = new List<int>();
            Dictionary<int, Hi_DrawPolyCurve> dicPoly = new Dictionary<int, Hi_DrawPolyCurve>();
            foreach (Hi_DrawPolyCurve curve in cstDwy.ReturnPoly())
            {
                string layerName = Hi_ReadFromDwy.ReturnLayerNameByID(curve.nObjID);
                if (layerName != "施工图板区边界")
                {
                    continue;
                }
                int nKind = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 0);
                if (nKind != (int)JcDetail_XData_Name.kjdxRaftDimBanQuEdge)
                {
                    continue;
                }

                int nID = Hi_ReadFromDwy.ReturnXDataInt(curve.nObjID, "JCPLAN", 1);
                if (nID == -10000)
                {
                    continue;
                }

                if (!dicPoly.ContainsKey(nID))
                {
                    dicPoly.Add(nID, curve);
                }

                if (!ids.Contains(nID))
                {
                    ids.Add(nID);
                }
            }

            foreach (int nID in ids)
            {
                Hi_RaftPolyCurve pc = new Hi_RaftPolyCurve();
                pc.nID = nID;
                if (dicPoly.ContainsKey(nID))
                {
                    pc.polyCurve = dicPoly[nID];
                }
                m_RaftPolyCurves.Add(pc);
            }

        }

        /// <summary>
        /// The lists are returned by reference, so changes made by callers show up in this object.
        /// </summary>
        public int ReturnRaftTipsNum() { return m_RaftTips.Count; }
        public List<Hi_RaftTip> ReturnRaftTips() { return m_RaftTips; }

        public int ReturnRaftRoomTipsNum() { return m_RaftRoomTips.Count; }
        public List<Hi_RaftRoomPos> ReturnRaftRoomTips() { return m_RaftRoomTips; }

        public int ReturnRaftPolyCurvesNum() { return m_RaftPolyCurves.Count; }
        public List<Hi_RaftPolyCurve> ReturnRaftPolyCurves() { return m_RaftPolyCurves; }

        private List<Hi_RaftTip> m_RaftTips = new List<Hi_RaftTip>();
        private List<Hi_RaftRoomPos> m_RaftRoomTips = new List<Hi_RaftRoomPos>();
        private List<Hi_RaftPolyCurve> m_RaftPolyCurves = new List<Hi_RaftPolyCurve>();

    }


    /// <summary>
    /// One reinforcement position per ID. IsJiZhong is parsed to an int here, while Hi_RaftTip
    /// keeps its flag as the raw string.
    /// </summary>
    public class Hi_RaftRoomPos
    {
        public int nID;
        public int IsJiZhong;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public Hi_DrawText No;
        public Hi_DrawCurve NoArc;
        public int nRoomId;
    }

    public class Hi_RaftTip
    {
        public int nID;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public string IsJiZhong;
        public string RaftNo;//筏板编号
    }


    public class Hi_RaftPolyCurve
    {
        public int nID;
        public Hi_DrawPolyCurve polyCurve;
    }


}
