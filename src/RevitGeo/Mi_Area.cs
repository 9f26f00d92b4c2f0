/*
 * Treats a loop of curves as a closed region and tests in plan whether a point lies inside it or
 * within a tolerance of its boundary.
 */
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// 闭合区域 (曲线环)
    /// </summary>
    public class Mi_Area : Mi_PolyCurve
    {
        public Mi_Area(List<Mi_Curve> curves) : base(curves)
        {
        }

        /// <summary>
        /// 平面判断: p 在环内, 或离环不超过 tol (圆弧按 64 段取样)
        /// </summary>
        public bool PtIn(Mi_XYZ p, double tol)
        {
            // Even-odd ray cast toward +X: each chord the ray crosses toggles bIn. Arcs are
            // approximated by 64 chords and lines by one. A boundary hit within tol returns true
            // at once.
            bool bIn = false;
            Mi_Devi devi = new Mi_Devi(tol);
            foreach (Mi_Curve cv in m_Curves)
            {
                if (cv.PtOn(p, devi))
                    return true;
                int n = cv.IsArc ? 64 : 1;
                Mi_XYZ a = cv.PointAt(0.0, 0);
                for (int i = 1; i <= n; i++)
                {
                    Mi_XYZ b = cv.PointAt((double)i / n, 0);
                    // The Y test only passes when a.Y differs from b.Y, so the division is always
                    // defined.
                    if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < a.X + (p.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                        bIn = !bIn;
                    a = b;
                }
            }
            return bIn;
        }
    }
}
