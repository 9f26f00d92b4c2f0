/*
 * A mutable 3D point with plan (XY) distance, direction and local-frame helpers. The 2D methods
 * ignore Z. Every method except the setters returns a new point or a value. Ecc and EccValue are
 * inverse transforms: Ecc rotates an offset by ang and adds it, and EccValue removes the base and
 * rotates back, rounding to whole units.
 */
using System;

namespace RevitGeo
{
    /// <summary>
    /// 点 (模型单位 mm)
    /// </summary>
    public class Mi_XYZ
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Mi_XYZ()
        {
        }

        public Mi_XYZ(double x, double y) : this(x, y, 0.0)
        {
        }

        public Mi_XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Mi_XYZ(Mi_XYZ p) : this(p.X, p.Y, p.Z)
        {
        }

        public void SetX(double x)
        {
            X = x;
        }

        public void SetY(double y)
        {
            Y = y;
        }

        public void SetZ(double z)
        {
            Z = z;
        }

        /// <summary>
        /// 独立的新点
        /// </summary>
        public Mi_XYZ Copy()
        {
            return new Mi_XYZ(this);
        }

        public static Mi_XYZ operator +(Mi_XYZ a, Mi_XYZ b)
        {
            return new Mi_XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        /// <summary>
        /// 平面距离
        /// </summary>
        public double Distance2D(Mi_XYZ p)
        {
            // Z is ignored here, so points stacked vertically have a plan distance of 0.
            return Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
        }

        /// <summary>
        /// 空间距离
        /// </summary>
        internal double Distance3D(Mi_XYZ p)
        {
            double d2D = Distance2D(p);
            // Combines the plan distance with the Z difference: from (3,4,0) to (0,0,12) the plan
            // part is 5 and the result is 13.
            return Math.Sqrt(d2D * d2D + (p.Z - Z) * (p.Z - Z));
        }

        public bool Equal2D(Mi_XYZ p, double tol)
        {
            return Distance2D(p) <= tol;
        }

        public bool Equal3D(Mi_XYZ p, double tol)
        {
            return Distance3D(p) <= tol;
        }

        /// <summary>
        /// 本点到 p 的平面方向角, 弧度 [0, 2π)
        /// </summary>
        public double Degre2D(Mi_XYZ p)
        {
            // Atan2 returns values in (-π, π]. Normalising maps a point straight below, at -π/2,
            // to 3π/2.
            Mi_Angle ang = Math.Atan2(p.Y - Y, p.X - X);
            ang.UniAngle1();
            return ang;
        }

        /// <summary>
        /// 新点: 在转过 ang 的坐标系中偏移 (dx, dy)
        /// </summary>
        public Mi_XYZ Ecc(double dx, double dy, double ang)
        {
            double c = Math.Cos(ang), s = Math.Sin(ang);
            // Rotates (dx, dy) by ang before adding it. With ang = π/2, an offset dx of 100
            // becomes roughly (0, 100).
            return new Mi_XYZ(X + dx * c - dy * s, Y + dx * s + dy * c, Z);
        }

        /// <summary>
        /// 本点相对 ptBase 在转过 ang 的坐标系中的坐标 (取整)
        /// </summary>
        public void EccValue(Mi_XYZ ptBase, double ang, ref int dx, ref int dy)
        {
            double c = Math.Cos(ang), s = Math.Sin(ang);
            double x = X - ptBase.X, y = Y - ptBase.Y;
            // Rotating by -ang undoes Ecc. A point made by Ecc(100, 0, π/2) from ptBase returns dx
            // 100 and dy 0, with rounding absorbing floating error.
            dx = (int)Math.Round(x * c + y * s);
            dy = (int)Math.Round(-x * s + y * c);
        }
    }
}
