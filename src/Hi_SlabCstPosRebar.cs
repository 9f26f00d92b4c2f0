/*
 * Parses the text of a slab drawing annotation into slab number, thickness, Z eccentricity and
 * bottom and top bar values for X and Y. Each parser first flattens the annotation through
 * ReturnValueList, which uses the multi-line text when it exists and otherwise the single-line
 * pieces. It then scans those lines for the markers "B:", "T:", "X&Y", "X" and "Y". Matching is
 * case-sensitive. A missing marker gives an empty string rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    public struct Hi_SlabCstPosRebar
    {
        //单行标注，Hi_DrawText为"2 h=100 (±0.000)"，字符串为List<Hi_DrawText>，"2 X:C8@150 Y:C8@150 T:X&YC8@200"，

        public int nXdataSlabDrawing;//Xdata标识，楼板为69，9

        public List<Hi_DrawText> SText;//单行标注，多个Hi_DrawText分别注楼板编号，板厚Z轴中心偏心，板X方向配筋，板Y方向配筋

        public Hi_DrawText MText;//多行标注

        public bool bHasCircle;//注圆形——悬挑板圆心——赋值成功，bHasCircle才为true

        public Hi_DrawCurve Arc;

        public bool bHasArror;//注悬挑箭头——赋值成功，bHasArror才为true，表示是悬挑板
        public Hi_DrawCurve Arror;

        /// <summary>
        /// Multi-line text takes priority: when MText has lines, SText is ignored even if it is
        /// filled. If both are empty, an empty list is returned.
        /// </summary>
        public List<string> ReturnValueList()
        {
            List<string> strList = new List<string>();
            if (MText.strMtValue != null)
            {
                strList = MText.strMtValue;
            }
            else if (SText != null)
            {
                foreach (Hi_DrawText item in SText)
                {
                    strList.Add(item.strValue);
                }
            }
            return strList;
        }

        public bool bIsRepSlab()
        {
            // More than one annotation line is what marks the slab as representative here.
            if (ReturnValueList().Count > 1)
            {
                return true;
            }
            return false;
        }

        //楼板编号
        public string strNo()
        {
            // The slab number is the first space-separated token of the first line. An empty value
            // list makes the [0] index throw.
            return ReturnValueList()[0].Split(' ')[0];
        }

        //板厚
        public double dThick()
        {
            // Only the second token is read, and an eccentricity attached to it, as in
            // "2 h=100(±0.000)", is cut off; a single-token first line gives thickness 0.
            string[] strRtn = ReturnValueList()[0].Split(' ');
            if (strRtn.Length == 1)
            {
                return 0;
            }
            else
            {
                //第一行最后为板厚，可能会和Z偏心数据连在一起，也可能会用空格分开
                string v = strRtn[1].Replace(" ", "").ToLowerInvariant();
                if (v.IndexOf("(") != -1)
                    v = v.Substring(0, v.IndexOf("("));
                int nIdx = v.IndexOf("h=");
                return Convert.ToDouble(nIdx == -1 ? v : v.Substring(nIdx + 2));
            }
        }

        //Z轴偏心
        public string EccZ()
        {
            foreach (string item in ReturnValueList())
            {
                // Spaces are removed first, so "2 h=100 (±0.000)" returns "(±0.000)". The first
                // line holding both brackets wins.
                string strVale = item.Replace(" ", "");
                if (strVale.Contains("(") && strVale.Contains(")"))
                {
                    return strVale.Substring(strVale.IndexOf("("));
                }

            }
            return "";
        }

        //X方向底筋，大小写敏感
        public string BtnRebarX()
        {
            List<string> vListStr = ReturnValueList();
            for (int i = 0; i < vListStr.Count; i++)
            {
                string strVale = vListStr[i].Replace(" ", "");
                // Only the first line containing "B:" that also has "X&Y" or an "X" gives a
                // result. Lines with "B:" but neither marker are passed over.
                int nIdx = strVale.IndexOf("B:");
                if (nIdx != -1)
                {
                    nIdx = strVale.IndexOf("X&Y");
                    if (nIdx != -1)
                    {
                        //无差异
                        return strVale.Substring(nIdx + "X&Y".Length);
                    }
                    // This is the first "X" anywhere in the line, so "B:XC8@150" returns "C8@150".
                    nIdx = strVale.IndexOf("X");
                    if (nIdx != -1)
                    {
                        //X方向没有Y，无差异；X方向和Y方向有差异，只有X方向
                        return strVale.Substring(nIdx + "X".Length);
                    }
                }
            }
            return "";
        }

        //Y方向底筋，大小写敏感
        public string BtnRebarY()
        {
            List<string> vListStr = ReturnValueList();
            int nStrRtnIdx = -1;
            for (int i = 0; i < vListStr.Count; i++)
            {
                string strVale = vListStr[i].Replace(" ", "");
                if (strVale.IndexOf("B:") != -1)
                {
                    // When the "B:" line itself holds a "Y", as in "B:X&YC8@200", it is parsed
                    // directly and returns "C8@200".
                    if (strVale.Contains("Y"))
                    {
                        //X，Y方向有差异，B:X,下行B:Y
                        nStrRtnIdx = i;
                        break;
                    }
                    else if (vListStr.Count == i + 1)
                    {
                        //X，Y无差异，最后一行
                        break;
                    }
                    else
                    {
                        string valeNext = vListStr[i + 1];
                        // A following line containing "T" belongs to the top bars, so the search
                        // stops and an empty string is returned.
                        if (valeNext.Contains("T"))
                        {
                            break;
                        }
                        // For lines "B:XC8@150" then "YC10@200", index 1 is chosen and "C10@200"
                        // is returned. If the next line has neither "T" nor "Y", the loop moves on
                        // to it.
                        if (valeNext.Contains("Y"))
                        {
                            nStrRtnIdx = i + 1;
                            break;
                        }
                    }
                }
            }


            if (nStrRtnIdx != -1)
            {
                string strVale = vListStr[nStrRtnIdx].Replace(" ", "");

                int nIdx = strVale.IndexOf("X&Y");
                if (nIdx != -1)
                {
                    //无差异
                    return strVale.Substring(nIdx + "X&Y".Length);
                }
                nIdx = strVale.IndexOf("Y");
                if (nIdx != -1)
                {
                    //X方向没有Y，无差异；X方向和Y方向有差异，只有Y方向，不可能
                    return strVale.Substring(nIdx + "Y".Length);
                }
            }
            return "";
        }

        //X方向顶筋，大小写敏感
        public string TopRebarX()
        {
            List<string> vListStr = ReturnValueList();
            for (int i = 0; i < vListStr.Count; i++)
            {
                string strVale = vListStr[i].Replace(" ", "");
                // The search mirrors BtnRebarX but keys on "T:". For "T:X&YC8@200" it returns
                // "C8@200".
                int nIdx = strVale.IndexOf("T:");
                if (nIdx != -1)
                {
                    nIdx = strVale.IndexOf("X&Y");
                    if (nIdx != -1)
                    {
                        //无差异
                        return strVale.Substring(nIdx + "X&Y".Length);
                    }
                    nIdx = strVale.IndexOf("X");
                    if (nIdx != -1)
                    {
                        //X方向没有Y，无差异；X方向和Y方向有差异，只有X方向
                        return strVale.Substring(nIdx + "X".Length);
                    }
                }
            }
            return "";
        }

        //Y方向顶筋，大小写敏感
        public string TopRebarY()
        {
            List<string> vListStr = ReturnValueList();
            bool bTop = false;
            for (int i = 0; i < vListStr.Count; i++)
            {
                if (vListStr[i].Replace(" ", "").IndexOf("T:") != -1)
                {
                    bTop = true;
                    break;
                }
            }
            //X，Y方向有差异时，T:X 下行T:Y，最少会有T:X
            //可能会有B:一行，也可能有又换行继续注Y方向的值
            if (bTop)
            {
                // Once any "T:" line exists, only the last annotation line is read. For lines
                // "T:XC8@200" then "YC8@180", it returns "C8@180". If the last line is "T:XC8@200"
                // alone, there is no "Y", so the result is empty.
                string strVale = vListStr[vListStr.Count - 1].Replace(" ", "");

                int nIdx = strVale.IndexOf("X&Y");
                if (nIdx != -1)
                {
                    //无差异
                    return strVale.Substring(nIdx + "X&Y".Length);
                }
                nIdx = strVale.IndexOf("Y");
                if (nIdx != -1)
                {
                    //X方向没有Y，无差异；X方向和Y方向有差异，只有Y方向，不可能
                    return strVale.Substring(nIdx + "Y".Length);
                }
            }
            return "";
        }
    }
}
