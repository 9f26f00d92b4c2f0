/*
 * Copies one brace's data, keyed by nBraceID, from RevitMiddle.Hi_SpreBrace into private fields in
 * a single static LoadSpreBraceInfo call, converting material, grade, bar and truss codes to text
 * along the way. After that the getters only return the stored values, so fresh data needs a fresh
 * load. The material code decides which grade strings exist: the two concrete-type codes give a
 * concrete grade, E_MAT_T_JLC also a steel-rib grade, and steel a steel grade; the rest stay null.
 */
namespace RevitData
{
    public class Hi_SpreBraceInfo
    {
        static public Hi_SpreBraceInfo LoadSpreBraceInfo(int nBraceID)
        {
            Hi_SpreBraceInfo BraceInfo = new Hi_SpreBraceInfo();
            BraceInfo.m_BraceFlr = RevitMiddle.Hi_SpreBrace.BraceFlr(nBraceID);
            BraceInfo.m_BraceTow = RevitMiddle.Hi_SpreBrace.BraceTow(nBraceID);
            BraceInfo.m_BraceOFlr = RevitMiddle.Hi_SpreBrace.BraceOFlr(nBraceID);
            BraceInfo.m_BraceONO = RevitMiddle.Hi_SpreBrace.BraceONO(nBraceID);

            int nMat = 0;
            // The middle layer writes the material code and three grade values through ref; the
            // grades come back as floats.
            float SameCGrade = 0, SameGGrade = 0, SameSteelType = 0;
            RevitMiddle.Hi_SpreBrace.BraceMat(nBraceID, ref nMat, ref SameCGrade, ref SameGGrade, ref SameSteelType);
            // Clearing all three flags first means a material code that matches no branch leaves
            // the brace as neither concrete nor steel, with every grade string null.
            BraceInfo.m_BraceIsConcrete = false;
            BraceInfo.m_BraceIsRainCon = false;
            BraceInfo.m_BraceIsSteel = false;
            if ((int)Hi_KEY.Eng_Mat.E_MAT_T_C == nMat || (int)Hi_KEY.Eng_Mat.E_MAT_T_JLC == nMat)//两种类型都按照混凝土构件来显示吧
            {
                BraceInfo.m_BraceIsConcrete = true;
                // The float is appended with default formatting, so a grade of 30 gives "C30" and
                // 32.5 gives "C32.5", with the decimal mark of the current culture.
                BraceInfo.m_BraceConcreteGrade = "C" + SameCGrade;
                if ((int)Hi_KEY.Eng_Mat.E_MAT_T_JLC == nMat)
                {
                    BraceInfo.m_BraceIsRainCon = true;
                    // The cast to int truncates the float before the name lookup, so 345.0 is
                    // looked up as 345.
                    BraceInfo.m_BraceSteelRibGrade = RevitTool.Hi_TString.SteelGradeName((int)SameGGrade);
                }
            }
            else if ((int)Hi_KEY.Eng_Mat.E_MAT_T_S == nMat)
            {
                BraceInfo.m_BraceIsSteel = true;
                // Steel takes its name from the same SameGGrade value as the rib grade above,
                // again truncated to int.
                BraceInfo.m_BraceSteelGrade = RevitTool.Hi_TString.SteelGradeName((int)SameGGrade);
            }

            // KZDJ and GZKZDJ codes pass through the same Hi_TString.KJKZDJ conversion, so both
            // stored strings share one format.
            int KZDJ = RevitMiddle.Hi_SpreBrace.BraceKZDJ(nBraceID);
            BraceInfo.m_BraceKZDJ = RevitTool.Hi_TString.KJKZDJ(KZDJ);
            int GZKZDJ = RevitMiddle.Hi_SpreBrace.BraceGZKZDJ(nBraceID);
            BraceInfo.m_BraceGZKZDJ = RevitTool.Hi_TString.KJKZDJ(GZKZDJ);

            // The four values go by ref straight into this object's fields in the order mux_cy,
            // muy_cy, clx, cly; BraceCL hands them back in that same order, and any the middle
            // layer does not write stay 0.
            RevitMiddle.Hi_SpreBrace.BraceCL(nBraceID, ref BraceInfo.m_mux_cy, ref BraceInfo.m_muy_cy, ref BraceInfo.m_clx, ref BraceInfo.m_cly);

            // Six independent queries, one Eng_SpecBrace code each; every result is stored as the
            // raw int returned, with nothing combining or cross-checking them.
            BraceInfo.m_IsPUTONGXC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_PUTONGBB);
            BraceInfo.m_IsRENZIC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_RENZIBB);
            BraceInfo.m_IsSHIZIC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_SHIZIBB);
            BraceInfo.m_IsZHUANHUANC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_ZHUANHUANCHCB);
            BraceInfo.m_IsJIAOZHUC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_JIAOZHUANGBB);
            BraceInfo.m_IsKUANGZHIC = RevitMiddle.Hi_SpreBrace.IsSpecBrace(nBraceID, (int)Hi_KEY.Eng_SpecBrace.E_BRACE_KUANGZBB);
            // Both rest values are written by ref into the fields that BraceRest(ref, ref) later
            // copies out, first then second.
            RevitMiddle.Hi_SpreBrace.BraceRest(nBraceID, ref BraceInfo.m_BraceRestPt1, ref BraceInfo.m_BraceRestPt2);

            BraceInfo.m_BraceStlCover = RevitMiddle.Hi_SpreBrace.BraceStlCover(nBraceID);

            // Main and hoop bar codes are both converted to text through BEGUJIN.
            int nMainStl = RevitMiddle.Hi_SpreBrace.BraceMainStl(nBraceID);
            BraceInfo.m_BraceMainStl = RevitTool.Hi_TString.BEGUJIN(nMainStl);
            int nHoopStl = RevitMiddle.Hi_SpreBrace.BraceHoopStl(nBraceID);
            BraceInfo.m_BraceHoopStl = RevitTool.Hi_TString.BEGUJIN(nHoopStl);

            BraceInfo.m_BraceHHZJXS = RevitMiddle.Hi_SpreBrace.BraceHHZJXS(nBraceID);
            BraceInfo.m_BraceHHGEXS = RevitMiddle.Hi_SpreBrace.BraceHHGEXS(nBraceID);
            BraceInfo.m_IsBraceEnvelope = RevitMiddle.Hi_SpreBrace.IsBraceEnvelope(nBraceID);
            int IsTruss = RevitMiddle.Hi_SpreBrace.IsBraceTruss(nBraceID);
            // Codes 0, 1 and 2 give non-truss, truss web member and truss chord member text; any
            // other code falls back to non-truss, so m_IsBraceTruss is never null after a load.
            switch (IsTruss)
            {
                case 0:
                    BraceInfo.m_IsBraceTruss = "非桁架";
                    break;
                case 1:
                    BraceInfo.m_IsBraceTruss = "桁架腹杆";
                    break;
                case 2:
                    BraceInfo.m_IsBraceTruss = "桁架弦杆";
                    break;
                default:
                    BraceInfo.m_IsBraceTruss = "非桁架";
                    break;
            }
            BraceInfo.m_BraceEta = RevitMiddle.Hi_SpreBrace.BraceEta(nBraceID);
            BraceInfo.m_IsBraceAd = RevitMiddle.Hi_SpreBrace.IsBraceAd(nBraceID);
            BraceInfo.m_BracePerformType = RevitMiddle.Hi_SpreBrace.BracePerformType(nBraceID);
            BraceInfo.m_IsBraceSolid = RevitMiddle.Hi_SpreBrace.IsBraceSolid(nBraceID);
            return BraceInfo;
        }

        public int BraceFlr() { return m_BraceFlr; }
        public int BraceTow() { return m_BraceTow; }
        public int BraceOFlr() { return m_BraceOFlr; }
        public int BraceONO() { return m_BraceONO; }
        public bool BraceIsConcrete() { return m_BraceIsConcrete; }
        public string BraceConcreteGrade() { return m_BraceConcreteGrade; }
        public bool BraceIsRainCon() { return m_BraceIsRainCon; }
        public string BraceSteelRibGrade() { return m_BraceSteelRibGrade; }

        public bool BraceIsSteel() { return m_BraceIsSteel; }
        public string BraceSteelGrade() { return m_BraceSteelGrade; }

        public string BraceKZDJ() { return m_BraceKZDJ; }
        public string BraceGZKZDJ() { return m_BraceGZKZDJ; }

        /// <summary>
        /// Copies the four values loaded by BraceCL into the caller's variables; whatever the
        /// caller passed in is ignored and overwritten.
        /// </summary>
        public void BraceCL(ref float mux_cy, ref float muy_cy, ref float clx, ref float cly)
        {
            mux_cy = m_mux_cy;
            muy_cy = m_muy_cy;
            clx = m_clx;
            cly = m_cly;
        }

        public int IsPUTONGXC() { return m_IsPUTONGXC; }
        public int IsRENZIC() { return m_IsRENZIC; }
        /// <summary>
        /// Spelled IsSHIZC but returns m_IsSHIZIC.
        /// </summary>
        public int IsSHIZC() { return m_IsSHIZIC; }
        public int IsZHUANHUANC() { return m_IsZHUANHUANC; }
        public int IsJIAOZHUC() { return m_IsJIAOZHUC; }
        public int IsKUANGZHIC() { return m_IsKUANGZHIC; }
        public void BraceRest(ref int nPt1, ref int nPt2)
        {
            nPt1 = m_BraceRestPt1;
            nPt2 = m_BraceRestPt2;
        }
        public int BraceStlCover() { return m_BraceStlCover; }
        public string BraceMainStl() { return m_BraceMainStl; }
        public string BraceHoopStl() { return m_BraceHoopStl; }
        public double BraceHHZJXS() { return m_BraceHHZJXS; }
        public double BraceHHGEXS() { return m_BraceHHGEXS; }
        public int IsBraceEnvelope() { return m_IsBraceEnvelope; }
        public string IsBraceTruss() { return m_IsBraceTruss; }
        public double BraceEta() { return m_BraceEta; }
        public int IsBraceAd() { return m_IsBraceAd; }
        public int BracePerformType() { return m_BracePerformType; }
        public int IsBraceSolid() { return m_IsBraceSolid; }

        private int m_BraceFlr;
        private int m_BraceTow;
        private int m_BraceOFlr;
        private int m_BraceONO;
        private bool m_BraceIsConcrete;
        /// <summary>
        /// Set only for E_MAT_T_C and E_MAT_T_JLC; null otherwise.
        /// </summary>
        private string m_BraceConcreteGrade;
        private bool m_BraceIsRainCon;
        /// <summary>
        /// Set only for E_MAT_T_JLC.
        /// </summary>
        private string m_BraceSteelRibGrade;
        private bool m_BraceIsSteel;          //是否钢材
        /// <summary>
        /// Set only for E_MAT_T_S; null otherwise.
        /// </summary>
        private string m_BraceSteelGrade;     //支撑钢材型号
        private string m_BraceKZDJ;
        private string m_BraceGZKZDJ;
        //对角斜撑的长细比
        private float m_mux_cy = 0;
        private float m_muy_cy = 0;
        private float m_clx = 0;
        private float m_cly = 0;
        //构件构造措施
        private int m_IsPUTONGXC;//是否普通斜撑
        private int m_IsRENZIC;//是否人字斜撑
        private int m_IsSHIZIC;//是否十字斜撑
        private int m_IsZHUANHUANC;//是否转换层斜撑
        private int m_IsJIAOZHUC;//是否交叉斜撑
        private int m_IsKUANGZHIC;//是否框支斜撑
        /// <summary>
        /// Filled by ref during the load and returned as a pair by BraceRest.
        /// </summary>
        private int m_BraceRestPt1;
        private int m_BraceRestPt2;
        //钢筋
        private int m_BraceStlCover;
        private string m_BraceMainStl;//支撑纵筋
        private string m_BraceHoopStl;//支撑箍筋
        private double m_BraceHHZJXS;
        private double m_BraceHHGEXS;
        private int m_IsBraceEnvelope;//构件的配筋包络标记（0非包络，1包络）
        private string m_IsBraceTruss;//是否桁架斜杆（0否，1桁架腹杆，2桁架弦杆）
        private double m_BraceEta;//支撑的性能化附加系数
        private int m_IsBraceAd = 0;//是否进行后加配筋，1是，0否
        private int m_BracePerformType = 0;//支撑抗震性能化类别(0非PBD,1PBD_A,2PBD_B)
        private int m_IsBraceSolid = 0;//所有支撑是否采用实配计算（0否，1是）
    };
}
