/*
 * Plain record: a wall rebar text value and the nExcce integer.
 */
#region using


#endregion

namespace RevitData
{
    public class Hi_WallActualRebar
    {
        public string strValue;
        public int nExcce;
        public Hi_WallActualRebar()
        {
        }
    }
}
