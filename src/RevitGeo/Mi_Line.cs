namespace RevitGeo
{
    /// <summary>
    /// 直线段 (保留给定的端点对象)
    /// </summary>
    public class Mi_Line : Mi_Curve
    {
        public Mi_Line()
        {
        }

        public Mi_Line(Mi_XYZ p1, Mi_XYZ p2)
        {
            EndPoint1 = p1;
            EndPoint2 = p2;
        }

        /// <summary>
        /// EndPoint1 到 EndPoint2 的平面方向角
        /// </summary>
        public Mi_Angle Degre2D()
        {
            return EndPoint1.Degre2D(EndPoint2);
        }
    }
}
