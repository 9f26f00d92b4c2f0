/*
 * Holds a wall opening definition whose ID, width and height are read as integers from the current
 * state of RevitMiddle.Hi_LoadWallHoleDef by LoadWallHoleDef and exposed read-only.
 */
namespace RevitData
{
    //这是墙开洞定义
    public class Hi_WallHoleDef : Hi_Entity
    {
        protected int m_dB;//开洞宽
        protected int m_dH;//开洞高
        
        public Hi_WallHoleDef()
        {
        }
        public static Hi_WallHoleDef LoadWallHoleDef()
        {
            Hi_WallHoleDef hHoleDef = new Hi_WallHoleDef();
            hHoleDef.m_nId = RevitMiddle.Hi_LoadWallHoleDef.ID();
            hHoleDef.m_dB = RevitMiddle.Hi_LoadWallHoleDef.B();
            hHoleDef.m_dH = RevitMiddle.Hi_LoadWallHoleDef.H();
            return hHoleDef;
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
    }
}
