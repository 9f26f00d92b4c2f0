/*
 * Builds a bar cross-section record from the values the RevitMiddle section loader currently
 * exposes, and serves them through read-only properties. LoadBarSection copies identity, steel
 * flag, material and name, then copies the raw size array, hands that array to
 * RevitMiddle.Hi_DividSection to split into dimensions and a section kind, and reads those back.
 * Name either returns the loaded name or rebuilds a label such as 200X500 from the size array,
 * depending on SecKind.
 */
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    public class Hi_BarSection : Hi_Entity
    {
        /// <summary>
        /// A copy of the loader's size array, in order; Name joins the entries from index 1 through
        /// Count-3 and ignores the first and the last two.
        /// </summary>
        protected List<int> m_nSectionString = new List<int>();//材料截面字符串
        protected bool m_bHaveSteel;//截面有无型钢
        protected int m_nMaterial;//截面材料
        protected int m_nSecKind;//截面类型
        protected int m_nEuqSecKind;//等效截面类型
        /// <summary>
        /// Set by LoadBarSection, but for kinds that Name does not keep, each read of Name
        /// overwrites it with a rebuilt label.
        /// </summary>
        protected string m_strName;
        protected int m_dB;//截面宽
        protected int m_dH;//截面高
        protected int m_dU;//圆心角
        protected int m_dT;//角钢肢厚度
        protected int m_dD;//内肢宽度
        protected int m_dF;//内肢厚度
        protected int m_dU1;//圆心角
        protected int m_dT1;//角钢肢厚度
        protected int m_dD1;//内肢宽度
        protected int m_dF1;//内肢厚度

        public Hi_BarSection()
        {
        }
        /// <summary>
        /// Takes no arguments and reads whatever section Hi_LoadBarSec currently exposes.
        /// </summary>
        public static Hi_BarSection LoadBarSection()
        {
            //任何类型的截面都可以用同样的数据结构表示
            Hi_BarSection hSec = new Hi_BarSection();
            hSec.m_nId = RevitMiddle.Hi_LoadBarSec.ID();
            hSec.m_nIdx = RevitMiddle.Hi_LoadBarSec.Idx();

            hSec.m_bHaveSteel = RevitMiddle.Hi_LoadBarSec.HaveSteel();
            hSec.m_nMaterial = RevitMiddle.Hi_LoadBarSec.Material();
            hSec.m_strName = RevitMiddle.Hi_LoadBarSec.Name();

            // The size count sets the buffer length that SecSize fills; a count of zero gives an
            // empty array and an empty SectionString.
            int nTSec = RevitMiddle.Hi_LoadBarSec.SecSizeNum();
            int[] nTemp = new int[nTSec];
            RevitMiddle.Hi_LoadBarSec.SecSize(nTemp);
            hSec.m_nSectionString = nTemp.ToList();
            // DividSectionData must run before the B() through Kind() reads below, since those
            // return the split of the array passed here.
            RevitMiddle.Hi_DividSection.DividSectionData(nTSec, nTemp);
            hSec.m_dB = RevitMiddle.Hi_DividSection.B();
            hSec.m_dH = RevitMiddle.Hi_DividSection.H();
            hSec.m_dU = RevitMiddle.Hi_DividSection.U();
            hSec.m_dT = RevitMiddle.Hi_DividSection.T();
            hSec.m_dD = RevitMiddle.Hi_DividSection.D();
            hSec.m_dF = RevitMiddle.Hi_DividSection.F();
            hSec.m_dU1 = RevitMiddle.Hi_DividSection.U1();
            hSec.m_dT1 = RevitMiddle.Hi_DividSection.T1();
            hSec.m_dD1 = RevitMiddle.Hi_DividSection.D1();
            hSec.m_dF1 = RevitMiddle.Hi_DividSection.F1();
            // SecKind comes from Hi_DividSection after the split, not from Hi_LoadBarSec.
            hSec.m_nSecKind = RevitMiddle.Hi_DividSection.Kind();
            return hSec;
        }

        public bool HaveSteel
        {
            get
            {
                return this.m_bHaveSteel;
            }
        }

        public int Material
        {
            get
            {
                return this.m_nMaterial;
            }
        }

        public int SecKind
        {
            get
            {
                return this.m_nSecKind;
            }
        }

        public int EuqSecKind
        {
            get
            {
                return this.m_nEuqSecKind;
            }
        }

        public string Name
        {
            get
            {
                // Kind 26 and kinds above 300 keep the name the loader gave when the section was read.
                if (this.m_nSecKind == 26 || this.m_nSecKind > 300)
                {
                    return m_strName;
                }
                // Rebuilds the label from scratch: for SectionString {1, 200, 500, 7, 9}, Count is
                // 5, the loop visits i = 1 and 2, and an X follows i = 1 but not i = 2 (Count -
                // 3), giving 200X500. With three or fewer entries the loop never runs and the name
                // is empty.
                m_strName = "";
                for (int i = 1; i < m_nSectionString.Count - 2; i++)
                {
                    m_strName += m_nSectionString[i];
                    if (i != m_nSectionString.Count - 3)
                    {
                        m_strName += "X";
                    }
                }
                return m_strName;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made through it alter later Name
        /// results.
        /// </summary>
        public List<int> SectionString
        {
            get
            {
                return this.m_nSectionString;
            }
        }

        public int B
        {
            get
            {
                return this.m_dB;
            }
        }

        public int H
        {
            get
            {
                return this.m_dH;
            }
        }

        public int U
        {
            get
            {
                return this.m_dU;
            }
        }

        public int T
        {
            get
            {
                return this.m_dT;
            }
        }

        public int D
        {
            get
            {
                return this.m_dD;
            }
        }

        public int F
        {
            get
            {
                return this.m_dF;
            }
        }

        public int U1
        {
            get
            {
                return this.m_dU1;
            }
        }

        public int T1
        {
            get
            {
                return this.m_dT1;
            }
        }

        public int D1
        {
            get
            {
                return this.m_dD1;
            }
        }

        public int F1
        {
            get
            {
                return this.m_dF1;
            }
        }


    }
}
