using RevitGeo;
using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// Plain row holder for tblGeneralSteel; fields match the reader's columns one to one.
    /// </summary>
    public class RcSlab_PTGJTYPE
    {
        public int id;                   //配筋单元标识
        public int flr;                  //楼层号
        public int gjbid;                //钢筋编号ID
        public int itype;                //类型号
        public int detail;               //详细定义(3, 2)
        public int mebid;                //满布板号
        public int kfx;                  //双向标识
        public double ang;               //角度
        public double xs;                //起始点x坐标
        public double ys;                //起始点y坐标
        public double xe;                //终止点x坐标
        public double ye;                //终止点y坐标
    }

    /// <summary>
    /// Row holder for tblSupportCal; _1 is the X/Y positive direction and _2 the negative direction
    /// of the same boundary.
    /// </summary>
    public class RcSlab_SUPPORTCAL
    {
        public int id;                   //双向标识
        public int flr;                  //楼层号
        public int goujian;              //构件类型
        public int cuoc;                 //错层标志
        public int bound_1;              //跨边界定义_ X/Y 正方向
        public int bound_2;              //跨边界定义_ X/Y 负方向
        public int drwmark_1;            //配筋出图标志_ X/Y 正方向
        public int drwmark_2;            //配筋出图标志_ X/Y 负方用
        public int adddrwmark_1;         //附加钢筋出图标志_ X/Y 正方向
        public int adddrwmark_2;         //附加钢筋出图标志_ X/Y 负方向
        public double moment_1;          //跨边界处的弯矩值(unit?)_X/Y 正方向
        public double moment_2;          //跨边界处的弯矩值(unit?)_X/Y 负方向
        public double moment_c_1;        //跨中弯矩值 _ X/Y 正方向
        public double moment_c_2;        //跨中弯矩值 _ X/Y 负方向
        public double moment_rf_1;       //裂缝宽度计算时按荷载效应标准组合计算的弯矩值_X/Y 正方向
        public double moment_rf_2;       //裂缝宽度计算时按荷载效应标准组合计算的弯矩值_X/Y 负方向
        public double stlas_1;           //裂缝宽度计算值 _ X/Y 正方向
        public double stlas_2;           //裂缝宽度计算值 _ X/Y 负方向
        public double shear_1;           //跨边界剪力值 _ X/Y 正方向
        public double shear_2;           //跨边界剪立值 _ X/Y 负方向
        public double crack_1;           //裂缝宽度 _X/Y 正方向
        public double crack_2;           //裂缝宽度 _X/Y 负方向
        public double lenfact_1;         //跨边界负筋长度折算系数 _X/Y 正方向
        public double lenfact_2;         //跨边界负筋长度折算系数 _ X/Y 负方向
        public int room_1;               //是否房间边(+X;+Y)
        public int room_2;               //是否房间边(-X;-Y)
        public int length_1;             //是否设置附加筋(+X;+Y)
        public int length_2;             //是否设置附加筋(-X;-Y)
        public int lwz_1;                //跨边界类型_X/Y 正方向
        public int lwz_2;                //跨边界类型_ X/Y 负方向
        public string info_1;            //跨边界计算配筋输出文字 _ X/Y 正方向
        public string info_2;            //跨边界计算配筋输出文字 _ X/Y 负方向
    }

    /// <summary>
    /// Row holder for tblRatonSteel; xs/ys/xe/ye hold the baseline after it has been lengthened by
    /// the stored start and end extensions.
    /// </summary>
    public class RcSlab_LTGJTYPE
    {
        public int id;                   //楼梯钢筋标识
        public int flr;                  //楼层号
        public int gjbid;                //钢筋编号ID
        public int itype;                //类型号
        public int detail;               //详细定义(3, 2)
        public int num;                  //编号(1..)
        /// <summary>
        /// Unpacked from a blob of 4-byte integers; may be empty when the blob holds fewer than
        /// four bytes.
        /// </summary>
        public List<int> mebid;          //结构单元标识
        public int dimnum;               //钢筋根数
        public double ang;               //角度
        public double xs;                //起始点x坐标
        public double ys;                //起始点y坐标
        public double xe;                //终止点x坐标
        public double ye;                //终止点y坐标
    }

    /// <summary>
    /// Row holder for tblBottomCal; texts are empty rather than null when the cell is null.
    /// </summary>
    public class RcSlab_BOTTOMCALTYPE
    {
        public int flr;                  //楼层号
        public int id;                   //板标识
        public int thick;                //板厚
        public string strInfoX;          //x钢筋计算结果文字
        public string strInfoY;          //y钢筋计算结果文字
        public string strInfo_TopX;      //x上铁钢筋计算结果文字
        public string strInfo_TopY;      //y上铁钢筋计算结果文字
        public double aw;                // 板块配筋面积
    }

    /// <summary>
    /// One row per original slab inside a merged room, so several rows can share the same flr and
    /// id.
    /// </summary>
    public class RcSlab_ROOMMERGETYPE
    {
        public int flr;                  //楼层号
        public int id;                   //合并后构件标识(房间号)
        public int ybjid;                //原始板号
        public int ybjnum;               //原始板数量
        public int lbtype;               //荷载类型
    }
}
