/*
 * Reads a space-separated text export of a structural model, in which any line containing "$"
 * starts a named table, and turns each data row of twelve recognised tables into a small record
 * object. ReadEtabsData drives everything: it tracks the current table, splits each row into
 * tokens with DividString, and fills fields either by position or by keyword lookup through
 * FindValues and its string, double and int wrappers. Each record gets a 1-based No in read order
 * and goes into a list, and nine of the tables are also indexed by name in a dictionary. The Num,
 * At and By accessors expose these lists by 0-based index and the dictionaries by name, so they
 * only hold data after ReadEtabsData has run.
 */
using RevitTool;
using RevitGeo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace RevitData
{
    // 层 STORIES
    public class ETABS_STORIES
    {
        /// <summary>
        /// 1-based position in m_STORIES, taken from the list count at read time, so StoryAt(i).No
        /// is i + 1.
        /// </summary>
        public int No;  // 编号
        public string STORY;    // 层名
        /// <summary>
        /// Read by keyword, like ELEV; a row without the keyword leaves 0.
        /// </summary>
        public double HEIGHT;   // 层高
        public double ELEV;     // 标高
        /// <summary>
        /// Empty string when the row has no MASTERSTORY keyword; the same holds for SIMILARTO.
        /// </summary>
        public string MASTERSTORY;  // 主层名
        public string SIMILARTO;    // 相似层名
    }
    // 梁柱构件 FRAME SECTIONS
    public class ETABS_FRAMESECTIONS
    {
        /// <summary>
        /// 1-based order among distinct section names; sub-shapes inside a section designer section
        /// are numbered from 1 within that section instead.
        /// </summary>
        public int No;  // 编号
        /// <summary>
        /// Key in m_dFRAMESECTIONS; for a sub-shape it holds the SHAPETYPE value rather than a
        /// section name.
        /// </summary>
        public string FRAMESECTION; // 截面名
        public string SHAPE;    // 类型
        /// <summary>
        /// Set only when a later row repeats an already read section name; the first row with that
        /// name supplies all other fields.
        /// </summary>
        public string EMBEDDEDSECTION;    // 子截面名
        public double D;    // 截面高(带方向)
        public double B;
        public double T;
        public double TF;
        public double TW;
        public double BB;
        public double TFB;
        /// <summary>
        /// Filled only for sub-shapes of section designer sections, as is YC; top-level frame
        /// sections keep 0.
        /// </summary>
        public double XC; // 用于结构构件截面几何定义器
        public double YC;
    }
    // NONPRISMATIC SECTIONS
    public class ETABS_NONPRISMATICSECTIONS
    {
        public int No;  // 编号
        public string NONPRISMATICSECTION;  // 名
        public string STARTSEC; // 起始截面
        public string ENDSEC;   // 终止截面
    }
    // 截面
    public class ETABS_SECTIONDESIGNERSECTIONS
    {
        public int No;  // 编号
        public string SDSECTION;    // 截面名
        /// <summary>
        /// Read from the header row and used as the number of following lines to consume, so after
        /// reading it equals SHAPES.Count.
        /// </summary>
        public int NUMSHAPES;   // 组合截面数
        /// <summary>
        /// One entry per consumed sub-shape line, in file order.
        /// </summary>
        public List<ETABS_FRAMESECTIONS> SHAPES;
    }
    // 楼板
    public class ETABS_SLABPROPERTIES
    {
        public int No;
        public string SHELLPROP;    // 楼板名
        public double SLABTHICKNESS;    // 楼板深度
    }
    // 墙
    public class ETABS_WALLPROPERTIES
    {
        public int No;
        public string SHELLPROP;    // 墙名
        public double WALLTHICKNESS;    // 墙深度
    }
    // 点坐标
    public class ETABS_POINTCOORDINATES
    {
        public int No;
        /// <summary>
        /// Second token of the row, the first being the row keyword; used as the dictionary key.
        /// </summary>
        public string POINT;    // 点名
        public double X;
        public double Y;
        /// <summary>
        /// Set only when the row has exactly five tokens; otherwise it stays 0.
        /// </summary>
        public double ECCZ;
    }
    // 线关系
    public class ETABS_LINECONNECTIVITIES
    {
        public int No;
        public string LINE;
        public string TYPE;
        public string POINT1;
        public string POINT2;
        /// <summary>
        /// Sixth token of the row, parsed with Convert.ToInt32.
        /// </summary>
        public int ECCLEVEL;
    }
    // 面关系
    public class ETABS_AREACONNECTIVITIES
    {
        public int No;
        public string AREA; // 面号
        public string TYPE;
        /// <summary>
        /// Count read from the fourth token; POINTS and ECCLEVELS each receive this many entries.
        /// </summary>
        public int POINTNUM;    // 点数量
        public List<string> POINTS;
        /// <summary>
        /// Parallel to POINTS: ECCLEVELS[i] belongs to POINTS[i].
        /// </summary>
        public List<int> ECCLEVELS;
    }
    // 真实数据点
    public class ETABS_POINTASSIGNS
    {
        public int No;
        public string POINTASSIGN;
        /// <summary>
        /// Taken by position as the third token, not by keyword; the line and area assignment
        /// records do the same.
        /// </summary>
        public string STORY;
    }
    // 真实数据线
    public class ETABS_LINEASSIGNS
    {
        public int No;
        public string LINEASSIGN;
        public string STORY;
        public string SECTION;
        /// <summary>
        /// 0 when the row has no ANG keyword.
        /// </summary>
        public double ANG;
    }
    // 真实数据面
    public class ETABS_AREAASSIGNS
    {
        public int No;
        public string AREAASSIGN;
        public string STORY;
        public string SECTION;
        /// <summary>
        /// Raw token after the OPENING keyword, or an empty string when absent; it is not converted
        /// to a bool.
        /// </summary>
        public string ISOPENING;
    }

    // 2020.3.22 读取EDB数据类
    public class Hi_EDEtabsRead
    {
        // 层
        private List<ETABS_STORIES> m_STORIES = new List<ETABS_STORIES>();

        // 梁柱构件
        private List<ETABS_FRAMESECTIONS> m_FRAMESECTIONS = new List<ETABS_FRAMESECTIONS>();
        // 变截面梁柱
        private List<ETABS_NONPRISMATICSECTIONS> m_NONPRISMATICSECTIONS = new List<ETABS_NONPRISMATICSECTIONS>();
        // 截面
        private List<ETABS_SECTIONDESIGNERSECTIONS> m_SECTIONDESIGNERSECTIONS = new List<ETABS_SECTIONDESIGNERSECTIONS>();
        // 楼板
        private List<ETABS_SLABPROPERTIES> m_SLABPROPERTIES = new List<ETABS_SLABPROPERTIES>();
        // 墙
        private List<ETABS_WALLPROPERTIES> m_WALLPROPERTIES = new List<ETABS_WALLPROPERTIES>();
        // 点坐标
        private List<ETABS_POINTCOORDINATES> m_POINTCOORDINATES = new List<ETABS_POINTCOORDINATES>();
        // 线关系
        private List<ETABS_LINECONNECTIVITIES> m_LINECONNECTIVITIES = new List<ETABS_LINECONNECTIVITIES>();
        // 面关系
        private List<ETABS_AREACONNECTIVITIES> m_AREACONNECTIVITIES = new List<ETABS_AREACONNECTIVITIES>();
        // 真实数据点
        private List<ETABS_POINTASSIGNS> m_POINTASSIGNS = new List<ETABS_POINTASSIGNS>();
        // 真实数据线
        private List<ETABS_LINEASSIGNS> m_LINEASSIGNS = new List<ETABS_LINEASSIGNS>();
        // 真实数据面
        private List<ETABS_AREAASSIGNS> m_AREAASSIGNS = new List<ETABS_AREAASSIGNS>();

        // 用于索引的字典
        private Dictionary<string, ETABS_STORIES> m_dSTORIES = new Dictionary<string, ETABS_STORIES>();
        /// <summary>
        /// Name-keyed indexes over the lists above, filled in the same step as each list; POINT,
        /// LINE and AREA ASSIGNS have no index, so they can only be reached by position.
        /// </summary>
        private Dictionary<string, ETABS_FRAMESECTIONS> m_dFRAMESECTIONS = new Dictionary<string, ETABS_FRAMESECTIONS>();
        private Dictionary<string, ETABS_NONPRISMATICSECTIONS> m_dNONPRISMATICSECTIONS = new Dictionary<string, ETABS_NONPRISMATICSECTIONS>();
        private Dictionary<string, ETABS_SECTIONDESIGNERSECTIONS> m_dSECTIONDESIGNERSECTIONS = new Dictionary<string, ETABS_SECTIONDESIGNERSECTIONS>();
        private Dictionary<string, ETABS_SLABPROPERTIES> m_dSLABPROPERTIES = new Dictionary<string, ETABS_SLABPROPERTIES>();
        private Dictionary<string, ETABS_WALLPROPERTIES> m_dWALLPROPERTIES = new Dictionary<string, ETABS_WALLPROPERTIES>();
        private Dictionary<string, ETABS_POINTCOORDINATES> m_dPOINTCOORDINATES = new Dictionary<string, ETABS_POINTCOORDINATES>();
        private Dictionary<string, ETABS_LINECONNECTIVITIES> m_dLINECONNECTIVITIES = new Dictionary<string, ETABS_LINECONNECTIVITIES>();
        private Dictionary<string, ETABS_AREACONNECTIVITIES> m_dAREACONNECTIVITIES = new Dictionary<string, ETABS_AREACONNECTIVITIES>();


        /// <summary>
        /// Header names searched for in each "$" line; the first entry that appears anywhere in the
        /// line selects the table, so order matters only if one header contains two of these names.
        /// </summary>
        private List<string> m_tableList = new List<string>() {
            "STORIES",
            "FRAME SECTIONS",
            "NONPRISMATIC SECTIONS",
            "SECTION DESIGNER SECTIONS",
            "SLAB PROPERTIES",
            "WALL PROPERTIES",
            "POINT COORDINATES",
            "LINE CONNECTIVITIES",
            "AREA CONNECTIVITIES",
            "POINT ASSIGNS",
            "LINE ASSIGNS",
            "AREA ASSIGNS" };

        // 读取EDB数据
        public void ReadEtabsData(string strPath)
        {
            // A missing file returns quietly and leaves every list empty, so all Num accessors
            // report 0. Nothing is cleared before reading, so a second call on the same instance
            // appends to the lists and any repeated name makes the dictionary Add calls throw.
            if (!File.Exists(strPath))
            {
                return;
            }
            using StreamReader sr = new StreamReader(strPath, Encoding.Default);
            String strLine = "";
            // "NULL" is the sentinel for no recognised table; rows are ignored until a listed
            // header appears.
            string theTable = "NULL";
            while (!sr.EndOfStream)
            {
                strLine = sr.ReadLine();
                // Lines made only of spaces are skipped; they neither end a table nor count as
                // rows.
                if (strLine.Replace(" ", "") == "")
                {
                    continue;
                }
                if (strLine.Contains("$"))  // 发现表格
                {
                    // List.Find returns null when no name matches, and that is mapped back to the
                    // sentinel below so the rows of an unrecognised table are dropped.
                    theTable = m_tableList.Find(e => strLine.Contains(e));
                    if (theTable == null)
                    {
                        theTable = "NULL";
                    }
                }
                else
                {
                    if (theTable.Equals("NULL"))
                    {
                        continue;
                    }

                    // Example: STORY "Story 2" HEIGHT 3.5 becomes the tokens STORY, Story 2,
                    // HEIGHT, 3.5, so a keyword lookup takes the token right after the key.
                    List<string> attributList = DividString(strLine);

                    if (theTable == "STORIES")      // 读层设置
                    {
                        ETABS_STORIES story = new ETABS_STORIES();
                        // No is the count before adding plus one, so the first story gets 1.
                        story.No = m_STORIES.Count + 1;
                        story.STORY = FindValueString(attributList, "STORY");
                        story.HEIGHT = FindValueDouble(attributList, "HEIGHT");
                        story.SIMILARTO = FindValueString(attributList, "SIMILARTO");
                        story.MASTERSTORY = FindValueString(attributList, "MASTERSTORY");
                        story.ELEV = FindValueDouble(attributList, "ELEV");
                        m_STORIES.Add(story);
                        // Story names must be unique, since Dictionary.Add throws on a repeated
                        // key; the same holds for every dictionary filled below.
                        m_dSTORIES.Add(story.STORY, story);
                    }
                    else if (theTable == "FRAME SECTIONS")  // 梁柱构件
                    {
                        ETABS_FRAMESECTIONS frame = new ETABS_FRAMESECTIONS();
                        frame.No = m_FRAMESECTIONS.Count + 1;
                        frame.FRAMESECTION = FindValueString(attributList, "FRAMESECTION");
                        // A repeated name adds no new record: only EMBEDDEDSECTION of the first
                        // record is updated and the rest of the row is ignored, so No values stay
                        // consecutive.
                        if (m_dFRAMESECTIONS.ContainsKey(frame.FRAMESECTION)) // 分离的钢筋混凝土嵌入式梁
                        {
                            string emb = FindValueString(attributList, "EMBEDDEDSECTION");
                            m_dFRAMESECTIONS[frame.FRAMESECTION].EMBEDDEDSECTION = emb;
                        }
                        else
                        {
                            frame.SHAPE = FindValueString(attributList, "SHAPE");
                            frame.D = FindValueDouble(attributList, "D");
                            frame.B = FindValueDouble(attributList, "B");
                            frame.T = FindValueDouble(attributList, "T");
                            frame.TF = FindValueDouble(attributList, "TF");
                            frame.TW = FindValueDouble(attributList, "TW");
                            frame.BB = FindValueDouble(attributList, "BB");
                            frame.TFB = FindValueDouble(attributList, "TFB");

                            m_FRAMESECTIONS.Add(frame);
                            m_dFRAMESECTIONS.Add(frame.FRAMESECTION, frame);
                        }
                    }
                    else if (theTable == "NONPRISMATIC SECTIONS")   // 变截面梁柱
                    {
                        ETABS_NONPRISMATICSECTIONS nonp = new ETABS_NONPRISMATICSECTIONS();
                        nonp.No = m_NONPRISMATICSECTIONS.Count + 1;
                        nonp.NONPRISMATICSECTION = FindValueString(attributList, "NONPRISMATICSECTION");
                        nonp.STARTSEC = FindValueString(attributList, "STARTSEC");
                        nonp.ENDSEC = FindValueString(attributList, "ENDSEC");
                        m_NONPRISMATICSECTIONS.Add(nonp);
                        m_dNONPRISMATICSECTIONS.Add(nonp.NONPRISMATICSECTION, nonp);
                    }
                    else if (theTable == "SECTION DESIGNER SECTIONS")   // 截面
                    {
                        ETABS_SECTIONDESIGNERSECTIONS section = new ETABS_SECTIONDESIGNERSECTIONS();
                        section.No = m_SECTIONDESIGNERSECTIONS.Count + 1;
                        section.SHAPES = new List<ETABS_FRAMESECTIONS>();
                        section.SDSECTION = FindValueString(attributList, "SDSECTION");
                        // A missing NUMSHAPES gives 0, so no following lines are consumed.
                        section.NUMSHAPES = FindValueInt(attributList, "NUMSHAPES");
                        
                        for(int sn = 0; sn < section.NUMSHAPES; sn++)
                        {
                            // Sub-shape lines are read here, outside the outer loop, so they are
                            // never checked for "$" or blank content and must follow the header
                            // row directly.
                            strLine = sr.ReadLine();
                            List<string> newAttributList = DividString(strLine);
                            ETABS_FRAMESECTIONS subSection = new ETABS_FRAMESECTIONS();
                            subSection.No = sn + 1;
                            subSection.FRAMESECTION = FindValueString(newAttributList, "SHAPETYPE");
                            subSection.D = FindValueDouble(newAttributList, "D");
                            subSection.B = FindValueDouble(newAttributList, "B");
                            subSection.T = FindValueDouble(newAttributList, "T");
                            subSection.TF = FindValueDouble(newAttributList, "TF");
                            subSection.TW = FindValueDouble(newAttributList, "TW");
                            subSection.XC = FindValueDouble(newAttributList, "XC");
                            subSection.YC = FindValueDouble(newAttributList, "YC");
                            section.SHAPES.Add(subSection);
                        }
                        m_SECTIONDESIGNERSECTIONS.Add(section);
                        m_dSECTIONDESIGNERSECTIONS.Add(section.SDSECTION, section);
                    }
                    else if (theTable == "SLAB PROPERTIES")
                    {
                        ETABS_SLABPROPERTIES slab = new ETABS_SLABPROPERTIES();
                        slab.No = m_SLABPROPERTIES.Count + 1;
                        slab.SHELLPROP = FindValueString(attributList, "SHELLPROP");
                        slab.SLABTHICKNESS = FindValueDouble(attributList, "SLABTHICKNESS");
                        m_SLABPROPERTIES.Add(slab);
                        m_dSLABPROPERTIES.Add(slab.SHELLPROP, slab);
                    }
                    else if (theTable == "WALL PROPERTIES")
                    {
                        ETABS_WALLPROPERTIES wall = new ETABS_WALLPROPERTIES();
                        wall.No = m_WALLPROPERTIES.Count + 1;
                        wall.SHELLPROP = FindValueString(attributList, "SHELLPROP");
                        wall.WALLTHICKNESS = FindValueDouble(attributList, "WALLTHICKNESS");
                        m_WALLPROPERTIES.Add(wall);
                        m_dWALLPROPERTIES.Add(wall.SHELLPROP, wall);
                    }
                    else if (theTable == "POINT COORDINATES")
                    {
                        // Positional layout: token 0 is the row keyword, 1 the name, 2 and 3 the X
                        // and Y; shorter rows are skipped.
                        if (attributList.Count < 4)
                        {
                            continue;
                        }
                        ETABS_POINTCOORDINATES pt = new ETABS_POINTCOORDINATES();
                        pt.No = m_POINTCOORDINATES.Count + 1;
                        pt.POINT = attributList[1];
                        // Parsed with the invariant culture, so a decimal point is expected
                        // whatever the locale.
                        pt.X = Convert.ToDouble(attributList[2], CultureInfo.InvariantCulture);
                        pt.Y = Convert.ToDouble(attributList[3], CultureInfo.InvariantCulture);
                        // With six or more tokens the count is not 5, and ECCZ is then left at 0
                        // as well.
                        if (attributList.Count == 5)
                        {
                            pt.ECCZ = Convert.ToDouble(attributList[4], CultureInfo.InvariantCulture);
                        }
                        m_POINTCOORDINATES.Add(pt);
                        m_dPOINTCOORDINATES.Add(pt.POINT, pt);
                    }
                    else if (theTable == "LINE CONNECTIVITIES")
                    {
                        // Only rows of exactly six tokens are taken: keyword, name, type, two
                        // point names and an integer level.
                        if (attributList.Count != 6)
                        {
                            continue;
                        }
                        ETABS_LINECONNECTIVITIES line = new ETABS_LINECONNECTIVITIES();
                        line.No = m_LINECONNECTIVITIES.Count + 1;
                        line.LINE = attributList[1];
                        line.TYPE = attributList[2];
                        line.POINT1 = attributList[3];
                        line.POINT2 = attributList[4];
                        line.ECCLEVEL = Convert.ToInt32(attributList[5]);
                        m_LINECONNECTIVITIES.Add(line);
                        m_dLINECONNECTIVITIES.Add(line.LINE, line);
                    }
                    else if (theTable == "AREA CONNECTIVITIES")
                    {
                        // Only the first four tokens are checked here; the row must also carry 2 ×
                        // POINTNUM further tokens for the loop below.
                        if (attributList.Count < 4)
                        {
                            continue;
                        }
                        ETABS_AREACONNECTIVITIES area = new ETABS_AREACONNECTIVITIES();
                        area.No = m_AREACONNECTIVITIES.Count + 1;
                        area.POINTS = new List<string>();
                        area.ECCLEVELS = new List<int>();
                        area.AREA = attributList[1];
                        area.TYPE = attributList[2];
                        area.POINTNUM = Convert.ToInt32(attributList[3]);
                        // Points occupy tokens 4 to 3 + n and their levels the next n tokens. For
                        // n = 3, the points are tokens 4, 5 and 6 and the levels are 7, 8 and 9,
                        // ten tokens in all.
                        for (int i = 0; i < area.POINTNUM; i++)
                        {
                            area.POINTS.Add(attributList[i + 4]);
                            int ecc = Convert.ToInt32(attributList[i + 4 + area.POINTNUM]);
                            area.ECCLEVELS.Add(ecc);
                        }
                        m_AREACONNECTIVITIES.Add(area);
                        m_dAREACONNECTIVITIES.Add(area.AREA, area);
                    }
                    else if (theTable == "POINT ASSIGNS")
                    {
                        // Rows need a keyword, a name and a story; extra tokens are ignored. No
                        // dictionary is filled, so repeated names are kept as separate records.
                        if (attributList.Count < 3)
                        {
                            continue;
                        }
                        ETABS_POINTASSIGNS point = new ETABS_POINTASSIGNS();
                        point.No = m_POINTASSIGNS.Count + 1;
                        point.POINTASSIGN = attributList[1];
                        point.STORY = attributList[2];
                        m_POINTASSIGNS.Add(point);
                    }
                    else if (theTable == "LINE ASSIGNS")
                    {
                        // Name and story are positional, while SECTION and ANG are looked up by
                        // keyword and default to an empty string and 0.
                        if (attributList.Count < 5)
                        {
                            continue;
                        }
                        ETABS_LINEASSIGNS line = new ETABS_LINEASSIGNS();
                        line.No = m_LINEASSIGNS.Count + 1;
                        line.LINEASSIGN = attributList[1];
                        line.STORY = attributList[2];
                        line.SECTION = FindValueString(attributList, "SECTION");
                        line.ANG = FindValueDouble(attributList, "ANG");
                        m_LINEASSIGNS.Add(line);
                    }
                    else if (theTable == "AREA ASSIGNS")
                    {
                        if (attributList.Count < 5)
                        {
                            continue;
                        }
                        ETABS_AREAASSIGNS area = new ETABS_AREAASSIGNS();
                        area.No = m_AREAASSIGNS.Count + 1;
                        area.AREAASSIGN = attributList[1];
                        area.STORY = attributList[2];
                        area.SECTION = FindValueString(attributList, "SECTION");
                        area.ISOPENING = FindValueString(attributList, "OPENING");
                        m_AREAASSIGNS.Add(area);
                    }
                }
            }
            sr.Close();
        }

        /// <summary>
        /// The Num and At pairs index the lists by 0-based position, and At throws
        /// ArgumentOutOfRangeException outside 0 to Num minus 1.
        /// </summary>
        public int StoryNum()
        {
            return m_STORIES.Count;
        }
        public ETABS_STORIES StoryAt(int nIndex)
        {
            return m_STORIES[nIndex];
        }
        /// <summary>
        /// Exact, case-sensitive lookup with the default string comparer; returns null for an
        /// unknown name instead of throwing.
        /// </summary>
        public ETABS_STORIES StoryBy(string strKey)
        {
            if (!m_dSTORIES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dSTORIES[strKey];
        }
        /// <summary>
        /// Counts only distinct section names, since repeated rows merge into the first record.
        /// </summary>
        public int FramesectionNum()
        {
            return m_FRAMESECTIONS.Count;
        }
        public ETABS_FRAMESECTIONS FramesectionAt(int nIndex)
        {
            return m_FRAMESECTIONS[nIndex];
        }
        /// <summary>
        /// Returns the same object that is held in the list, so an EMBEDDEDSECTION update is seen
        /// through both paths.
        /// </summary>
        public ETABS_FRAMESECTIONS FramesectionBy(string strKey)
        {
            if (!m_dFRAMESECTIONS.ContainsKey(strKey))
            {
                return null;
            }
            return m_dFRAMESECTIONS[strKey];
        }
        public int NonprismaticsectionNum()
        {
            return m_NONPRISMATICSECTIONS.Count;
        }
        public ETABS_NONPRISMATICSECTIONS NonprismaticsectionAt(int nIndex)
        {
            return m_NONPRISMATICSECTIONS[nIndex];
        }
        public ETABS_NONPRISMATICSECTIONS NonprismaticsectionBy(string strKey)
        {
            if (!m_dNONPRISMATICSECTIONS.ContainsKey(strKey))
            {
                return null;
            }
            return m_dNONPRISMATICSECTIONS[strKey];
        }
        public int SectiondesignersectionNum()
        {
            return m_SECTIONDESIGNERSECTIONS.Count;
        }
        /// <summary>
        /// Each result carries its sub-shapes in SHAPES; they are not registered in the frame
        /// section list or dictionary.
        /// </summary>
        public ETABS_SECTIONDESIGNERSECTIONS SectiondesignersectionAt(int nIndex)
        {
            return m_SECTIONDESIGNERSECTIONS[nIndex];
        }
        public ETABS_SECTIONDESIGNERSECTIONS SectiondesignersectionBy(string strKey)
        {
            if (!m_dSECTIONDESIGNERSECTIONS.ContainsKey(strKey))
            {
                return null;
            }
            return m_dSECTIONDESIGNERSECTIONS[strKey];
        }
        public int SlabpropertieNum()
        {
            return m_SLABPROPERTIES.Count;
        }
        public ETABS_SLABPROPERTIES SlabpropertieAt(int nIndex)
        {
            return m_SLABPROPERTIES[nIndex];
        }
        public ETABS_SLABPROPERTIES SlabpropertieBy(string strKey)
        {
            if (!m_dSLABPROPERTIES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dSLABPROPERTIES[strKey];
        }
        public int WallpropertieNum()
        {
            return m_WALLPROPERTIES.Count;
        }
        public ETABS_WALLPROPERTIES WallpropertieAt(int nIndex)
        {
            return m_WALLPROPERTIES[nIndex];
        }
        public ETABS_WALLPROPERTIES WallpropertieBy(string strKey)
        {
            if (!m_dWALLPROPERTIES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dWALLPROPERTIES[strKey];
        }
        public int PointcoordinateNum()
        {
            return m_POINTCOORDINATES.Count;
        }
        public ETABS_POINTCOORDINATES PointcoordinateAt(int nIndex)
        {
            return m_POINTCOORDINATES[nIndex];
        }
        public ETABS_POINTCOORDINATES PointcoordinateBy(string strKey)
        {
            if (!m_dPOINTCOORDINATES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dPOINTCOORDINATES[strKey];
        }
        public int LineconnectivitieNum()
        {
            return m_LINECONNECTIVITIES.Count;
        }
        public ETABS_LINECONNECTIVITIES LineconnectivitieAt(int nIndex)
        {
            return m_LINECONNECTIVITIES[nIndex];
        }
        public ETABS_LINECONNECTIVITIES LineconnectivitieBy(string strKey)
        {
            if (!m_dLINECONNECTIVITIES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dLINECONNECTIVITIES[strKey];
        }
        public int AreaconnectivitieNum()
        {
            return m_AREACONNECTIVITIES.Count;
        }
        public ETABS_AREACONNECTIVITIES AreaconnectivitieAt(int nIndex)
        {
            return m_AREACONNECTIVITIES[nIndex];
        }
        public ETABS_AREACONNECTIVITIES AreaconnectivitieBy(string strKey)
        {
            if (!m_dAREACONNECTIVITIES.ContainsKey(strKey))
            {
                return null;
            }
            return m_dAREACONNECTIVITIES[strKey];
        }
        /// <summary>
        /// Point, line and area assignments have only position-based access; finding one by name
        /// means scanning with the At method.
        /// </summary>
        public int PointassignNum()
        {
            return m_POINTASSIGNS.Count;
        }
        public ETABS_POINTASSIGNS PointassignAt(int nIndex)
        {
            return m_POINTASSIGNS[nIndex];
        }
        public int LineassignNum()
        {
            return m_LINEASSIGNS.Count;
        }
        public ETABS_LINEASSIGNS LineassignAt(int nIndex)
        {
            return m_LINEASSIGNS[nIndex];
        }
        public int AreaAssignNum()
        {
            return m_AREAASSIGNS.Count;
        }
        public ETABS_AREAASSIGNS AreaAssignAt(int nIndex)
        {
            return m_AREAASSIGNS[nIndex];
        }
        
        /// <summary>
        /// Splits on double quotes first: odd-numbered pieces lie between quotes and are kept
        /// whole, spaces included, while even-numbered pieces are split on single spaces.
        /// </summary>
        private List<string> DividString(string strLine)
        {
            List<string> list_line = strLine.Split('"').ToList();
            List<string> attributList = new List<string>();
            for (int i = 0; i < list_line.Count; i++)
            {
                string item = list_line[i];
                if (i % 2 != 0)
                {
                    attributList.Add(item);
                    continue;
                }
                List<string> thisSplit = item.Split(' ').ToList();
                // Consecutive spaces produce empty pieces, and removing them here makes token
                // positions depend only on content.
                thisSplit.RemoveAll(e => e.Replace(" ", "").Equals(""));
                attributList.AddRange(thisSplit);

            }
            for (int i = 0; i < attributList.Count; i++)
            {
                attributList[i] = attributList[i].Replace("\"", "");
            }
            return attributList;
        }

        /// <summary>
        /// Returns the cNum tokens after the first exact match of Target, or null when it is
        /// absent; the key must be followed by at least cNum tokens, or GetRange throws.
        /// </summary>
        private List<string> FindValues(List<string> strList, string Target, int cNum)
        {
            int nIdx = strList.IndexOf(Target);
            if (nIdx == -1)
            {
                return null;
            }
            return strList.GetRange(nIdx + 1, cNum);
        }

        /// <summary>
        /// A missing key gives "", and the numeric versions give 0. Present values are parsed with
        /// the invariant culture, so "3.5" reads the same in every locale.
        /// </summary>
        private string FindValueString(List<string> strList, string Target)
        {
            var attributes = FindValues(strList, Target, 1);
            if (attributes == null)
            {
                return "";
            }
            return attributes[0];
        }

        private double FindValueDouble(List<string> strList, string Target)
        {
            List<string> attributes = FindValues(strList, Target, 1);
            if (attributes == null)
            {
                return 0.0;
            }
            return Convert.ToDouble(attributes[0], CultureInfo.InvariantCulture);
        }

        private int FindValueInt(List<string> strList, string Target)
        {
            List<string> attributes = FindValues(strList, Target, 1);
            if (attributes == null)
            {
                return 0;
            }
            return Convert.ToInt32(attributes[0]);
        }
    }
}
