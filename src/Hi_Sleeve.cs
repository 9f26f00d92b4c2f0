#region using

using System.Collections.Generic;

using RevitGeo;
using RevitMiddle;

#endregion

namespace RevitData
{
    /// <summary>
    /// Describes sleeves read from Hi_Load3DRebar: position, radius, up and down values and a
    /// thickness. ReturnSleeve reads the count and sizes six parallel arrays to it. GetSleeveData
    /// fills the arrays, and one sleeve is built for each index. A count of zero gives an empty
    /// list.
    /// </summary>
    public class Hi_Sleeve
    {
        #region properties

        private double m_Radius;
        public double Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        private double m_Thick;
        public double Thick
        {
            get { return m_Thick; }
            set { m_Thick = value; }
        }

        private Mi_XYZ m_ptCoord;
        public Mi_XYZ ptCoord
        {
            get { return m_ptCoord; }
            set { m_ptCoord = value; }
        }

        private double m_Down;
        public double Down
        {
            get { return m_Down; }
            set { m_Down = value; }
        }

        private double m_Up;
        public double Up
        {
            get { return m_Up; }
            set { m_Up = value; }
        }

        #endregion

        #region func

        /// <summary>
        /// Each call builds new objects from the loader's current data; nothing is cached.
        /// </summary>
        public static List<Hi_Sleeve> ReturnSleeve()
        {
            int nNum = Hi_Load3DRebar.GetSleeveNum();
            int[] nXs = new int[nNum];
            int[] nYs = new int[nNum];
            int[] nZs = new int[nNum];
            double[] dDowns = new double[nNum];
            double[] dUps = new double[nNum];
            double[] dRadius = new double[nNum];
            Hi_Load3DRebar.GetSleeveData(nXs, nYs, nZs, dDowns, dUps, dRadius);
            List<Hi_Sleeve> sleeves = new List<Hi_Sleeve> ();
            for (int i = 0; i < nNum; i++)
            {
                Hi_Sleeve sleeve = new Hi_Sleeve();
                // The position comes from integer coordinates.
                sleeve.m_ptCoord = new Mi_XYZ(nXs[i], nYs[i], nZs[i]);
                sleeve.m_Up = dUps[i];
                sleeve.m_Down = dDowns[i];
                sleeve.m_Radius = dRadius[i];
                // Thickness is not read from the loader: every sleeve starts at 10, and only the
                // public setter changes it.
                sleeve.m_Thick = 10;
                sleeves.Add(sleeve);
            }
            return sleeves;
        }

        #endregion
    }
}
