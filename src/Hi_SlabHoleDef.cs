/*
 * Holds a slab opening definition: LoadSlabHoleDef reads its ID and its width and height, as
 * doubles, from the current state of RevitMiddle.Hi_LoadSlabHoleDef, and the properties expose
 * them read-only.
 */
namespace RevitData
{
    //这是楼板开洞定义
    public class Hi_SlabHoleDef : Hi_Entity
    {
        protected int m_nKind;//开洞构件类型
        protected double m_dB;//开洞宽
        protected double m_dH;//开洞高
        public Hi_SlabHoleDef()
        {
        }
        public static Hi_SlabHoleDef LoadSlabHoleDef()
        {
            Hi_SlabHoleDef hHoleDef = new Hi_SlabHoleDef();
            hHoleDef.m_nId = RevitMiddle.Hi_LoadSlabHoleDef.ID();
            hHoleDef.m_dB = RevitMiddle.Hi_LoadSlabHoleDef.B();
            hHoleDef.m_dH = RevitMiddle.Hi_LoadSlabHoleDef.H();
            return hHoleDef;
        }
        public int Kind
        {
            get
            {
                return this.m_nKind;
            }
        }
        public double B
        {
            get
            {
                return this.m_dB;
            }
        }
        public double H
        {
            get
            {
                return this.m_dH;
            }
        }
    }
}
