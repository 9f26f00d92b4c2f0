/*
 * Wraps a radian value in a struct that converts implicitly to and from double. Angle arithmetic
 * therefore stays in plain doubles, and only normalisation and degree output go through this type.
 */
using System;

namespace RevitGeo
{
    /// <summary>
    /// 角度 (弧度)
    /// </summary>
    public struct Mi_Angle
    {
        public const double ATR = Math.PI / 180.0;
        public const double RTA = 180.0 / Math.PI;

        private double m_dRad;

        public static implicit operator double(Mi_Angle a)
        {
            return a.m_dRad;
        }

        public static implicit operator Mi_Angle(double d)
        {
            return new Mi_Angle { m_dRad = d };
        }

        /// <summary>
        /// 规格化到 [0, 2π)
        /// </summary>
        public void UniAngle1()
        {
            // The % operator keeps the sign, so -π/2 stays -π/2 and the next step adds 2π to give
            // 3π/2. The last check catches a tiny negative that rounds up to exactly 2π.
            m_dRad %= 2.0 * Math.PI;
            if (m_dRad < 0.0)
                m_dRad += 2.0 * Math.PI;
            if (m_dRad >= 2.0 * Math.PI)
                m_dRad = 0.0;
        }

        public double ToDeg()
        {
            return m_dRad * RTA;
        }
    }
}
