using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// Holds every table read from the foundation database, each as a list in the row order the
    /// reader returned.
    /// </summary>
    public class Hi_JccadDBData
    {

        #region 数据读取
        //本体参数
        public List<Hi_JccadCalPara> JccadCalPara = new List<Hi_JccadCalPara>();
        //底板数据
        public List<Hi_JccadRaft> JccadRaft = new List<Hi_JccadRaft>();
        //独基定义数据
        public List<Hi_JccadDJ> JccadDJ = new List<Hi_JccadDJ>();
        //独基应用数据
        public List<Hi_JccadDJApp> JccadDJApp = new List<Hi_JccadDJApp>();
        //承台定义数据
        public List<Hi_JccadCT> JccadCT = new List<Hi_JccadCT>();
        //承台桩基数据
        public List<Hi_JccadCTPJ> JccadCTPJ = new List<Hi_JccadCTPJ>();
        //承台应用数据
        public List<Hi_JccadCTApp> JccadCTApp = new List<Hi_JccadCTApp>();
        //柱墩定义数据
        public List<Hi_JccadZD> JccadZD = new List<Hi_JccadZD>();
        #endregion

    }
    //模型参数
    public class Hi_JccadCalPara
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        public int ParaValue;	//参数值
        public string ParaName;	//参数名称
    }
    //底板数据
    public class Hi_JccadRaft
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        public int RaftID;	//底板材料编号
        public double thick;	//底板厚度
    }
    //独基定义数据
    public class Hi_JccadDJ
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        /// <summary>
        /// Count of values in h, read from the n column.
        /// </summary>
        public int n;
        /// <summary>
        /// Decoded from the h blob as n consecutive 8-byte doubles.
        /// </summary>
        public double[] h;
    }
    //独基应用数据
    public class Hi_JccadDJApp
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        public int kind;	//独基种类，0为柱下，1为墙下
        public int nj;	//独基对应的定义号
        public double ex;	//X偏心距
        public double ey;	//Y偏心距
        public double ang;	//旋转角度
        public double dBotElevat;	//独基底面的标高
    }
    //承台定义数据
    public class Hi_JccadCT
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        public int ns;	//桩身材料编号
        /// <summary>
        /// 0 means square pile and 1 means round pile.
        /// </summary>
        public int means;	//桩身型式选择0方桩1圆桩
        public int nstep;	//承台桩台个数尺寸数目（nstep？ 1
        public int npile;//桩台个数
        public int d_step1;//单桩截面尺寸sizei （i=1?? 10）
        public int d_step2;//单桩截面尺寸sizei （i=1?? 10）
        public int h_step1;//桩台高（i=1?? 10）
        public int h_step2;//桩台高（i=1?? 10）
    }
    //承台桩基数据
    public class Hi_JccadCTPJ
    {
        /// <summary>
        /// Links this row to a pile cap definition by its ID.
        /// </summary>
        public int DaisID;	//承台
        public double Asx_bot;	//x方向的底部配筋率
        public double Asy_bot;	//y方向的底部配筋率
        public double Asx_top;	//x方向的顶部配筋率
        public double Asy_top;	//y方向的顶部配筋率
    }
    //承台应用数据
    public class Hi_JccadCTApp
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        /// <summary>
        /// The meaning of kind and nj here is copied from the pad footing record, as the comments
        /// state.
        /// </summary>
        public int kind;	//独基种类，0为柱下，1为墙下
        public int nj;	//独基对应的定义号
        public double ex;	//x方向的偏心距
        public double ey;	//y方向的偏心距
        public double ang;	//平面旋转角度
        public double daispilelen;	//桩长
        public double elev;	//桩身顶部标高
        public int poly;	//所属墙号
        public int fea;	//工程用途
    }
    //柱墩定义数据
    public class Hi_JccadZD
    {
        public int ID;	//主键，来自jccaddativeinput.h.h iH结构体
        public int iX;	//长
        public int iY;	//宽
        public int iH;	//下墩高
        public int iH1;	//上墩高
        public int iKind; //墩型号
    }
}
