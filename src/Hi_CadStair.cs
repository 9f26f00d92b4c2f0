/*
 * Holds one stair read from the YJK data library: the constructor stores a one-based number, and
 * bdrCadStair fills the public fields through ref arguments.
 */
using YJKDatadll;

using RevitMiddle;
using RevitTool;
using RevitGeo;

namespace RevitData
{
    //cad到YJK属性 楼梯
    public class Hi_CadStair : Hi_CadElement
    {
        //读取楼梯数据
        public int nSection; //截面编号

        public int nSlabNo;

        public int nStartNode;

        public int bAntiClockwise;

        public int nID;

        public Hi_CadStair(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public void bdrCadStair()
        {
            YJKDatadll.Hi_YJKDatadll.Hi_yjkStairEx(m_No, ref nID, ref nSection, ref nSlabNo, ref nStartNode, ref bAntiClockwise);
        }
    }
}
