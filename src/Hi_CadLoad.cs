/*
 * Turns one raw load record into a list of (parameter, force) pairs plus three classification
 * codes. bdrCadLoad fetches the record by index and uses the rounded first value as a kind
 * selector. It then rebuilds both lists, setting Kind, Type and Direction according to the branch
 * taken. Callers then use GetSeg for the pair count and GetLoad for each pair; Case and Form are
 * only set from outside.
 */
using RevitMiddle;
using System;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_CadLoad : Hi_CadEntity
    {
        /// <summary>
        /// The two lists are kept in step: entry i of m_ldparam pairs with entry i of m_ldforce.
        /// </summary>
        private List<double> m_ldforce = new List<double>();
        private List<double> m_ldparam = new List<double>();
        private int m_Case;
        private int m_Form;
        private int m_Type;
        private int m_Kind;
        private int m_Direction;
        public void bdrCadLoad(int loadIS)
        {
            // The lists are cleared first, so calling the method again on the same object replaces
            // the previous segments rather than appending to them.
            m_ldforce.Clear();
            m_ldparam.Clear();
            int Type = 0;
            double[] dValue = new double[7];
            Hi_LoadYJKCad.yjkGetLod(loadIS, ref Type, ref m_ID, dValue);
            // The selector arrives as a double and is rounded to the nearest integer, so 3.9999 is
            // read as 4.
            int Kind = (int)Math.Round(dValue[0]);
            // m_Kind 0均布荷载 , 1梯形荷载)
            // m_Type  0楼面 1吊车梁
            // m_Direction 0总体 1梁局部 2板局部
            m_Kind = 1;
            // Defaults are 1, 0 and 0; the branches below change only the codes they need.
            m_Type = 0;
            m_Direction = 0;
            // Values from dValue[2] and dValue[3] are multiplied by 1000 before storing, so 1.5 is
            // stored as 1500.
            if (Kind == 1)
            {
                m_ldparam.Add(0);
                m_ldparam.Add(-1);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(dValue[1]);
            }
            else if (Kind == 2)
            {
                m_ldparam.Add(0);
                m_ldparam.Add(dValue[2] * 1000);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(dValue[1]);
            }
            else if (Kind == 3)
            {
                m_ldparam.Add(dValue[2] * 1000);
                m_ldparam.Add(-1);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(dValue[1]);
            }
            else if (Kind == 4)
            {
                // Kind 4 produces a single pair and sets m_Kind to 0, as Kinds 24 and 64 also do.
                m_ldparam.Add(dValue[2] * 1000);
                m_ldforce.Add(dValue[1]);
                m_Kind = 0;
            }
            else if (Kind == 6)
            {
                // Kind 6 gives four pairs. With dValue[2]=2 and q=dValue[1], the parameters are 0,
                // 2000, -2000, -1 and the forces are 0, q, q, 0.
                m_ldparam.Add(0);
                m_ldparam.Add(dValue[2] * 1000);
                m_ldparam.Add(dValue[2] * -1 * 1000);
                m_ldparam.Add(-1);
                m_ldforce.Add(0);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(0);
            }
            else if (Kind == 10)
            {
                // With dValue[2]=1.5, dValue[3]=0.5 and q=10, the parameters are 1500, 2000, 2500
                // and the forces are 0, 10, 0, a peak midway.
                m_ldparam.Add(dValue[2] * 1000);
                m_ldparam.Add((dValue[2] + dValue[3]) * 1000);
                m_ldparam.Add((dValue[2] + dValue[3] * 2) * 1000);
                m_ldforce.Add(0);
                m_ldforce.Add(dValue[1]);
                m_ldforce.Add(0);
            }
            else if (Kind == 21)
            {
                m_ldparam.Add(0);
                m_ldparam.Add(-1);
                // Kinds 21, 24, 61 and 64 store the negated force; 21 and 24 set Direction 2,
                // while 61 and 64 set Type 1 and Direction 1.
                m_ldforce.Add(dValue[1] * -1);
                m_ldforce.Add(dValue[1] * -1);
                m_Direction = 2;
            }
            else if (Kind == 24)
            {
                m_ldparam.Add(dValue[2] * 1000);
                m_ldforce.Add(dValue[1] * -1);
                m_Kind = 0;
                m_Direction = 2;
            }
            else if (Kind == 61)
            {
                m_ldparam.Add(0);
                m_ldparam.Add(-1);
                m_ldforce.Add(dValue[1] * -1);
                m_ldforce.Add(dValue[1] * -1);
                m_Type = 1;
                m_Direction = 1;
            }
            else if (Kind == 64)
            {
                m_ldparam.Add(dValue[2] * 1000);
                m_ldforce.Add(dValue[1] * -1);
                m_Kind = 0;
                m_Type = 1;
                m_Direction = 1;
            }
        }
        public int Case
        {
            get { return m_Case; }
            set { m_Case = value; }
        }
        public int Form
        {
            get { return m_Form; }
            set { m_Form = value; }
        }

        public int Type
        {
            get { return m_Type; }
        }

        public int Kind
        {
            get { return m_Kind; }
        }

        public int Direction
        {
            get { return m_Direction; }
        }

        // 获取几何荷载数量
        public int GetSeg()
        {
            // A selector matching none of the branches leaves both lists empty, so this returns 0.
            return m_ldforce.Count;
        }

        // 获取几何荷载
        public void GetLoad(int nIndex, ref double param, ref double value)
        {
            // nIndex must be below GetSeg(); otherwise the list indexer throws
            // ArgumentOutOfRangeException.
            param = m_ldparam[nIndex];
            value = m_ldforce[nIndex];
        }

    }
}
