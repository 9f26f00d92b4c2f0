/*
 * Parses a comma-separated model text file into node, element, section and thickness records and
 * serves them by position or by record number. ReadMidasData walks the file line by line. Any line
 * containing '*' is a table header that picks the parser for the rows after it, and rows under an
 * unknown header are skipped. Each record goes into a list that keeps file order for the Num and
 * At methods, and into a dictionary keyed by its number for the By methods. SECT-GENERAL rows, and
 * SECTION rows other than DBUSER and COMBINED kinds, consume the next line as a continuation
 * holding their sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Globalization;

namespace RevitData
{
    /// <summary>
    /// Records accumulate across calls, so reading a second file appends to the first. A number
    /// already loaded makes Dictionary.Add throw after List.Add has run, which leaves that list one
    /// longer than its dictionary.
    /// </summary>
    public class Hi_EDMidasRead
    {
        List<MIDAS_NODE> m_NODES = new List<MIDAS_NODE>();
        List<MIDAS_ELEMENT> m_ELEMENTS = new List<MIDAS_ELEMENT>();
        List<MIDAS_SECTION> m_SECTIONS = new List<MIDAS_SECTION>();
        List<MIDAS_THICKNESS> m_THICKS = new List<MIDAS_THICKNESS>();
        /// <summary>
        /// Keyed by record number. SECTION and SECT-GENERAL rows share m_dSECTIONS, so a number
        /// used in both tables throws on the second.
        /// </summary>
        Dictionary<int, MIDAS_NODE> m_dNODES = new Dictionary<int, MIDAS_NODE>();
        Dictionary<int, MIDAS_ELEMENT> m_dELEMENTS = new Dictionary<int, MIDAS_ELEMENT>();
        Dictionary<int, MIDAS_SECTION> m_dSECTIONS = new Dictionary<int, MIDAS_SECTION>();
        Dictionary<int, MIDAS_THICKNESS> m_dTHICKS = new Dictionary<int, MIDAS_THICKNESS>();

        /// <summary>
        /// Tested with Contains in this order only to decide whether a header is known. lsType then
        /// keeps the whole header line, and the row branches test it again in their own order.
        /// </summary>
        List<string> m_tableList = new List<string>() { "NODE", "ELEMENT", "SECTION", "SECT-GENERAL", "THICKNESS" };

        /// <summary>
        /// Returns quietly when the file is missing. Parsing errors (bad numbers, short rows) throw and
        /// stop the read partway through; the reader is disposed either way.
        /// </summary>
        public void ReadMidasData(string strPath)
        {
            if (!File.Exists(strPath))
            {
                return;
            }

            using StreamReader myStreamReader = new StreamReader(strPath, System.Text.Encoding.Default);
            string lsLine = "";
            string lsType = "NULL";//当前指定表
            while (!myStreamReader.EndOfStream)
            {
                lsLine = myStreamReader.ReadLine();
                // Only spaces are removed, so a line holding tabs is not blank and is parsed as a
                // row.
                if (lsLine.Replace(" ", "") == "")
                {
                    continue;
                }
                // This test runs before the ';' check, so a line with both '*' and ';' is taken as
                // a header.
                if (lsLine.Contains("*"))//是否为表定义行
                {
                    lsType = m_tableList.Find(e => lsLine.Contains(e));
                    if (lsType == null)
                    {
                        lsType = "NULL";
                    }
                    else
                    {
                        // The full header text is stored. For example, '*SECT-GENERAL' does not
                        // contain 'SECTION', so it reaches the SECT-GENERAL branch, not the
                        // SECTION one.
                        lsType = lsLine;
                    }
                    continue;
                }
                if (lsType.Equals("NULL"))
                {
                    continue;
                }

                // Rows holding ';' are comments.
                if (lsLine.Contains(";"))
                {
                    continue;
                }
                List<string> strs = DividString(lsLine);
                if (lsType.Contains("NODE"))
                {
                    MIDAS_NODE node = new MIDAS_NODE();
                    node.No = Convert.ToInt32(strs[0]);
                    node.X = Convert.ToDouble(strs[1], CultureInfo.InvariantCulture);
                    node.Y = Convert.ToDouble(strs[2], CultureInfo.InvariantCulture);
                    node.Z = Convert.ToDouble(strs[3], CultureInfo.InvariantCulture);
                    m_NODES.Add(node);
                    m_dNODES.Add(node.No, node);
                }
                else if (lsType.Contains("ELEMENT"))
                {
                    MIDAS_ELEMENT ent = new MIDAS_ELEMENT();
                    ent.No = Convert.ToInt32(strs[0]);
                    ent.Type = (strs[1]);
                    ent.Section = Convert.ToInt32(strs[3]);

                    ent.ptList = new List<int>();
                    // Node IDs start at column 4; an empty, 0 or missing node slot is unused. BEAM stops
                    // after two nodes.
                    for (int ii = 0; ii < 4 && 4 + ii < strs.Count; ii++)
                    {
                        if (strs[4 + ii] != "" && strs[4 + ii] != "0")
                        {
                            // Example: '1,BEAM,1,2,10,11,30' adds nodes 10 and 11 from columns 4
                            // and 5. At ii == 2, column 6 holds 30, which the break keeps out of
                            // ptList because it is read below as the angle.
                            if (ent.Type == "BEAM" && ii == 2)
                            {
                                break;
                            }
                            ent.ptList.Add(Convert.ToInt32(strs[4 + ii]));
                        }
                    }

                    if (ent.Type == "BEAM" && strs.Count > 6 && strs[6] != "")
                    {
                        ent.angle = Convert.ToDouble(strs[6], CultureInfo.InvariantCulture);
                    }

                    m_ELEMENTS.Add(ent);
                    m_dELEMENTS.Add(ent.No, ent);
                }
                else if (lsType.Contains("SECTION"))
                {
                    MIDAS_SECTION ent = new MIDAS_SECTION();
                    ent.No = Convert.ToInt32(strs[0]);
                    ent.Kind = strs[1];
                    ent.Name = strs[2];
                    // Column 11 is read for every kind, so a SECTION row needs at least 12 fields.
                    ent.Type = strs[11];
                    ent.SizeList = new List<double>();

                    // DBUSER and COMBINED rows keep everything on one line, with sizes from column
                    // 13 onward.
                    int n = 13;

                    if (ent.Kind != "DBUSER" && ent.Kind != "COMBINED")
                    {
                        // n is set past the first line's fields, so only the continuation
                        // contributes sizes. A 14-field first line and a 5-field next line give
                        // sizes from indices 14 to 18.
                        n = strs.Count;

                        // The next line is taken without the header, blank or ';' checks. At end
                        // of file ReadLine returns null and DividString throws.
                        lsLine = myStreamReader.ReadLine();
                        List<string> strs2 = DividString(lsLine);
                        strs.AddRange(strs2);
                    }

                    for (int ii = n; ii < strs.Count; ii++)
                    {
                        if (!strs[ii].Replace(" ", "").Equals(""))
                        {
                            // Each non-empty field is multiplied by 1000, so 0.3 becomes 300.
                            ent.SizeList.Add(Convert.ToDouble(strs[ii], CultureInfo.InvariantCulture) * 1000);
                        }
                    }

                    m_SECTIONS.Add(ent);
                    m_dSECTIONS.Add(ent.No, ent);
                }
                else if (lsType.Contains("SECT-GENERAL"))
                {
                    // Only rows whose first field starts with 'S' make a section, and other rows
                    // of this table are ignored. An empty first field makes Substring throw.
                    if (strs[0].Substring(0, 1) == "S")
                    {
                        MIDAS_SECTION ent = new MIDAS_SECTION();
                        string[] strsNo = strs[0].Split('=');
                        // The number is the text after the first '=': a first field 'S=5' gives No
                        // 5.
                        ent.No = Convert.ToInt32(strsNo[1].Replace(" ", ""));
                        ent.Kind = strs[1];
                        ent.Name = strs[2];
                        ent.Type = strs[11];
                        // As in the SECTION branch, exactly one following line is consumed
                        // unchecked and supplies the sizes.
                        lsLine = myStreamReader.ReadLine();
                        List<string> strs2 = DividString(lsLine);
                        strs.AddRange(strs2);
                        ent.SizeList = strs2.FindAll(e => e != "").ConvertAll<double>(e => { return Convert.ToDouble(e, CultureInfo.InvariantCulture) * 1000; });//m转成mm
                        m_SECTIONS.Add(ent);
                        m_dSECTIONS.Add(ent.No, ent);
                    }
                }
                else if (lsType.Contains("THICKNESS"))
                {
                    MIDAS_THICKNESS ent = new MIDAS_THICKNESS();
                    ent.No = Convert.ToInt32(strs[0]);
                    ent.Thick = Convert.ToDouble(strs[3], CultureInfo.InvariantCulture);
                    m_THICKS.Add(ent);
                    m_dTHICKS.Add(ent.No, ent);
                }
            }
        }

        public int NodeNum()
        {
            return m_NODES.Count;
        }
        /// <summary>
        /// Indexes in file order. An index outside 0 to NodeNum() - 1 throws, as in ElementAt,
        /// SectionAt and ThickAt.
        /// </summary>
        public MIDAS_NODE NodeAt(int nIndex)
        {
            return m_NODES[nIndex];
        }

        /// <summary>
        /// Returns null instead of throwing for an unknown number; ElementBy, SectionBy and ThickBy
        /// do the same.
        /// </summary>
        public MIDAS_NODE NodeBy(int nNo)
        {
            if (!m_dNODES.ContainsKey(nNo))
            {
                return null;
            }

            return m_dNODES[nNo];
        }

        public int ElementNum()
        {
            return m_ELEMENTS.Count;
        }
        public MIDAS_ELEMENT ElementAt(int nIndex)
        {
            return m_ELEMENTS[nIndex];
        }


        public MIDAS_ELEMENT ElementBy(int nNo)
        {
            if (!m_dELEMENTS.ContainsKey(nNo))
            {
                return null;
            }

            return m_dELEMENTS[nNo];
        }

        public int SectionNum()
        {
            return m_SECTIONS.Count;
        }
        public MIDAS_SECTION SectionAt(int nIndex)
        {
            return m_SECTIONS[nIndex];
        }


        public MIDAS_SECTION SectionBy(int nNo)
        {
            if (!m_dSECTIONS.ContainsKey(nNo))
            {
                return null;
            }

            return m_dSECTIONS[nNo];
        }

        public int ThickNum()
        {
            return m_THICKS.Count;
        }
        public MIDAS_THICKNESS ThickAt(int nIndex)
        {
            return m_THICKS[nIndex];
        }


        public MIDAS_THICKNESS ThickBy(int nNo)
        {
            if (!m_dTHICKS.ContainsKey(nNo))
            {
                return null;
            }

            return m_dTHICKS[nNo];
        }
        /// <summary>
        /// Splits on every comma, with no quoting, and deletes all spaces in each field. '1, 2.5 ,'
        /// gives '1', '2.5' and an empty field, so later columns keep their indices.
        /// </summary>
        List<string> DividString(string strLine)
        {
            return strLine.Split(',').ToList().ConvertAll<string>(e => { return e.Replace(" ", ""); });
        }
    }

    public class MIDAS_NODE
    {
        public int No;
        public double X;
        public double Y;
        public double Z;
    }

    public class MIDAS_ELEMENT
    {
        public int No;
        public string Type;
        public int Section;
        /// <summary>
        /// Entries can be resolved with NodeBy, which returns null for numbers not read.
        /// </summary>
        public List<int> ptList;
        public double angle;
    }
    public class MIDAS_SECTION
    {
        public int No;
        public string Kind;
        public string Name;
        public string Type;
        /// <summary>
        /// Values are already multiplied by 1000. For SECT-GENERAL rows they come only from the
        /// continuation line.
        /// </summary>
        public List<double> SizeList;
    }

    public class MIDAS_THICKNESS
    {
        public int No;
        public double Thick;
    }
}
