/*
 * Plain data holder for one precast slab definition with public fields. The hook and truss
 * parameters carry built-in defaults, and the rest start at zero or null.
 */
using RevitGeo;

namespace RevitData
{
    public class PrecastSlabDef
    {
        public int ID;
        public int FlrNo;
        public int bIsDoublt;
        public string strName;
        public string strJFName;
        public int nMarkLen;
        public int nRealLen;
        public int nRealWeight;
        public int nBanOff;
        public int nJFWidth;
        public int nPcThick;//预制板厚度
        public int nStThick;//预制板上卷立墙刻槽
        public string strBarX;
        public string strBarY;

 
        /// <summary>
        /// These initial values apply to every new instance unless a caller assigns different ones.
        /// </summary>
        public double hangjiah = 80.0;//吊钩高度参数
        public double HjjDis = 300.0;//中间吊钩距中心线距离
        public double HjjDis0 = 200.0;//两端吊钩距中心线距离
        public double dSteelDiaWeb = 6.0; //叠合板钢筋桁架腹杆钢筋直径
        public double dSteelDiaUpChord = 8.0;//叠合板钢筋桁架上弦钢筋直径
        public double dSteelDiaBotChord = 8.0;//叠合板钢筋桁架下弦钢筋直径
        public int nSteelWebLevel = 6;//叠合板钢筋桁架腹杆节点间距 钢筋桁架高度在每个单元等分数量
        public int nSteelChordLevel = 2;//叠合板钢筋桁架弦杆节点间距 钢筋桁架长度方向等分数量
    }
}
