/*
 * Models a plan arc by its centre and two end points, measuring each position as a
 * counter-clockwise angle from EndPoint1, normalised to [0, 2π). Matching ends read as a full
 * circle. Length, PointAt, NearestT and Stretch build on Sweep and AngleOf, which together turn
 * positions into a parameter from 0 to 1. Z takes no part in the angles and is only interpolated
 * linearly between the ends.
 */
using System;

namespace RevitGeo
{
    /// <summary>
    /// 圆弧: 绕圆心 EndPointC 从 EndPoint1 逆时针到 EndPoint2; 两端相同时为整圆
    /// </summary>
    public class Mi_Arc : Mi_Curve
    {
        public Mi_XYZ EndPointC { get; set; }

        public Mi_Arc()
        {
        }

        public Mi_Arc(Mi_XYZ start, Mi_XYZ end, Mi_XYZ centre)
        {
            EndPoint1 = start;
            EndPoint2 = end;
            EndPointC = centre;
        }

        public override bool IsArc
        {
            get { return true; }
        }

        /// <summary>
        /// 平面半径 (圆心到 EndPoint1)
        /// </summary>
        public double Radius
        {
            get { return EndPointC.Distance2D(EndPoint1); }
        }

        /// <summary>
        /// 圆心角 (0, 2π]
        /// </summary>
        private double Sweep()
        {
            double ang = AngleOf(EndPoint2);
            // The 1e-9 cutoff turns coincident ends into a whole turn, so an end at relative angle
            // 0 gives a sweep of 2π rather than a zero-length arc.
            return ang <= 1e-9 ? 2.0 * Math.PI : ang;
        }

        /// <summary>
        /// p 相对起点的逆时针角 [0, 2π)
        /// </summary>
        private double AngleOf(Mi_XYZ p)
        {
            // Subtracting the start direction makes the angle relative to EndPoint1. For example,
            // a start at 350° and p at 10° give -340°, which UniAngle1 maps to 20°.
            Mi_Angle ang = EndPointC.Degre2D(p) - EndPointC.Degre2D(EndPoint1);
            ang.UniAngle1();
            return ang;
        }

        public override double Length()
        {
            return Radius * Sweep();
        }

        public override Mi_Curve Copy()
        {
            Mi_Arc arc = (Mi_Arc)base.Copy();
            arc.EndPointC = EndPointC.Copy();
            return arc;
        }

        public override Mi_XYZ PointAt(double t, int mode)
        {
            // t runs from 0 to 1 over the sweep. The radius is taken from EndPoint1, so an
            // EndPoint2 lying slightly off the circle does not move the point.
            double ang = EndPointC.Degre2D(EndPoint1) + t * Sweep();
            return new Mi_XYZ(EndPointC.X + Radius * Math.Cos(ang), EndPointC.Y + Radius * Math.Sin(ang),
                EndPoint1.Z + t * (EndPoint2.Z - EndPoint1.Z));
        }

        protected override double NearestT(Mi_XYZ p, bool b3D)
        {
            double sweep = Sweep(), ang = AngleOf(p);
            // Points inside the sweep map linearly: with a sweep of π and p at π/2 the result is
            // 0.5.
            if (ang <= sweep)
                return ang / sweep;
            // Outside the sweep, the angularly nearer end wins. With a sweep of π and p at 5π/4,
            // the gap past the end is π/4, which is less than the 3π/4 back to the start, so the
            // result is 1.0.
            return ang - sweep < 2.0 * Math.PI - ang ? 1.0 : 0.0;
        }

        /// <summary>
        /// 圆弧: 圆心在 d.A() 内即平行; dDev = 本弧半径 - c 半径, 即 c.OffsetBy(dDev) 与本弧同半径
        /// </summary>
        public override bool IsParallelTo(Mi_Curve c, Mi_Devi d, ref double dDev)
        {
            Mi_Arc arc = c as Mi_Arc;
            if (arc == null || EndPointC.Distance2D(arc.EndPointC) > d.A())
                return false;
            dDev = Radius - arc.Radius;
            return true;
        }

        protected override bool Stretch(Mi_Curve c, double dA, out double dLo, out double dHi)
        {
            dLo = dHi = 0.0;
            Mi_Arc arc = c as Mi_Arc;
            // The arcs match only when both the centres and the radii agree within dA.
            if (EndPointC.Distance2D(arc.EndPointC) > dA || Math.Abs(Radius - arc.Radius) > dA)
                return false;
            double sweep = Sweep();
            // dLo and dHi give c's ends in this arc's parameter. With a sweep of π and c starting
            // at 3π/2, dLo is 1.5, and the shift by 2π/π = 2 gives -0.5.
            dLo = AngleOf(arc.EndPoint1) / sweep;
            dHi = dLo + arc.Sweep() / sweep;
            if (dLo > 1.0)
            {
                // c 起于本弧之外时, 取其越过本弧起点的部分
                dLo -= 2.0 * Math.PI / sweep;
                dHi -= 2.0 * Math.PI / sweep;
            }
            return true;
        }

        /// <summary>
        /// 新圆弧: 同圆心, 半径 R + d
        /// </summary>
        public override Mi_Curve OffsetBy(double d)
        {
            // k scales the end points radially about the centre. A radius of 100 with d of 20
            // gives k = 1.2, so each end moves 20 outward and Z is kept.
            double k = (Radius + d) / Radius;
            Mi_Arc arc = (Mi_Arc)Copy();
            arc.EndPoint1 = Scale(EndPoint1, k);
            arc.EndPoint2 = Scale(EndPoint2, k);
            return arc;
        }

        private Mi_XYZ Scale(Mi_XYZ p, double k)
        {
            return new Mi_XYZ(EndPointC.X + (p.X - EndPointC.X) * k, EndPointC.Y + (p.Y - EndPointC.Y) * k, p.Z);
        }

        /// <summary>
        /// 圆弧不调整
        /// </summary>
        public override void AdjustTerminal(bool b)
        {
        }
    }
}
