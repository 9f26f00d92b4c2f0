/*
 * Mi_Curve models a straight segment between two points, measured mostly in plan, with Z
 * interpolated along it; its virtual members let a subclass that reports IsArc replace the
 * geometry. Positions on the curve are ratios t of its length: PointAt turns a ratio into a point,
 * and NearestT turns a point into a clamped ratio, which PtOn and PtOn3D combine. Parallel,
 * collinear-overlap and offset tests all use the plan unit direction from Dir2D. In the tolerance
 * Mi_Devi, A() is compared with distances and B() with angles in radians.
 */
using System;

namespace RevitGeo
{
    /// <summary>
    /// 曲线基类, 本身按直线段处理 (Mi_Arc 重写)
    /// </summary>
    public class Mi_Curve
    {
        public Mi_XYZ EndPoint1 { get; set; }
        public Mi_XYZ EndPoint2 { get; set; }

        public virtual bool IsArc
        {
            get { return false; }
        }

        public virtual double Length()
        {
            // Uses 3D distance, so a sloping segment is longer than its plan length.
            return EndPoint1.Distance3D(EndPoint2);
        }

        /// <summary>
        /// 深拷贝 (同一运行时类型)
        /// </summary>
        public virtual Mi_Curve Copy()
        {
            // MemberwiseClone keeps the runtime type and other fields, and the endpoints are then
            // reassigned from their own Copy() results.
            Mi_Curve cv = (Mi_Curve)MemberwiseClone();
            cv.EndPoint1 = EndPoint1.Copy();
            cv.EndPoint2 = EndPoint2.Copy();
            return cv;
        }

        /// <summary>
        /// 按长度比例 t 取点 (不限于 0..1), Z 线性插值; 只用 mode 0
        /// </summary>
        public virtual Mi_XYZ PointAt(double t, int mode)
        {
            // t=0 gives EndPoint1 and t=1 gives EndPoint2; t=0.5 gives the midpoint, and values
            // outside 0..1 extend the line. mode is not read here.
            return new Mi_XYZ(EndPoint1.X + t * (EndPoint2.X - EndPoint1.X), EndPoint1.Y + t * (EndPoint2.Y - EndPoint1.Y),
                EndPoint1.Z + t * (EndPoint2.Z - EndPoint1.Z));
        }

        public Mi_XYZ PointAt3D(double t)
        {
            return PointAt(t, 0);
        }

        /// <summary>
        /// 曲线上离 p 最近点的比例 (0..1); b3D 为 false 时按平面
        /// </summary>
        protected virtual double NearestT(Mi_XYZ p, bool b3D)
        {
            // When b3D is false, vz and the Z term are zero, so the projection is made in plan.
            // For example, with a segment from (0,0) to (10,0) and p=(4,3), t is 40/100=0.4;
            // p=(-5,0) gives -0.5, which is clamped to 0.
            double vx = EndPoint2.X - EndPoint1.X, vy = EndPoint2.Y - EndPoint1.Y, vz = b3D ? EndPoint2.Z - EndPoint1.Z : 0.0;
            double vv = vx * vx + vy * vy + vz * vz;
            // A segment of zero length would divide by zero, so it returns its start.
            if (vv == 0.0)
                return 0.0;
            double t = ((p.X - EndPoint1.X) * vx + (p.Y - EndPoint1.Y) * vy + (b3D ? (p.Z - EndPoint1.Z) * vz : 0.0)) / vv;
            return Math.Max(0.0, Math.Min(1.0, t));
        }

        /// <summary>
        /// 平面判断: p 离曲线 (含两端) 不超过 d.A()
        /// </summary>
        public bool PtOn(Mi_XYZ p, Mi_Devi d)
        {
            return PointAt(NearestT(p, false), 0).Distance2D(p) <= d.A();
        }

        public bool PtOn3D(Mi_XYZ p, Mi_Devi d)
        {
            return PointAt(NearestT(p, true), 0).Distance3D(p) <= d.A();
        }

        /// <summary>
        /// 平面单位方向
        /// </summary>
        private void Dir2D(out double ux, out double uy)
        {
            ux = EndPoint2.X - EndPoint1.X;
            uy = EndPoint2.Y - EndPoint1.Y;
            double len = Math.Sqrt(ux * ux + uy * uy);
            ux /= len;
            uy /= len;
        }

        /// <summary>
        /// 平面平行判断. 直线: 方向夹角 (同向或反向) 不超过 d 的角度; dDev 为 c 到本线沿 c 左法向的距离
        /// 的相反数, 即 c.OffsetBy(-dDev) 落在本线上
        /// </summary>
        public virtual bool IsParallelTo(Mi_Curve c, Mi_Devi d, ref double dDev)
        {
            if (c.IsArc)
                return false;
            double ux, uy, vx, vy;
            Dir2D(out ux, out uy);
            c.Dir2D(out vx, out vy);
            // Atan2 of the cross and dot products gives an angle in 0..π, and the Min with π−dAng
            // treats reversed directions as parallel, so 179° counts as 1°.
            double dAng = Math.Abs(Math.Atan2(ux * vy - uy * vx, ux * vx + uy * vy));
            if (Math.Min(dAng, Math.PI - dAng) > d.B())
                return false;
            // dDev is written only when the method returns true. For example, if this line starts
            // at (0,0) and c runs from (0,2) to (10,2), dDev is 2, and shifting c by −2 along its
            // left normal puts it at y=0.
            dDev = -(c.EndPoint1.X - EndPoint1.X) * vy + (c.EndPoint1.Y - EndPoint1.Y) * vx;
            return true;
        }

        public bool IsParallelTo(Mi_Curve c, Mi_Devi d)
        {
            double dDev = 0.0;
            return IsParallelTo(c, d, ref dDev);
        }

        /// <summary>
        /// c 在 dA 内位于本曲线所在直线上时, 给出 c 两端在本曲线上的比例 (dLo ≤ dHi)
        /// </summary>
        protected virtual bool Stretch(Mi_Curve c, double dA, out double dLo, out double dHi)
        {
            dLo = dHi = 0.0;
            double ux, uy;
            Dir2D(out ux, out uy);
            double x1 = c.EndPoint1.X - EndPoint1.X, y1 = c.EndPoint1.Y - EndPoint1.Y;
            double x2 = c.EndPoint2.X - EndPoint1.X, y2 = c.EndPoint2.Y - EndPoint1.Y;
            // The cross products give the perpendicular distance of each end of c from this
            // curve's infinite line.
            if (Math.Abs(ux * y1 - uy * x1) > dA || Math.Abs(ux * y2 - uy * x2) > dA)
                return false;
            double len = EndPoint1.Distance2D(EndPoint2);
            // For example, if this line runs from (0,0) to (10,0) and c from (12,0) to (5,0), the
            // ratios are 1.2 and 0.5.
            double t1 = (ux * x1 + uy * y1) / len, t2 = (ux * x2 + uy * y2) / len;
            dLo = Math.Min(t1, t2);
            dHi = Math.Max(t1, t2);
            return true;
        }

        /// <summary>
        /// 平面重叠判断: c 在 d.A() 内与本曲线共线 (或同心同半径) 且有公共段, p1/p2 为公共段两端
        /// </summary>
        public bool IsOverlapTo(Mi_Curve c, Mi_Devi d, ref Mi_XYZ p1, ref Mi_XYZ p2)
        {
            double dLo, dHi;
            if (IsArc != c.IsArc || !Stretch(c, d.A(), out dLo, out dHi))
                return false;
            // Clipping the earlier example gives 0.5..1, so p1 is (5,0) and p2 is (10,0). Touching
            // only at one end gives dHi equal to dLo and returns false.
            dLo = Math.Max(dLo, 0.0);
            dHi = Math.Min(dHi, 1.0);
            if (dHi <= dLo)
                return false;
            p1 = PointAt(dLo, 0);
            p2 = PointAt(dHi, 0);
            return true;
        }

        /// <summary>
        /// 新曲线: 沿左法向 (方向转 +90°) 平移 d
        /// </summary>
        public virtual Mi_Curve OffsetBy(double d)
        {
            double ux, uy;
            Dir2D(out ux, out uy);
            // The shift uses the left normal (−uy, ux), and Z is left unchanged.
            Mi_XYZ v = new Mi_XYZ(-uy * d, ux * d, 0.0);
            Mi_Curve cv = Copy();
            cv.EndPoint1 = EndPoint1 + v;
            cv.EndPoint2 = EndPoint2 + v;
            return cv;
        }

        /// <summary>
        /// 调整端点顺序: X 小 (同 X 时 Y 小) 的端点在前
        /// </summary>
        public virtual void AdjustTerminal(bool b)
        {
            if (!b)
                return;
            if (EndPoint2.X < EndPoint1.X || (EndPoint2.X == EndPoint1.X && EndPoint2.Y < EndPoint1.Y))
            {
                Mi_XYZ p = EndPoint1;
                EndPoint1 = EndPoint2;
                EndPoint2 = p;
            }
        }
    }
}
