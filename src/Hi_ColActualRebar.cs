/*
 * Plain record: a column rebar position, text value and the nExceet integer.
 */
#region using


#endregion

namespace RevitData
{
    public class Hi_ColActualRebar
    {
        public int nPos;
        public string strValue;
        public int nExceet;
        public Hi_ColActualRebar()
        {
        }
    }
}
