/*
 * Represents one cantilever slab read from the loaded model, plus a static Create that adds one to
 * the current standard floor. bdrCadSlab reads a six-integer record that gives the definition,
 * host grid, offsets, direction and ID. It then asks separately for the thickness, two outline
 * polylines and the pre-element flag. Grid and definition lookups go through the inherited
 * stdFloor and prjInfo, which must be ready before the build call.
 */
using RevitMiddle;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public class Hi_CadCantiSlab : Hi_CadElement
    {
        private bool m_isPre;
        private Hi_CadGrid m_Grid;
        private int m_Ecc;
        private int m_EccZ;
        private int m_Dir;
        private int m_Thick;
        /// <summary>
        /// Both polylines start empty and are filled only by bdrCadCantiSlab.
        /// </summary>
        private List<Mi_XYZ> m_Poly = new List<Mi_XYZ>();
        private List<Mi_XYZ> m_PolyEx = new List<Mi_XYZ>();
        public Hi_CadCantiSlab(int nIdx)
        {
            m_No = nIdx + 1;
        }
        public static void Create(int DefID, int GirdID, int Ecc, int EccZ, int Dr)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddPlao(bzcID, 0, DefID, GirdID, Ecc, EccZ, Dr);

        }

        public void bdrCadCantiSlab()
        {
            // Record layout: [0] 1-based definition, [1] 1-based grid, [2] Ecc, [3] EccZ, [4]
            // direction, [5] ID.
            int[] iValue = new int[6];
            Hi_LoadYJKCad.yjkGetPlao(m_No - 1, iValue);
            m_Def = prjInfo.CantiSlabDefByIdx(iValue[0] - 1);
            m_Grid = stdFloor.GridByIdx(iValue[1] - 1);
            m_Ecc = iValue[2];
            m_EccZ = iValue[3];
            m_Dir = iValue[4];
            m_ID = iValue[5];
            m_Thick = Hi_LoadYJKCad.yjkGetPlaoThick(m_No - 1);

            // Each point buffer holds 100 entries, and the call returns how many it filled, nNum;
            // only the first nNum entries are turned into points.
            double[] xPoints = new double[100];
            double[] yPoints = new double[100];
            double[] zPoints = new double[100];
            int nNum = Hi_LoadYJKCad.yjkGetPlaoPoly(m_No - 1, xPoints, yPoints, zPoints);

            for (int i = 0; i < nNum; ++i)
            {
                Mi_XYZ point = new Mi_XYZ(xPoints[i], yPoints[i], zPoints[i]);
                m_Poly.Add(point);
            }

            // Fresh buffers are used for the second polyline, so no coordinates from the first
            // query carry over into the unused tail.
            xPoints = new double[100];
            yPoints = new double[100];
            zPoints = new double[100];
            nNum = Hi_LoadYJKCad.yjkGetPlaoPolyEx(m_No - 1, xPoints, yPoints, zPoints);
            for (int i = 0; i < nNum; ++i)
            {
                Mi_XYZ point = new Mi_XYZ(xPoints[i], yPoints[i], zPoints[i]);
                m_PolyEx.Add(point);
            }

            int isYzGj = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            // Any nonzero result from isYzgj counts as a pre-element, not only 1.
            m_isPre = (isYzGj == 0) ? false : true;
        }
        public bool IsPreElement
        {
            get { return m_isPre; }
        }

        public Hi_CadGrid Grid
        {
            get { return m_Grid; }
        }

        public int Ecc
        {
            get { return m_Ecc; }
        }

        public int EccZ
        {
            get { return m_EccZ; }
        }

        public int Dir
        {
            get { return m_Dir; }
        }

        public int Thick
        {
            get { return m_Thick; }
        }

        public List<Mi_XYZ> Poly
        {
            get { return m_Poly; }
        }

        public List<Mi_XYZ> PolyEx
        {
            get { return m_PolyEx; }
        }
    }

}
