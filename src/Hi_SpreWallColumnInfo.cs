/*
 * Copies one wall column's data, keyed by nWCID, from RevitMiddle.Hi_SpreWallColumn in the static
 * LoadSpreWallColumnInfo, converting material, KZDJ and bar codes to text. It also gathers a count
 * with two fixed 100-slot int arrays and seven special-type flags, each flag queried with its own
 * Eng_SpecWallColumn code. The getters return stored values, and WallColumnONO hands out the
 * arrays themselves rather than copies.
 */
namespace RevitData
{
    public class Hi_SpreWallColumnInfo
    {
        static public Hi_SpreWallColumnInfo LoadSpreWallColumnInfo(int nWCID)
        {
            Hi_SpreWallColumnInfo WallColumnInfo = new Hi_SpreWallColumnInfo();
            WallColumnInfo.m_WallColumnFlr = RevitMiddle.Hi_SpreWallColumn.WallColumnFlr(nWCID);
            WallColumnInfo.m_WallColumnTow = RevitMiddle.Hi_SpreWallColumn.WallColumnTow(nWCID);
            // The arrays are passed without ref, so the middle layer can only write into the two
            // 100-slot buffers the field initializers already allocated, not replace them; its int
            // return value is stored as the count m_WcNum.
            WallColumnInfo.m_WcNum = RevitMiddle.Hi_SpreWallColumn.WallColumnONO(nWCID, WallColumnInfo.m_WcONO, WallColumnInfo.m_WcPos);

            int nMat = 0;
            float SameCGrade = 0, SameSteelType = 0;
            // As for wall beams, only the concrete grade and steel type come back with the
            // material code.
            RevitMiddle.Hi_SpreWallColumn.WallColumnMat(nWCID, ref nMat, ref SameCGrade, ref SameSteelType);
            // Clearing both flags first leaves a column with any other material code flagged as
            // neither, with both grade strings null.
            WallColumnInfo.m_WallColumnIsConcrete = false;
            WallColumnInfo.m_WallColumnIsSteel = false;
            if ((int)Hi_KEY.Eng_Mat.E_MAT_T_C == nMat)
            {
                WallColumnInfo.m_WallColumnIsConcrete = true;
                // A grade of 40 becomes "C40"; fractional grades keep their decimals.
                WallColumnInfo.m_WallColumnConcreteGrade = "C" + SameCGrade;
            }
            else if ((int)Hi_KEY.Eng_Mat.E_MAT_T_S == nMat)
            {
                WallColumnInfo.m_WallColumnIsSteel = true;
                // The steel grade name comes from SameSteelType truncated to int.
                WallColumnInfo.m_WallColumnSteelGrade = RevitTool.Hi_TString.SteelGradeName((int)SameSteelType);
            }

            // KZDJ and GZKZDJ share the KJKZDJ conversion used by the other loaders.
            int KZDJ = RevitMiddle.Hi_SpreWallColumn.WallColumnKZDJ(nWCID);
            WallColumnInfo.m_WallColumnKZDJ = RevitTool.Hi_TString.KJKZDJ(KZDJ);
            int GZKZDJ = RevitMiddle.Hi_SpreWallColumn.WallColumnGZKZDJ(nWCID);
            WallColumnInfo.m_WallColumnGZKZDJ = RevitTool.Hi_TString.KJKZDJ(GZKZDJ);

            // Seven separate queries, one Eng_SpecWallColumn code each; the raw int results are
            // stored side by side and nothing checks them against each other.
            WallColumnInfo.m_EWQITI = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_QITI);
            WallColumnInfo.m_EWHNT = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_HNT);
            WallColumnInfo.m_EWBASEOUT = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_BASEOUT);
            WallColumnInfo.m_EWLINKONG = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_LINKONG);
            WallColumnInfo.m_ESHORT = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_SHORT);
            WallColumnInfo.m_EKZ = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_KZ);
            WallColumnInfo.m_EDUAL = RevitMiddle.Hi_SpreWallColumn.IsSpecWall(nWCID, (int)Hi_KEY.Eng_SpecWallColumn.E_WALLCOL_DUAL);

            // Stored as returned; the field keeps its initial 0 only on an object never loaded.
            WallColumnInfo.m_LinKongLoad = RevitMiddle.Hi_SpreWallColumn.LinKongLoad(nWCID);

            // Four bar codes, main, Ds, VDs and edge hoop, all go through BEGUJIN to become text.
            int nMainStl = RevitMiddle.Hi_SpreWallColumn.WallColumnMainStl(nWCID);
            WallColumnInfo.m_WallColumnMainStl = RevitTool.Hi_TString.BEGUJIN(nMainStl);
            int nDsStl = RevitMiddle.Hi_SpreWallColumn.WallColumnDsStl(nWCID);
            WallColumnInfo.m_WallColumnDsStl = RevitTool.Hi_TString.BEGUJIN(nDsStl);
            int nVDsStl = RevitMiddle.Hi_SpreWallColumn.WallColumnVDsStl(nWCID);
            WallColumnInfo.m_WallColumnVDsStl = RevitTool.Hi_TString.BEGUJIN(nVDsStl);
            int nEHoopStl = RevitMiddle.Hi_SpreWallColumn.WallEdgeHoopStl(nWCID);
            WallColumnInfo.m_WallEdgeHoopStl = RevitTool.Hi_TString.BEGUJIN(nEHoopStl);

            // Rou, cover, spacing and the later values are numeric and stored without conversion
            // or range checks.
            WallColumnInfo.m_WallColumnRou = RevitMiddle.Hi_SpreWallColumn.WallColumnRou(nWCID);

            WallColumnInfo.m_WallColumnStlCover = RevitMiddle.Hi_SpreWallColumn.WallColumnStlCover(nWCID);
            WallColumnInfo.m_WallColumnStlThick = RevitMiddle.Hi_SpreWallColumn.WallColumnStlThick(nWCID);
            WallColumnInfo.m_WallColumnHHZJXS = RevitMiddle.Hi_SpreWallColumn.WallColumnHHZJXS(nWCID);
            WallColumnInfo.m_WallColumnHHGEXS = RevitMiddle.Hi_SpreWallColumn.WallColumnHHGEXS(nWCID);
            WallColumnInfo.m_IsWCEnvelope = RevitMiddle.Hi_SpreWallColumn.IsWCEnvelope(nWCID);

            WallColumnInfo.m_WallColumnEta = RevitMiddle.Hi_SpreWallColumn.WallColumnEta(nWCID);
            WallColumnInfo.m_IsWCAd = RevitMiddle.Hi_SpreWallColumn.IsWCAd(nWCID);
            WallColumnInfo.m_WallColumnPerformType = RevitMiddle.Hi_SpreWallColumn.WallColumnPerformType(nWCID);
            WallColumnInfo.m_IsWCSolid = RevitMiddle.Hi_SpreWallColumn.IsWCSolid(nWCID);
            return WallColumnInfo;
        }

        public int WallColumnFlr() { return m_WallColumnFlr; }
        public int WallColumnTow() { return m_WallColumnTow; }
        /// <summary>
        /// Hands out the count plus references to the internal arrays, not copies, so any write by
        /// the caller into WcONO or WcPos changes this object.
        /// </summary>
        public void WallColumnONO(ref int WcNum, ref int[] WcONO, ref int[] WcPos)
        {
            WcNum = m_WcNum;
            WcONO = m_WcONO;
            WcPos = m_WcPos;
        }
        public bool WallColumnIsConcrete() { return m_WallColumnIsConcrete; }
        public string WallColumnConcreteGrade() { return m_WallColumnConcreteGrade; }
        public bool WallColumnIsSteel() { return m_WallColumnIsSteel; }
        public string WallColumnSteelGrade() { return m_WallColumnSteelGrade; }
        public string WallColumnKZDJ() { return m_WallColumnKZDJ; }
        public string WallColumnGZKZDJ() { return m_WallColumnGZKZDJ; }

        public int IsEWQITI() { return m_EWQITI; }//是否奇体
        public int IsEWHNT() { return m_EWHNT; }//是否加强部位
        public int IsEWBASEOUT() { return m_EWBASEOUT; }//是否异形转换柱
        public int IsEWLINKONG() { return m_EWLINKONG; }//是否异形天井墙
        public int IsESHORT() { return m_ESHORT; }//是否短柱
        public int IsEKZ() { return m_EKZ; }//是否框支柱
        public int IsEDUAL() { return m_EDUAL; }//是否双重墙
        public double LinKongLoad() { return m_LinKongLoad; }//轴压比临空系数

        public string WallColumnMainStl() { return m_WallColumnMainStl; }//柱纵筋钢筋级别
        public string WallColumnDsStl() { return m_WallColumnDsStl; }//柱沿主筋约束筋钢筋级别
        public string WallColumnVDsStl() { return m_WallColumnVDsStl; }//柱沿短向约束筋钢筋级别
        public string WallEdgeHoopStl() { return m_WallEdgeHoopStl; }//墙竖向分布筋加强部位箍筋钢筋级别
        public double WallColumnRou() { return m_WallColumnRou; }//柱配箍特征值
        public int WallColumnStlCover() { return m_WallColumnStlCover; }//墙身保护层厚度
        public int WallColumnStlThick() { return m_WallColumnStlThick; }//墙竖向分布筋间距
        public double WallColumnHHZJXS() { return m_WallColumnHHZJXS; }
        public double WallColumnHHGEXS() { return m_WallColumnHHGEXS; }
        public int IsWCEnvelope() { return m_IsWCEnvelope; }//构件的配筋包络标记（0非包络，1包络）
        public double WallColumnEta() { return m_WallColumnEta; }//柱的性能附加
        public int IsWCAd() { return m_IsWCAd; }//是否进行后加配筋
        public int WallColumnPerformType() { return m_WallColumnPerformType; }//柱的抗震性能化类别（0非PBD，1PBD_A，2PBD_B）
        public int IsWCSolid() { return m_IsWCSolid; }//墙柱是否采用实配计算

        private int m_WallColumnFlr;
        private int m_WallColumnTow;
        private int m_WcNum;
        /// <summary>
        /// Sized 100 at construction, before the load hands it to the middle layer; the load can
        /// fill it but cannot resize it.
        /// </summary>
        private int[] m_WcONO = new int[100];
        /// <summary>
        /// Same fixed 100-slot buffer as m_WcONO, filled in the same call.
        /// </summary>
        private int[] m_WcPos = new int[100];
        private bool m_WallColumnIsConcrete;
        /// <summary>
        /// Null unless the material code was E_MAT_T_C.
        /// </summary>
        private string m_WallColumnConcreteGrade;
        private bool m_WallColumnIsSteel;          //是否钢材
        /// <summary>
        /// Null unless the material code was E_MAT_T_S.
        /// </summary>
        private string m_WallColumnSteelGrade;     //柱钢材型号
        private string m_WallColumnKZDJ;
        private string m_WallColumnGZKZDJ;
        private int m_EWQITI;//是否奇体
        private int m_EWHNT;//是否加强部位
        private int m_EWBASEOUT;//是否异形转换柱
        private int m_EWLINKONG;//是否异形天井墙
        private int m_ESHORT;//是否短柱
        private int m_EKZ;//是否框支柱
        private int m_EDUAL;//是否双重墙
        private double m_LinKongLoad = 0;//轴压比临空系数
        private string m_WallColumnMainStl;//柱纵筋钢筋级别
        /// <summary>
        /// Text from BEGUJIN, like m_WallColumnVDsStl and m_WallEdgeHoopStl.
        /// </summary>
        private string m_WallColumnDsStl;
        private string m_WallColumnVDsStl;
        private string m_WallEdgeHoopStl;
        private double m_WallColumnRou;
        private int m_WallColumnStlCover;
        private int m_WallColumnStlThick;
        private double m_WallColumnHHZJXS;
        private double m_WallColumnHHGEXS;
        private int m_IsWCEnvelope;//构件的配筋包络标记（0非包络，1包络）
        private double m_WallColumnEta;//柱的性能附加
        private int m_IsWCAd = 0;//是否进行后加配筋，1是，0否
        private int m_WallColumnPerformType = 0;//柱的抗震性能化类别(0非PBD,1PBD_A,2PBD_B)
        private int m_IsWCSolid = 0;//所有墙柱是否采用实配计算（0否，1是）
    };
}
