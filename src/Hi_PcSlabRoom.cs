/*
 * Turns one PcSlabRoom row into a room with parsed geometry. LoadPcSlabRoom splits the
 * comma-separated corner and owner text into Mi_XYZ points and integer ids, and the properties
 * expose the results.
 */
using System;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public class Hi_PcSlabRoom
    {
        int m_ID;
        int m_CntRoomID;
        int m_FlrNo;
        int m_Delegate;
        /// <summary>
        /// Corner and OwnerPs stay null on instances not made by LoadPcSlabRoom until their setters
        /// are used.
        /// </summary>
        List<Mi_XYZ> m_Corner;
        double m_Ang;
        List<int> m_OwnerPs;
        public static Hi_PcSlabRoom LoadPcSlabRoom(PcSlabRoom pcRr)
        {
            Hi_PcSlabRoom prIns = new Hi_PcSlabRoom();
            prIns.m_ID = pcRr.ID;
            prIns.m_FlrNo = pcRr.FlrNo;
            prIns.m_CntRoomID = pcRr.nCntRoomID;
            prIns.m_Delegate = pcRr.bDelegate;
            prIns.m_Corner = new List<Mi_XYZ>();
            // CornerX and CornerY are parallel lists read by the same index, so CornerY needs at
            // least as many entries as CornerX. Empty X entries are skipped, so "0,3000," with
            // "0,0," gives the points (0,0,0) and (3000,0,0).
            string[] xSz = pcRr.CornerX.Split(new char[] { ',' });
            string[] ySz = pcRr.CornerY.Split(new char[] { ',' });
            for (int i = 0; i < xSz.Length; i++)
            {
                if (xSz[i] == "") continue;
                int x = Convert.ToInt32(xSz[i]);
                int y = Convert.ToInt32(ySz[i]);
                Mi_XYZ ptx = new Mi_XYZ(x, y, 0);
                prIns.m_Corner.Add(ptx);
            }
            prIns.m_Ang = pcRr.dAng;
            prIns.m_OwnerPs = new List<int>();
            // Empty entries, such as the one after a trailing comma, are skipped; any other
            // non-integer entry throws FormatException.
            string[] ownPs = pcRr.OwnerPs.Split(new char[] {','});
            for (int i = 0; i < ownPs.Length; i++)
            {
                if (ownPs[i] == "") continue;
                int ownp = Convert.ToInt32(ownPs[i]);
                prIns.m_OwnerPs.Add(ownp);
            }
            return prIns;
        }
        #region
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public int CntRoomID
        {
            set { m_CntRoomID = value; }
            get { return m_CntRoomID; }
        }
        public int FlrNo
        {
            set { m_FlrNo = value; }
            get { return m_FlrNo; }
        }
        public int Delegate
        {
            set { m_Delegate = value; }
            get { return m_Delegate; }
        }
        public List<Mi_XYZ> Corner
        {
            set { m_Corner = value; }
            get { return m_Corner; }
        }
        public double Ang
        {
            set { m_Ang = value; }
            get { return m_Ang; }
        }
        public List<int> OwnerPs
        {
            set { m_OwnerPs = value; }
            get { return m_OwnerPs; }
        }
        #endregion
    }
}
