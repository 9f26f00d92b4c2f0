/*
 * Holds a wall thickness definition: LoadWallThick reads its ID and integer thickness B from
 * RevitMiddle.Hi_LoadWallThick, and B exposes it read-only.
 */
namespace RevitData
{
    //这是墙厚定义
    public class Hi_WallThick : Hi_Entity
    {
        protected int m_dB;//墙厚
        
        public Hi_WallThick()
        {
        }
        public static Hi_WallThick LoadWallThick()
        {
            Hi_WallThick hWallThick = new Hi_WallThick();
            hWallThick.m_nId = RevitMiddle.Hi_LoadWallThick.ID();
            hWallThick.m_dB = RevitMiddle.Hi_LoadWallThick.B();
            return hWallThick;
        }
        public int B
        {
            get
            {
                return this.m_dB;
            }
        }
    }
}
