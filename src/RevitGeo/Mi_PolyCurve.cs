/*
 * Holds an ordered list of curve segments and gives their count and indexed access. The list
 * passed in is kept as the same object, so later changes to it show through.
 */
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// 多段曲线
    /// </summary>
    public class Mi_PolyCurve
    {
        protected List<Mi_Curve> m_Curves;

        public Mi_PolyCurve(List<Mi_Curve> curves)
        {
            m_Curves = curves;
        }

        public int SegNum
        {
            get { return m_Curves.Count; }
        }

        public Mi_Curve GetSegCurve(int i)
        {
            return m_Curves[i];
        }
    }
}
