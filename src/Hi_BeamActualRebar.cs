/*
 * Plain record: beam detail kind, position, text value and colour number.
 */
using RevitGeo;
#region using


#endregion

namespace RevitData
{
    public class Hi_BeamActualRebar
    {
        public ENUM_DETAILBEAMAKIND nType;
        public int nPos;
        public string strValue;
        public int nColor;
    }
}
