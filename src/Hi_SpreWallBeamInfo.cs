/*
 * Copies one wall beam's data, keyed by nWBID, from RevitMiddle.Hi_SpreWallBeam into private
 * fields in the static LoadSpreWallBeamInfo, turning material, bar and KZDJ codes into text. The
 * getters then return those stored values unchanged. Material handling knows only plain concrete
 * and steel, and unlike the brace loader the steel grade is named from the steel-type value.
 */
namespace RevitData
{
    public class Hi_SpreWallBeamInfo
    {
        /// <summary>
        /// Each field comes from its own id-keyed query; only the material block branches on an
        /// earlier result.
        /// </summary>
        static public Hi_SpreWallBeamInfo LoadSpreWallBeamInfo(int nWBID)
        {
            Hi_SpreWallBeamInfo WBInfo = new Hi_SpreWallBeamInfo();
            WBInfo.m_WallBeamFlr = RevitMiddle.Hi_SpreWallBeam.WallBeamFlr(nWBID);
            WBInfo.m_WallBeamTow = RevitMiddle.Hi_SpreWallBeam.WallBeamTow(nWBID);
            WBInfo.m_WallBeamONO = RevitMiddle.Hi_SpreWallBeam.WallBeamONO(nWBID);

            int nMat = 0;
            // Only the material code, the concrete grade and the steel type come back by ref here;
            // there is no separate steel grade value.
            float SameCGrade = 0, SameSteelType = 0;
            RevitMiddle.Hi_SpreWallBeam.WallBeamMat(nWBID, ref nMat, ref SameCGrade, ref SameSteelType);
            // Both flags are cleared first, so a code other than E_MAT_T_C or E_MAT_T_S leaves the
            // beam as neither, with both grade strings null.
            WBInfo.m_WallBeamIsConcrete = false;
            WBInfo.m_WallBeamIsSteel = false;
            if ((int)Hi_KEY.Eng_Mat.E_MAT_T_C == nMat)
            {
                WBInfo.m_WallBeamIsConcrete = true;
                // A grade of 30 becomes "C30"; a fractional grade keeps its decimals, so 32.5
                // gives "C32.5".
                WBInfo.m_WallBeamConcreteGrade = "C" + SameCGrade;
            }
            else if ((int)Hi_KEY.Eng_Mat.E_MAT_T_S == nMat)
            {
                WBInfo.m_WallBeamIsSteel = true;
                // The steel grade name is looked up from SameSteelType truncated to int.
                WBInfo.m_WallBeamSteelGrade = RevitTool.Hi_TString.SteelGradeName((int)SameSteelType);
            }
            // Main and hoop bar codes both become text through BEGUJIN.
            int nMainStl = RevitMiddle.Hi_SpreWallBeam.WallBeamMainStl(nWBID);
            WBInfo.m_WallBeamMainStl = RevitTool.Hi_TString.BEGUJIN(nMainStl);
            int nHoopStl = RevitMiddle.Hi_SpreWallBeam.WallBeamHoopStl(nWBID);
            WBInfo.m_WallBeamHoopStl = RevitTool.Hi_TString.BEGUJIN(nHoopStl);
            // The cover stays a raw int; only bar and KZDJ codes are converted to text.
            WBInfo.m_WallBeamStlCover = RevitMiddle.Hi_SpreWallBeam.WallBeamStlCover(nWBID);

            // Both codes use the same KJKZDJ conversion as the brace and wall-column loaders.
            int KZDJ = RevitMiddle.Hi_SpreWallBeam.WallBeamKZDJ(nWBID);
            WBInfo.m_WallBeamKZDJ = RevitTool.Hi_TString.KJKZDJ(KZDJ);
            int GZKZDJ = RevitMiddle.Hi_SpreWallBeam.WallBeamGZKZDJ(nWBID);
            WBInfo.m_WallBeamGZKZDJ = RevitTool.Hi_TString.KJKZDJ(GZKZDJ);

            // The remaining values are stored exactly as returned; the 0/1 and 0/1/2 meanings
            // noted at the fields are not enforced here.
            WBInfo.m_WallBeamGDZJ = RevitMiddle.Hi_SpreWallBeam.WallBeamGDZJ(nWBID);
            WBInfo.m_WallBeamStlType = RevitMiddle.Hi_SpreWallBeam.WallBeamStlType(nWBID);
            WBInfo.m_WallBeamStlThick = RevitMiddle.Hi_SpreWallBeam.WallBeamStlThick(nWBID);
            WBInfo.m_WallBeamHHZJXS = RevitMiddle.Hi_SpreWallBeam.WallBeamHHZJXS(nWBID);
            WBInfo.m_WallBeamHHGEXS = RevitMiddle.Hi_SpreWallBeam.WallBeamHHGEXS(nWBID);
            WBInfo.m_IsWBEnvelope = RevitMiddle.Hi_SpreWallBeam.IsWBEnvelope(nWBID);
            WBInfo.m_WallBeamEta = RevitMiddle.Hi_SpreWallBeam.WallBeamEta(nWBID);
            WBInfo.m_IsWBAd = RevitMiddle.Hi_SpreWallBeam.IsWBAd(nWBID);
            WBInfo.m_WallBeamPerformType = RevitMiddle.Hi_SpreWallBeam.WallBeamPerformType(nWBID);
            WBInfo.m_IsWBSolid = RevitMiddle.Hi_SpreWallBeam.IsWBSolid(nWBID);
            return WBInfo;
        }

        //公有函数
        public int WallBeamFlr() { return m_WallBeamFlr; }
        public int WallBeamTow() { return m_WallBeamTow; }
        public int WallBeamONO() { return m_WallBeamONO; }
        public bool WallBeamIsConcrete() { return m_WallBeamIsConcrete; }
        /// <summary>
        /// Null unless the material code was E_MAT_T_C.
        /// </summary>
        public string WallBeamConcreteGrade() { return m_WallBeamConcreteGrade; }
        public bool WallBeamIsSteel() { return m_WallBeamIsSteel; }
        /// <summary>
        /// Null unless the material code was E_MAT_T_S.
        /// </summary>
        public string WallBeamSteelGrade() { return m_WallBeamSteelGrade; }

        //获取钢筋级别
        public string WallBeamMainStl() { return m_WallBeamMainStl; }
        public string WallBeamHoopStl() { return m_WallBeamHoopStl; }

        public int WallBeamStlCover() { return m_WallBeamStlCover; }//获取保护层厚度
        public string WallBeamKZDJ() { return m_WallBeamKZDJ; }
        public string WallBeamGZKZDJ() { return m_WallBeamGZKZDJ; }
        public double WallBeamGDZJ() { return m_WallBeamGDZJ; }  //墙梁钢筋中距
        public int WallBeamStlType() { return m_WallBeamStlType; }//墙梁构造配筋和计算配筋较大者标记（0构造配筋较大，1计算配筋较大）
        public int WallBeamStlThick() { return m_WallBeamStlThick; }//墙梁水平分布筋间距
        public double WallBeamHHZJXS() { return m_WallBeamHHZJXS; }
        public double WallBeamHHGEXS() { return m_WallBeamHHGEXS; }
        public int IsWBEnvelope() { return m_IsWBEnvelope; }//构件的配筋包络标记（0非包络，1包络）
        public double WallBeamEta() { return m_WallBeamEta; }//性能附加系数
        public int IsWBAd() { return m_IsWBAd; }//是否进行后加配筋
        public int WallBeamPerformType() { return m_WallBeamPerformType; }//墙梁抗震性能化类别（0非PBD，1PBD_A，2PBD_B）
        public int IsWBSolid() { return m_IsWBSolid; }//所有墙梁是否采用实配计算，0否，1是

        private int m_WallBeamFlr;
        private int m_WallBeamTow;
        private int m_WallBeamONO;
        private bool m_WallBeamIsConcrete;
        private string m_WallBeamConcreteGrade;
        private bool m_WallBeamIsSteel;          //是否钢材
        private string m_WallBeamSteelGrade;     //墙梁钢材型号
        private string m_WallBeamMainStl;//墙梁纵筋
        private string m_WallBeamHoopStl;//墙梁箍筋
        private int m_WallBeamStlCover;//墙梁保护层厚度
        /// <summary>
        /// Text produced by KJKZDJ during the load, as is m_WallBeamGZKZDJ.
        /// </summary>
        private string m_WallBeamKZDJ;
        private string m_WallBeamGZKZDJ;
        private double m_WallBeamGDZJ;//墙梁钢筋中距
        private int m_WallBeamStlType;//墙梁构造配筋和计算配筋较大者标记（0构造配筋较大，1计算配筋较大）
        private int m_WallBeamStlThick;//墙梁水平钢筋间距
        private double m_WallBeamHHZJXS;
        private double m_WallBeamHHGEXS;
        private int m_IsWBEnvelope;//构件的配筋包络标记（0非包络，1包络）
        private double m_WallBeamEta;//性能附加系数
        private int m_IsWBAd = 0;//是否进行后加配筋，1是，0否
        private int m_WallBeamPerformType = 0;//墙梁抗震性能化类别(0非PBD,1PBD_A,2PBD_B)
        private int m_IsWBSolid = 0;//所有墙梁是否采用实配计算（0否，1是）
    };
}
