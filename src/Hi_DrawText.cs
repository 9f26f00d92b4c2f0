/*
 * Holds one placed text item (insertion point, alignment, angle and measured bounding box) and
 * derives reference points on that box. Both methods pick a horizontal and a vertical offset from
 * wdAlign, then pass both offsets and dAng to TextPt.Ecc, which produces the returned point.
 * GetMidButtonPt moves to the horizontal middle and lowers the point by half or all of the box
 * height, depending on alignment. GetMidCenPt moves to the same horizontal middle and shifts only
 * top- and bottom-aligned text vertically, by 0.75 of the box height or less for multi-line text.
 */
using System;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public struct Hi_DrawText
    {
        public UInt64 nObjID;
        public UInt64 nXdata;
        public Mi_XYZ TextPt;
        /// <summary>
        /// Compared against EnumTextAlign members cast to int. A value that matches none of the
        /// listed cases gives zero offsets in both methods.
        /// </summary>
        public int wdAlign;
        public double dHeight;
        public double dWidth;
        public double dAng;
        public String strValue;
        /// <summary>
        /// Only its Count is read, by GetMidCenPt, to shrink the vertical offset. A null list
        /// counts as zero lines.
        /// </summary>
        public List<String> strMtValue;
        /// <summary>
        /// The box height and width drive every offset, so a zero-sized box makes both offsets
        /// zero.
        /// </summary>
        public double dBdBoxHeight;
        public double dBdBoxWidth;

        public Mi_XYZ GetMidButtonPt()
        {
            double dBiasX = 0.0;
            double dBiasY = 0.0;

            // Left alignments shift right by half the box width and right alignments shift left by
            // half. Middle, centre and fit alignments keep dBiasX at 0. For example, width 40 with
            // ktaLeftTop gives 20.
            switch(wdAlign)
            {
                case (int)EnumTextAlign.ktaLeftBase:
                case (int)EnumTextAlign.ktaLeftBottom:
                case (int)EnumTextAlign.ktaLeftMid:
                case (int)EnumTextAlign.ktaLeftTop:
                    {
                        dBiasX = 0.5 * dBdBoxWidth;
                        break;
                    }

                case (int)EnumTextAlign.ktaRightBase:
                case (int)EnumTextAlign.ktaRightBottom:
                case (int)EnumTextAlign.ktaRightMid:
                case (int)EnumTextAlign.ktaRightTop:
                    {
                        dBiasX = -0.5 * dBdBoxWidth;
                        break;
                    }
                default:
                    break;
            }

            // Base and middle alignments go down half the box height, top alignments go down the
            // full height, and bottom alignments stay at 0. With width 40, height 10 and
            // ktaLeftTop, the offsets are (20, -10).
            switch (wdAlign)
            {
                case (int)EnumTextAlign.ktaLeftBase:
                case (int)EnumTextAlign.ktaMidBase:
                case (int)EnumTextAlign.ktaRightBase:
                case (int)EnumTextAlign.ktaCenter:
                case (int)EnumTextAlign.ktaFit:
                case (int)EnumTextAlign.ktaLeftMid:
                case (int)EnumTextAlign.ktaMidMid:
                case (int)EnumTextAlign.ktaRightMid:
                    {
                        dBiasY = -0.5 * dBdBoxHeight;
                        break;
                    }
                case (int)EnumTextAlign.ktaLeftTop:
                case (int)EnumTextAlign.ktaMidTop:
                case (int)EnumTextAlign.ktaRightTop:
                    {
                        dBiasY = -1.0 * dBdBoxHeight;
                        break;
                    }
                default:
                    break;
            }

            return TextPt.Ecc(dBiasX, dBiasY, dAng);
        }

        public Mi_XYZ GetMidCenPt()
        {
            double dBiasX = 0.0;
            double dBiasY = 0.0;
            int nCount = 0;
            if(strMtValue != null)
            {
                nCount = strMtValue.Count;
            }

            // Same horizontal rule as in GetMidButtonPt.
            switch (wdAlign)
            {
                case (int)EnumTextAlign.ktaLeftBase:
                case (int)EnumTextAlign.ktaLeftBottom:
                case (int)EnumTextAlign.ktaLeftMid:
                case (int)EnumTextAlign.ktaLeftTop:
                    {
                        dBiasX = 0.5 * dBdBoxWidth;
                        break;
                    }

                case (int)EnumTextAlign.ktaRightBase:
                case (int)EnumTextAlign.ktaRightBottom:
                case (int)EnumTextAlign.ktaRightMid:
                case (int)EnumTextAlign.ktaRightTop:
                    {
                        dBiasX = -0.5 * dBdBoxWidth;
                        break;
                    }
                default:
                    break;
            }

            // Only bottom and top alignments move vertically: bottom moves up by 0.75 of the box
            // height and top moves down by the same. Base, middle, centre and fit keep dBiasY at
            // 0.
            switch (wdAlign)
            {
                case (int)EnumTextAlign.ktaLeftBottom:
                case (int)EnumTextAlign.ktaMidBottom:
                case (int)EnumTextAlign.ktaRightBottom:
                    {
                        // This branch gives the same value as the general formula, since 0.9 to
                        // the power 0 is 1. Each extra line multiplies the factor by 0.9, so
                        // height 10 with two lines gives 0.75 * 0.81 * 10 = 6.075.
                        if(nCount == 0)
                        {
                            dBiasY = 0.75 * dBdBoxHeight;
                        }
                        else
                        {
                            dBiasY = 0.75 * Math.Pow(0.9, nCount) * dBdBoxHeight;
                        }
                        break;
                    }
                case (int)EnumTextAlign.ktaLeftTop:
                case (int)EnumTextAlign.ktaMidTop:
                case (int)EnumTextAlign.ktaRightTop:
                    {
                        if (nCount == 0)
                        {
                            dBiasY = -0.75 * dBdBoxHeight;
                        }
                        else
                        {
                            dBiasY = -0.75 * Math.Pow(0.9, nCount) * dBdBoxHeight;
                        }
                        break;
                    }
                default:
                    break;
            }

            return TextPt.Ecc(dBiasX, dBiasY, dAng);
        }
    }
}
