using RevitGeo;
using RevitTool;

namespace RevitData
{
    // 梁柱构件
    public class SAP_FRAMESECTIONS
    {
        public int nNo;         // 截面编号
        public string SECTIONNAME;  // 截面名称
        public string SHAPE;    // 截面类型
        /// <summary>
        /// T3 carries the direction as a sign, like D in the ETABS frame sections.
        /// </summary>
        public double T3;       // 截面高(带方向)
        public double T2;
        public double TF;
        public double TW;
        public double T2B;
        public double TFB;      // 用于梁、柱、支撑及连接杆构件截面几何定义器的构件
        public double DIS;      // 用于框架段或构件截面的加强筋
    }
    // 变截面梁柱
    public class SAP_NONPRISMATICSECTIONS
    {
        public int No;                  // 编号
        public string SECTIONNAME;      // 变构件名
        public string STARTSEC;         // 起始截面
        public string ENDSEC;           // 终止截面
    }
    // 楼板
    public class SAP_AREASECTION
    {
        public int nNo; //编号
        public string SECTION;  //截面名称
        public double THICKNESS;    //厚
    }
    // 点坐标
    public class SAP_JOINTCOORD
    {
        public int nNo;     // 编号
        public string JOINT;    // 点编号或节点编号
        public double X;    //在全局坐标系中的X坐标
        public double Y;    //在全局坐标系中的Y坐标
        public double Z;    //在全局坐标系中的Z坐标
    }
}
