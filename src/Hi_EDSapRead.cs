/*
 * Parses a tabular text export into section, joint, connectivity and assignment records, then
 * hands them back by position or by name. ReadSapData reads the file line by line and joins lines
 * that end in an underscore. Any line containing TABLE decides which table the following rows
 * belong to. Each row is cut into alternating key and value tokens by DividString and read through
 * the FindValue helpers. Every record goes into a list that keeps file order and into a dictionary
 * keyed by its name, and both hold the same object. The Num, At and By methods only read those
 * collections, so they return data only after ReadSapData has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

namespace RevitData
{
    //连接信息
    public class SAP_FRAMCONNECTIVITY
    {
        /// <summary>
        /// 1-based position in m_FRAMCONNECTIVITY, set to the list count plus one when the row is
        /// read; the same numbering is used for nNo in the other record types.
        /// </summary>
        public int nNo;
        public string FRAME;
        public string JOINTI;
        public string JOINTJ;
    }
    //面连接
    public class SAP_AREACONNECTIVITY
    {
        public int nNo;
        public string AREA;
        /// <summary>
        /// Sum of the NumJoints values of every consecutive row that shares this area's name, not a
        /// count taken from JOINTS.
        /// </summary>
        public int NUMJOINT;
        /// <summary>
        /// Joint names collected from those rows in file order, with the empty names of absent
        /// Joint1..Joint4 keys removed.
        /// </summary>
        public List<string> JOINTS;
    }
    //线单元分配
    public class SAP_FRAMEASSIGN
    {
        public int nNo;
        public string FRAME;
        public string SECTION;
        /// <summary>
        /// Filled later by rows of the local axes table that name this frame; it stays 0 when no
        /// such row matches.
        /// </summary>
        public double ANG;
    }
    //面单元分配
    public class SAP_AREAASSIGNMENT
    {
        public int nNo;
        public string AREA;
        public string SECTION;
    }

    public class Hi_EDSapRead
    {
        #region 读取ETABS模型

        public Hi_EDSapRead()
        { }

        /// <summary>
        /// Appends to whatever earlier calls already stored. Most tables register names with
        /// Dictionary.Add, so a name that is already present throws ArgumentException; reading the
        /// same file twice throws on its first section. A path that does not exist returns at once
        /// and leaves the collections unchanged.
        /// </summary>
        public void ReadSapData(string strPath)
        {
            if (!File.Exists(strPath))
            {
                return;
            }
            using StreamReader objReader = new StreamReader(strPath, Encoding.Default);
            string strLine = "";
            // "NULL" marks rows under no recognised table, and those rows are skipped; this holds
            // until the first known header is seen.
            string strGrpName = "NULL";
            // Area still being assembled. It lives across rows so that consecutive rows with the
            // same Area name merge into one record. It is committed only when a different name
            // arrives or the file ends.
            SAP_AREACONNECTIVITY objCArea = null;
            while (!objReader.EndOfStream)
            {
                strLine = objReader.ReadLine();
                // Lines of nothing but spaces are skipped. This also means the line has at least
                // one character for the Substring check below.
                if (strLine.Replace(" ", "") == "") continue;
                // A trailing underscore continues the line: the underscore is dropped and the next
                // line is appended, repeating for chains. For example, "A=1 _" followed by "B=2"
                // becomes "A=1 B=2".
                while (strLine.Substring(strLine.Length - 1, 1) == "_")
                {
                    strLine = strLine.Remove(strLine.Length - 1);
                    strLine += objReader.ReadLine();
                }
                // Any line containing TABLE is treated as a header, never as a data row, and it
                // switches the current group even when the table is unknown.
                if (strLine.Contains("TABLE"))
                {
                    // Find only tests whether some known table name occurs in the line. The whole
                    // header line is then kept as the group, so later checks can look for words
                    // such as GENERAL, NONPRISMATIC or SHAPE SOLID CIRCLE inside it.
                    strGrpName = m_tableList.Find((e) => { return strLine.Contains(e); });
                    if (strGrpName == null)
                    {
                        strGrpName = "NULL";
                    }
                    else
                    {
                        strGrpName = strLine;
                    }
                }
                else if (!strGrpName.Equals("NULL"))
                {
                    List<string> lstData = DividString(strLine);
                    if (strGrpName.Contains("FRAME SECTION PROPERTIES"))
                    {
                        // A FRAME SECTION PROPERTIES header that contains neither GENERAL nor
                        // NONPRISMATIC leaves its rows unread.
                        if (strGrpName.Contains("GENERAL"))
                        {
                            // Keys absent from the row come back as "" or 0 from the helpers, so
                            // shapes without flange or web values still get a record, with zeros
                            // in those fields.
                            SAP_FRAMESECTIONS objSection = new SAP_FRAMESECTIONS();
                            objSection.nNo = m_FRAMESECTIONS.Count + 1;
                            objSection.SECTIONNAME = FindValueString(lstData, "SectionName");
                            objSection.SHAPE = FindValueString(lstData, "Shape");
                            objSection.T3 = FindValueDouble(lstData, "t3");
                            objSection.T2 = FindValueDouble(lstData, "t2");
                            objSection.TF = FindValueDouble(lstData, "tf");
                            objSection.TW = FindValueDouble(lstData, "tw");
                            objSection.T2B = FindValueDouble(lstData, "t2b");
                            objSection.TFB = FindValueDouble(lstData, "tfb");
                            objSection.DIS = FindValueDouble(lstData, "dis");
                            m_FRAMESECTIONS.Add(objSection);
                            // These rows are registered without a ContainsKey guard, so a repeated
                            // SectionName throws. A name stored here also blocks a later section
                            // designer row of the same name.
                            m_dFRAMESECTIONS.Add(objSection.SECTIONNAME, objSection);
                        }
                        else if (strGrpName.Contains("NONPRISMATIC"))
                        {
                            SAP_NONPRISMATICSECTIONS objNPS = new SAP_NONPRISMATICSECTIONS();
                            objNPS.No = m_NONPRISMATICSECTIONS.Count + 1;
                            objNPS.SECTIONNAME = FindValueString(lstData, "SectionName");
                            objNPS.STARTSEC = FindValueString(lstData, "StartSect");
                            objNPS.ENDSEC = FindValueString(lstData, "EndSect");
                            m_NONPRISMATICSECTIONS.Add(objNPS);
                            m_dNONPRISMATICSECTIONS.Add(objNPS.SECTIONNAME, objNPS);
                        }
                    }
                    else if (strGrpName.Contains("SECTION DESIGNER PROPERTIES"))
                    {
                        // Section designer rows feed the same collections as general sections, and
                        // nNo is assigned before the shape is known. Only rectangle and circle
                        // headers store the record; any other shape is dropped.
                        SAP_FRAMESECTIONS objSection = new SAP_FRAMESECTIONS();
                        objSection.nNo = m_FRAMESECTIONS.Count + 1;
                        objSection.SECTIONNAME = FindValueString(lstData, "SectionName");
                        if (strGrpName.Contains("SHAPE SOLID RECTANGLE"))
                        {
                            objSection.SHAPE = "Rectangular";
                            // A rectangle's Height goes to T3 and its Width to T2, the same fields
                            // a general section uses for depth and width.
                            objSection.T3 = FindValueDouble(lstData, "Height");
                            objSection.T2 = FindValueDouble(lstData, "Width");
                            // If the name already exists, for example from a GENERAL row read
                            // earlier, the earlier record is kept and this row is discarded.
                            if (!m_dFRAMESECTIONS.ContainsKey(objSection.SECTIONNAME))
                            {
                                m_FRAMESECTIONS.Add(objSection);
                                m_dFRAMESECTIONS.Add(objSection.SECTIONNAME, objSection);
                            }
                        }
                        if (strGrpName.Contains("SHAPE SOLID CIRCLE"))
                        {
                            objSection.SHAPE = "Circle";
                            // A circle stores its Diameter in T3 and leaves T2 at its default.
                            objSection.T3 = FindValueDouble(lstData, "Diameter");
                            if (!m_dFRAMESECTIONS.ContainsKey(objSection.SECTIONNAME))
                            {
                                m_FRAMESECTIONS.Add(objSection);
                                m_dFRAMESECTIONS.Add(objSection.SECTIONNAME, objSection);
                            }
                        }
                    }
                    else if (strGrpName.Contains("AREA SECTION PROPERTIES"))
                    {
                        SAP_AREASECTION objArea = new SAP_AREASECTION();
                        objArea.nNo = m_AREASECTION.Count + 1;
                        objArea.SECTION = FindValueString(lstData, "Section");
                        objArea.THICKNESS = FindValueDouble(lstData, "Thickness");
                        m_AREASECTION.Add(objArea);
                        // Keyed by the Section name; a repeated name throws.
                        m_dAREASECTION.Add(objArea.SECTION, objArea);
                    }
                    else if (strGrpName.Contains("JOINT COORDINATES"))
                    {
                        SAP_JOINTCOORD objCJoint = new SAP_JOINTCOORD();
                        objCJoint.nNo = m_JOINTCOORD.Count + 1;
                        objCJoint.JOINT = FindValueString(lstData, "Joint");
                        objCJoint.X = FindValueDouble(lstData, "GlobalX");
                        objCJoint.Y = FindValueDouble(lstData, "GlobalY");
                        objCJoint.Z = FindValueDouble(lstData, "GlobalZ");
                        m_JOINTCOORD.Add(objCJoint);
                        // Joint names must be unique across everything read by this instance, or
                        // Add throws.
                        m_dJOINTCOORD.Add(objCJoint.JOINT, objCJoint);
                    }
                    else if (strGrpName.Contains("CONNECTIVITY - FRAME"))
                    {
                        SAP_FRAMCONNECTIVITY objCFrameConnectivity = new SAP_FRAMCONNECTIVITY();
                        objCFrameConnectivity.nNo = m_FRAMCONNECTIVITY.Count + 1;
                        objCFrameConnectivity.FRAME = FindValueString(lstData, "Frame");
                        objCFrameConnectivity.JOINTI = FindValueString(lstData, "JointI");
                        objCFrameConnectivity.JOINTJ = FindValueString(lstData, "JointJ");
                        m_FRAMCONNECTIVITY.Add(objCFrameConnectivity);
                        // Keyed by frame name; a repeated frame name throws.
                        m_dFRAMCONNECTIVITY.Add(objCFrameConnectivity.FRAME, objCFrameConnectivity);
                    }
                    else if (strGrpName.Contains("CONNECTIVITY - AREA"))
                    {
                        // Several rows can describe one area, and they are merged while they are
                        // consecutive. If the same name reappears after a different area, it
                        // starts a second record whose commit throws on the duplicate key.
                        string strAREA = FindValueString(lstData, "Area");
                        if (objCArea != null)
                        {
                            // The area name has changed, so the finished area is committed before
                            // a new one starts. Its nNo already matches its list position, because
                            // the list count only grows at commit.
                            if (objCArea.AREA != strAREA)
                            {
                                m_AREACONNECTIVITY.Add(objCArea);
                                m_dAREACONNECTIVITY.Add(objCArea.AREA, objCArea);
                            }
                        }
                        int nNUMJOINT = FindValueInt(lstData, "NumJoints");
                        string JOINT1 = FindValueString(lstData, "Joint1");
                        string JOINT2 = FindValueString(lstData, "Joint2");
                        string JOINT3 = FindValueString(lstData, "Joint3");
                        string JOINT4 = FindValueString(lstData, "Joint4");
                        // A new area begins when none is pending or the name differs. The pending
                        // object is then replaced, not cleared.
                        if (objCArea == null || objCArea.AREA != strAREA)
                        {
                            SAP_AREACONNECTIVITY objNCArea = new SAP_AREACONNECTIVITY();
                            objNCArea.nNo = m_AREACONNECTIVITY.Count + 1;
                            objNCArea.AREA = strAREA;
                            objNCArea.NUMJOINT = nNUMJOINT;
                            objNCArea.JOINTS = new List<string>() { JOINT1, JOINT2, JOINT3, JOINT4 };
                            // Absent Joint3 or Joint4 keys read as "", so a row with three joints
                            // yields a list of three names.
                            objNCArea.JOINTS.RemoveAll((e) => { return e.Equals(""); });
                            objCArea = objNCArea;
                        }
                        else
                        {
                            // Continuation row for the same area. For example, Area 7 with
                            // NumJoints 4 and four joints, followed by Area 7 with NumJoints 2 and
                            // Joint1 and Joint2, gives NUMJOINT 6 and six names.
                            objCArea.NUMJOINT += nNUMJOINT;
                            objCArea.JOINTS.AddRange(new List<string>() { JOINT1, JOINT2, JOINT3, JOINT4 });
                            objCArea.JOINTS.RemoveAll((e) => { return e.Equals(""); });
                        }
                    }
                    else if (strGrpName.Contains("FRAME SECTION ASSIGNMENTS"))
                    {
                        SAP_FRAMEASSIGN objFRAMEASSIGN = new SAP_FRAMEASSIGN();
                        objFRAMEASSIGN.nNo = m_FRAMEASSIGN.Count + 1;
                        objFRAMEASSIGN.FRAME = FindValueString(lstData, "Frame");
                        // The section name is taken from the AnalSect key, not a key named
                        // Section.
                        objFRAMEASSIGN.SECTION = FindValueString(lstData, "AnalSect");
                        m_FRAMEASSIGN.Add(objFRAMEASSIGN);
                        m_dFRAMEASSIGN.Add(objFRAMEASSIGN.FRAME, objFRAMEASSIGN);
                    }
                    else if (strGrpName.Contains("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL"))
                    {
                        // Only frames already stored by FRAME SECTION ASSIGNMENTS rows get the
                        // angle. If this table comes first in the file, its rows are ignored and
                        // ANG stays 0.
                        string strFrame = FindValueString(lstData, "Frame");
                        double dbAngle = FindValueDouble(lstData, "Angle");
                        if (m_dFRAMEASSIGN.ContainsKey(strFrame))
                        {
                            {
                                // The object is shared with m_FRAMEASSIGN, so the list entry sees
                                // the new angle as well.
                                m_dFRAMEASSIGN[strFrame].ANG = dbAngle;
                            }
                        }
                    }
                    else if (strGrpName.Contains("AREA SECTION ASSIGNMENTS"))
                    {
                        SAP_AREAASSIGNMENT objSAP_AREAASSIGNMENT = new SAP_AREAASSIGNMENT();
                        objSAP_AREAASSIGNMENT.nNo = m_AREAASSIGNMENT.Count + 1;
                        objSAP_AREAASSIGNMENT.AREA = FindValueString(lstData, "Area");
                        objSAP_AREAASSIGNMENT.SECTION = FindValueString(lstData, "Section");
                        m_AREAASSIGNMENT.Add(objSAP_AREAASSIGNMENT);
                        // Keyed by area name; a repeated area throws.
                        m_dAREAASSIGNMENT.Add(objSAP_AREAASSIGNMENT.AREA, objSAP_AREAASSIGNMENT);
                    }
                }
            }
            // The last area is held only in objCArea until the end, so without this flush it would
            // never be stored.
            if (objCArea != null)
            {
                m_AREACONNECTIVITY.Add(objCArea);
                m_dAREACONNECTIVITY.Add(objCArea.AREA, objCArea);
            }
        }

        #endregion

        #region 取自定义模型
        /// <summary>
        /// Each Num/At/By group reads one list and its dictionary. Num is the list count, At
        /// indexes the list in file order, and By looks the name up in the dictionary.
        /// </summary>
        public int FramesectionNum()
        {
            return m_FRAMESECTIONS.Count;
        }
        public SAP_FRAMESECTIONS FramesectionAt(int nIndex)
        {
            // Only indexes past the end return null. For example, with 3 items, index 3 gives
            // null, while index -1 reaches the list indexer and throws
            // ArgumentOutOfRangeException.
            if (nIndex > FramesectionNum() - 1)
                return null;
            else
                return m_FRAMESECTIONS[nIndex];
        }
        public SAP_FRAMESECTIONS FramesectionBy(string strKey)
        {
            // An unknown name returns null. Matching is exact and case-sensitive, and a null key
            // makes ContainsKey throw ArgumentNullException.
            if (!m_dFRAMESECTIONS.ContainsKey(strKey))
                return null;
            else
                return m_dFRAMESECTIONS[strKey];
        }
        public int NonprismaticsectionNum()
        {
            return m_NONPRISMATICSECTIONS.Count;
        }
        public SAP_NONPRISMATICSECTIONS NonprismaticsectionAt(int nIndex)
        {
            if (nIndex > NonprismaticsectionNum() - 1)
                return null;
            else
                return m_NONPRISMATICSECTIONS[nIndex];
        }
        public SAP_NONPRISMATICSECTIONS NonprismaticsectionBy(string strKey)
        {
            if (!m_dNONPRISMATICSECTIONS.ContainsKey(strKey))
                return null;
            else
                return m_dNONPRISMATICSECTIONS[strKey];
        }

        public int AreasectionNum()
        {
            return m_AREASECTION.Count;
        }
        public SAP_AREASECTION AreasectionAt(int nIndex)
        {
            if (nIndex > AreasectionNum() - 1)
                return null;
            else
                return m_AREASECTION[nIndex];
        }
        public SAP_AREASECTION AreasectionBy(string strKey)
        {
            if (!m_dAREASECTION.ContainsKey(strKey))
                return null;
            else
                return m_dAREASECTION[strKey];
        }
        public int JointcoordNum()
        {
            return m_JOINTCOORD.Count;
        }
        public SAP_JOINTCOORD JointcoordAt(int nIndex)
        {
            if (nIndex > JointcoordNum() - 1)
                return null;
            else
                return m_JOINTCOORD[nIndex];
        }
        public SAP_JOINTCOORD JointcoordBy(string strKey)
        {
            if (!m_dJOINTCOORD.ContainsKey(strKey))
                return null;
            else
                return m_dJOINTCOORD[strKey];
        }
        public int FrameconnectivityNum()
        {
            return m_FRAMCONNECTIVITY.Count;
        }
        public SAP_FRAMCONNECTIVITY FrameconnectivityAt(int nIndex)
        {
            if (nIndex > FrameconnectivityNum() - 1)
                return null;
            else
                return m_FRAMCONNECTIVITY[nIndex];
        }
        public SAP_FRAMCONNECTIVITY FrameconnectivityBy(string strKey)
        {
            if (!m_dFRAMCONNECTIVITY.ContainsKey(strKey))
                return null;
            else
                return m_dFRAMCONNECTIVITY[strKey];
        }
        public int AreaconnectivityNum()
        {
            return m_AREACONNECTIVITY.Count;
        }
        /// <summary>
        /// An area built from several continuation rows appears here once, holding all of its
        /// joints.
        /// </summary>
        public SAP_AREACONNECTIVITY AreaconnectivityAt(int nIndex)
        {
            if (nIndex > AreaconnectivityNum() - 1)
                return null;
            else
                return m_AREACONNECTIVITY[nIndex];
        }
        public SAP_AREACONNECTIVITY AreaconnectivityBy(string strKey)
        {
            if (!m_dAREACONNECTIVITY.ContainsKey(strKey))
                return null;
            else
                return m_dAREACONNECTIVITY[strKey];
        }

        public int FrameassignNum()
        {
            return m_FRAMEASSIGN.Count;
        }
        public SAP_FRAMEASSIGN FrameassignAt(int nIndex)
        {
            if (nIndex > FrameassignNum() - 1)
                return null;
            else
                return m_FRAMEASSIGN[nIndex];
        }
        /// <summary>
        /// Returns the same object whose ANG the local axes rows updated.
        /// </summary>
        public SAP_FRAMEASSIGN FrameassignBy(string strKey)
        {
            if (!m_dFRAMEASSIGN.ContainsKey(strKey))
                return null;
            else
                return m_dFRAMEASSIGN[strKey];
        }
        public int AreaassignmentNum()
        {
            return m_AREAASSIGNMENT.Count;
        }
        public SAP_AREAASSIGNMENT AreaassignmentAt(int nIndex)
        {
            if (nIndex > AreaassignmentNum() - 1)
                return null;
            else
                return m_AREAASSIGNMENT[nIndex];
        }
        public SAP_AREAASSIGNMENT AreaassignmentBy(string strKey)
        {
            if (!m_dAREAASSIGNMENT.ContainsKey(strKey))
                return null;
            else
                return m_dAREAASSIGNMENT[strKey];
        }

        #endregion

        #region 读取数据处理
        
        /// <summary>
        /// Splits a row into tokens so that each key is directly followed by its value. Splitting
        /// on the double quote first puts quoted text at odd indexes, which keeps spaces inside a
        /// value. For example, Frame=1 Name="A B" gives Frame, 1, Name, A B.
        /// </summary>
        List<string> DividString(string strLine)
        {
            List<string> lstSplit = strLine.Split('"').ToList();
            List<string> lstResult = new List<string>();
            for (int i = 0; i < lstSplit.Count; i++)
            {
                string strWord = lstSplit[i];
                // Even indexes lie outside quotes; they are split on spaces and then on '=' into
                // separate key and value tokens.
                if (i % 2 == 0)
                {
                    List<string> lstSplit2 = strWord.Split(' ').ToList();
                    // Repeated spaces produce empty pieces, which are removed so they cannot break
                    // the key-value alternation.
                    lstSplit2.RemoveAll((e) => { return e.Replace(" ", "").Equals(""); });
                    for (int j = 0; j < lstSplit2.Count; j++)
                    {
                        strWord = lstSplit2[j];
                        List<string> lstSplit3 = strWord.Split('=').ToList();
                        lstSplit3.RemoveAll((e) => { return e.Replace(" ", "").Equals(""); });
                        lstResult.AddRange(lstSplit3);
                    }
                }
                else
                {
                    // Quoted text is added whole. An empty pair of quotes adds an empty token,
                    // which keeps a key such as Name= paired with an empty value.
                    lstResult.Add(strWord);
                }
            }
            for (int i = 0; i < lstResult.Count; i++)
            {
                lstResult[i] = lstResult[i].Replace("\"", "");
            }
            return lstResult;
        }
        /// <summary>
        /// IndexOf takes the first exact match anywhere in the tokens, values included, and returns
        /// the cNum tokens after it. GetRange throws ArgumentException when fewer than cNum follow,
        /// for example when the key is the last token.
        /// </summary>
        List<string> FindValues(List<string> strList, string Target, int cNum)
        {
            int nIdx = strList.IndexOf(Target);
            if (nIdx == -1)
                return null;
            else
                return strList.GetRange(nIdx + 1, cNum);
        }
        /// <summary>
        /// An absent key yields "", which the area code relies on to drop missing joints.
        /// </summary>
        string FindValueString(List<string> strList, string Target)
        {
            List<string> lstValues = FindValues(strList, Target, 1);
            if (lstValues == null)
                return "";
            else
                return lstValues[0];
        }
        /// <summary>
        /// Invariant culture makes "0.25" parse as 0.25 on any machine. An absent key yields 0, and
        /// text that is not a number throws FormatException.
        /// </summary>
        double FindValueDouble(List<string> strList, string Target)
        {
            List<string> lstValues = FindValues(strList, Target, 1);
            if (lstValues == null)
                return 0;
            else
                return Convert.ToDouble(lstValues[0], CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Unlike the double helper, this parses with the current culture; an absent key yields 0.
        /// </summary>
        int FindValueInt(List<string> strList, string Target)
        {
            List<string> lstValues = FindValues(strList, Target, 1);
            if (lstValues == null)
                return 0;
            else
                return Convert.ToInt32(lstValues[0]);
        }

        #endregion

        #region 数据成员

        /// <summary>
        /// The lists keep file order and define both the At indexes and the nNo numbering.
        /// </summary>
        List<SAP_FRAMESECTIONS> m_FRAMESECTIONS = new List<SAP_FRAMESECTIONS>();
        List<SAP_NONPRISMATICSECTIONS> m_NONPRISMATICSECTIONS = new List<SAP_NONPRISMATICSECTIONS>();

        List<SAP_AREASECTION> m_AREASECTION = new List<SAP_AREASECTION>();

        List<SAP_JOINTCOORD> m_JOINTCOORD = new List<SAP_JOINTCOORD>();
        List<SAP_FRAMCONNECTIVITY> m_FRAMCONNECTIVITY = new List<SAP_FRAMCONNECTIVITY>();
        List<SAP_AREACONNECTIVITY> m_AREACONNECTIVITY = new List<SAP_AREACONNECTIVITY>();

        List<SAP_FRAMEASSIGN> m_FRAMEASSIGN = new List<SAP_FRAMEASSIGN>();
        List<SAP_AREAASSIGNMENT> m_AREAASSIGNMENT = new List<SAP_AREAASSIGNMENT>();

        /// <summary>
        /// The dictionaries index the very objects held by the lists, so a change made through one
        /// is seen through the other.
        /// </summary>
        Dictionary<string, SAP_FRAMESECTIONS> m_dFRAMESECTIONS = new Dictionary<string, SAP_FRAMESECTIONS>();
        Dictionary<string, SAP_NONPRISMATICSECTIONS> m_dNONPRISMATICSECTIONS = new Dictionary<string, SAP_NONPRISMATICSECTIONS>();

        Dictionary<string, SAP_AREASECTION> m_dAREASECTION = new Dictionary<string, SAP_AREASECTION>();

        Dictionary<string, SAP_JOINTCOORD> m_dJOINTCOORD = new Dictionary<string, SAP_JOINTCOORD>();
        Dictionary<string, SAP_FRAMCONNECTIVITY> m_dFRAMCONNECTIVITY = new Dictionary<string, SAP_FRAMCONNECTIVITY>();
        Dictionary<string, SAP_AREACONNECTIVITY> m_dAREACONNECTIVITY = new Dictionary<string, SAP_AREACONNECTIVITY>();
        Dictionary<string, SAP_FRAMEASSIGN> m_dFRAMEASSIGN = new Dictionary<string, SAP_FRAMEASSIGN>();
        Dictionary<string, SAP_AREAASSIGNMENT> m_dAREAASSIGNMENT = new Dictionary<string, SAP_AREAASSIGNMENT>();
        #endregion

        #region 文件格式控制数据
        /// <summary>
        /// Header substrings that start a table. A header matching none of them sets the group to
        /// "NULL" and its rows are skipped. Matching one only enables reading; the branches in
        /// ReadSapData decide which rows are actually stored.
        /// </summary>
        List<string> m_tableList=new List<string>{
"FRAME SECTION PROPERTIES",
"SECTION DESIGNER PROPERTIES",
"AREA SECTION PROPERTIES",
"JOINT COORDINATES",
"CONNECTIVITY - FRAME",
"CONNECTIVITY - AREA",
"FRAME SECTION ASSIGNMENTS",
"FRAME LOCAL AXES ASSIGNMENTS",
"AREA SECTION ASSIGNMENTS"
        };
        #endregion

    }
}
