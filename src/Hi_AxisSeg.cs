/*
 * Builds one axis segment from whatever the RevitMiddle.Hi_LoadAxisSeg layer currently exposes,
 * since LoadAxisSeg takes no argument. It reads the id, index, name and two end points, then makes
 * a straight line, or an arc that also takes a third point from PointC. The result is read through
 * get-only properties.
 */
namespace RevitData
{
    public class Hi_AxisSeg : Hi_ElementSeg
    {
        private int m_ID = 0;            //轴网ID号
        private string m_Name;          //轴网名称
        /// <summary>
        /// Null until LoadAxisSeg assigns a Mi_Arc or a Mi_Line; an instance made with new
        /// Hi_AxisSeg() keeps it null.
        /// </summary>
        RevitGeo.Mi_Curve m_Curve = null;//轴线

        static public Hi_AxisSeg LoadAxisSeg()
        {
            Hi_AxisSeg AxisSeg = new Hi_AxisSeg();
            AxisSeg.m_ID = RevitMiddle.Hi_LoadAxisSeg.ID();
            // m_nIdx is inherited from Hi_ElementSeg.
            AxisSeg.m_nIdx = RevitMiddle.Hi_LoadAxisSeg.Idx();
            AxisSeg.m_Name = RevitMiddle.Hi_LoadAxisSeg.Name();

            // Each point arrives as an x,y pair and every point gets z = 0 below, so the axis
            // always lies in one flat plane.
            double[] PointJT1 = new double[2];
            RevitMiddle.Hi_LoadAxisSeg.PointJT1(PointJT1);
            double[] PointJT2 = new double[2];
            RevitMiddle.Hi_LoadAxisSeg.PointJT2(PointJT2);

            // Only a value of exactly 1 means arc; 0 or any other value builds a line.
            if(RevitMiddle.Hi_LoadAxisSeg.IsArc()==1)
            {
                RevitGeo.Mi_Arc Arc = new RevitGeo.Mi_Arc();
                Arc.EndPoint1 = new RevitGeo.Mi_XYZ( PointJT1[0],  PointJT1[1], 0.00);
                Arc.EndPoint2 = new RevitGeo.Mi_XYZ( PointJT2[0],  PointJT2[1], 0.00);

                double[] PointC = new double[2];
                RevitMiddle.Hi_LoadAxisSeg.PointC(PointC);
                Arc.EndPointC= new RevitGeo.Mi_XYZ(PointC[0], PointC[1], 0.00);

                AxisSeg.m_Curve = new RevitGeo.Mi_Arc();
                AxisSeg.m_Curve = Arc;
            }
            else
            {
                RevitGeo.Mi_Line Line = new RevitGeo.Mi_Line();
                Line.EndPoint1 = new RevitGeo.Mi_XYZ( PointJT1[0],  PointJT1[1], 0.00);
                Line.EndPoint2 = new RevitGeo.Mi_XYZ( PointJT2[0],  PointJT2[1], 0.00);
                AxisSeg.m_Curve = Line;
            }

            return AxisSeg;
        }

        //公有函数
        public int ID {
            get { return m_ID; }
        }
        public string Name {
            get { return m_Name; }
        }
        public RevitGeo.Mi_Curve Curve {
            get { return m_Curve; }
        }
    }
}
