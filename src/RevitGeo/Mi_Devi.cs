/*
 * Bundles a distance tolerance A with an angle tolerance B. B defaults to 0.01 when only a
 * distance is given.
 */
namespace RevitGeo
{
    /// <summary>
    /// 容差: 距离 A, 角度 B (弧度)
    /// </summary>
    public class Mi_Devi
    {
        private double m_dA;
        private double m_dB;

        public Mi_Devi(double a) : this(a, 0.01)
        {
        }

        public Mi_Devi(double a, double b)
        {
            m_dA = a;
            m_dB = b;
        }

        public double A()
        {
            return m_dA;
        }

        public void SetA(double a)
        {
            m_dA = a;
        }

        internal double B()
        {
            return m_dB;
        }

        /// <summary>
        /// 模型默认容差, 每次一个新对象
        /// </summary>
        public static Mi_Devi ModelDefault()
        {
            // A fresh object is returned on each call, so a caller may SetA on it without changing
            // the default seen by others.
            return new Mi_Devi(1.0, 0.01);
        }
    }
}
