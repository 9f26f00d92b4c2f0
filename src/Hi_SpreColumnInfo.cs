/*
 * Holds a snapshot of one column's data. LoadSpreColumnInfo reads each value once through the
 * Hi_SpreColumn calls for a given ID, turns some codes into text with Hi_TString, and stores the
 * results in private fields. The other methods only hand back those stored values, so later
 * changes behind Hi_SpreColumn are not seen until the column is loaded again. Hi_LoadSpre creates
 * these objects and indexes them by ID and by ColumnONO.
 */
using RevitMiddle;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// Only LoadSpreColumnInfo fills an object. One built with new keeps the defaults: strings are
    /// null, flags are false and numbers are 0.
    /// </summary>
    public class Hi_SpreColumnInfo
    {
        private int m_ColumnFlr;
        private int m_ColumnTow;
        private int m_ColumnOFlr;
        private int m_ColumnONO;
        /// <summary>
        /// The three material flags are separate bools: concrete and RainCon can both be true, and
        /// steel is set only when neither is.
        /// </summary>
        private bool m_ColumnIsConcrete;
        private string m_ColumnConcreteGrade;
        private bool m_ColumnIsRainCon;
        private string m_ColumnSteelRibGrade;
        private bool m_ColumnIsSteel;
        private string m_ColumnSteelGrade;
        private string m_ColumnKZDJ;
        private string m_ColumnGZKZDJ;
        private float m_mux_cy;
        private float m_muy_cy;
        private float m_mux_ncy;
        private float m_muy_ncy;
        private float m_clx;
        private float m_cly;

        private int m_IsJIAOZHU;
        private int m_IsZHUANHUANZHU;
        private int m_IsMENGANGZHU;
        private int m_IsSPZH;
        private int m_IsZCZZ;

        private int m_ColumnBK;
        private int m_ColumnRestPt1;
        private int m_ColumnRestPt2;
        private int m_ColumnStlCover;
        private string m_ColumnMainStl;
        private string m_ColumnHoopStl;

        private float m_rig1;
        private float m_rig2;
        private float m_shearx;
        private float m_sheary;
        private double m_ColumnZYBZJ;
        private double m_ColumnHHZJXS;
        private double m_ColumnHHGEXS;
        private int m_IsColmEnvelope;
        private double m_ColumnEta;
        private int m_IsColumnAd;
        private int m_ColumnPerformType;
        private int m_IsColumnSolid;

        public static Hi_SpreColumnInfo LoadSpreColumnInfo(int nColumnID)
        {
            Hi_SpreColumnInfo spreColumn = new Hi_SpreColumnInfo();

            spreColumn.m_ColumnFlr = Hi_SpreColumn.ColumnFlr(nColumnID);
            spreColumn.m_ColumnTow = Hi_SpreColumn.ColumnTow(nColumnID);
            spreColumn.m_ColumnOFlr = Hi_SpreColumn.ColumnOFlr(nColumnID);
            spreColumn.m_ColumnONO = Hi_SpreColumn.ColumnONO(nColumnID);
            int nMat = 0;
            float fConcreteGrade = 0, fSteelGrade = 0, fGradeM = 0;
            // fConcreteGrade and fSteelGrade are filled by the same call. The branches below read
            // fConcreteGrade only for concrete and fSteelGrade only as a steel grade.
            Hi_SpreColumn.ColumnMat(nColumnID, ref nMat, ref fConcreteGrade, ref fSteelGrade, ref fGradeM);
            // All three flags start as false, so a nMat that matches none of the branches leaves
            // no material flag set and all three grade strings null.
            spreColumn.m_ColumnIsConcrete = false;
            spreColumn.m_ColumnIsRainCon = false;
            spreColumn.m_ColumnIsSteel = false;
            if (nMat == (int)Hi_GBELEMENTYPE.GE_BEAMCOLUMN || nMat == (int)Hi_GBELEMENTYPE.GE_STEELRCBEAMCOLUMN)
            {
                // Both GE_BEAMCOLUMN and GE_STEELRCBEAMCOLUMN count as concrete, and only the
                // steel-RC code also sets RainCon and the rib grade. The grade text takes the
                // current culture's decimal separator.
                spreColumn.m_ColumnIsConcrete = true;
                // The concrete grade is "C" followed by the float text of fConcreteGrade. For
                // example, 30 gives "C30" and 32.5 gives "C32.5".
                spreColumn.m_ColumnConcreteGrade = "C" + fConcreteGrade.ToString();
                if (nMat == (int)Hi_GBELEMENTYPE.GE_STEELRCBEAMCOLUMN)
                {
                    spreColumn.m_ColumnIsRainCon = true;
                    // The float fSteelGrade is cast to int, so any fractional part is dropped before
                    // the grade name lookup.
                    spreColumn.m_ColumnSteelRibGrade = Hi_TString.SteelGradeName((int)fSteelGrade);
                }
            }
            else if (nMat == (int)Hi_GBELEMENTYPE.GE_BEAMCOLUMNSTEEL)
            {
                spreColumn.m_ColumnIsSteel = true;
                // Only a pure steel column sets m_ColumnSteelGrade; a steel-RC column keeps its
                // steel grade in m_ColumnSteelRibGrade, and this field stays null.
                spreColumn.m_ColumnSteelGrade = Hi_TString.SteelGradeName((int)fSteelGrade);
            }
            int nKZDj = Hi_SpreColumn.ColumnKZDJ(nColumnID);
            // Both KZDJ fields go through the same KJKZDJ text conversion, and only the returned
            // text is kept, not the int code.
            spreColumn.m_ColumnKZDJ = Hi_TString.KJKZDJ(nKZDj);
            int nGZKZDJ = Hi_SpreColumn.ColumnGZKZDJ(nColumnID);
            spreColumn.m_ColumnGZKZDJ = Hi_TString.KJKZDJ(nGZKZDJ);
            // ColumnCL writes straight into the six fields through ref, and the getter of the same
            // name copies them out in the same order.
            Hi_SpreColumn.ColumnCL(nColumnID, ref spreColumn.m_mux_cy, ref spreColumn.m_muy_cy,
                ref spreColumn.m_mux_ncy, ref spreColumn.m_muy_ncy, ref spreColumn.m_clx, ref spreColumn.m_cly);

            // Each IsSpecColumn result is stored as the int returned for its code argument, with
            // no conversion to bool.
            spreColumn.m_IsJIAOZHU = Hi_SpreColumn.IsSpecColumn(nColumnID, 1);
            spreColumn.m_IsZHUANHUANZHU = Hi_SpreColumn.IsSpecColumn(nColumnID, 2);
            spreColumn.m_IsMENGANGZHU = Hi_SpreColumn.IsSpecColumn(nColumnID, 3);
            spreColumn.m_IsSPZH = Hi_SpreColumn.IsSpecColumn(nColumnID, 5);
            spreColumn.m_IsZCZZ = Hi_SpreColumn.IsSpecColumn(nColumnID, 6);

            spreColumn.m_ColumnBK = Hi_SpreColumn.ColumnBK(nColumnID); 
            Hi_SpreColumn.ColumnRest(nColumnID, ref spreColumn.m_ColumnRestPt1, ref spreColumn.m_ColumnRestPt2);
            spreColumn.m_ColumnStlCover = Hi_SpreColumn.ColumnStlCover(nColumnID);
            int nMainStl = Hi_SpreColumn.ColumnMainStl(nColumnID);
            // Main and hoop steel codes both pass through BEGUJIN, and only the text is kept.
            spreColumn.m_ColumnMainStl = Hi_TString.BEGUJIN(nMainStl);
            int nHoopStl = Hi_SpreColumn.ColumnHoopStl(nColumnID);
            spreColumn.m_ColumnHoopStl = Hi_TString.BEGUJIN(nHoopStl);
            // ColumnRigid and ColumnShear fill their field pairs by ref, as ColumnRest does above.
            Hi_SpreColumn.ColumnRigid(nColumnID, ref spreColumn.m_rig1, ref spreColumn.m_rig2);
            Hi_SpreColumn.ColumnShear(nColumnID, ref spreColumn.m_shearx, ref spreColumn.m_sheary);
            // These values are stored as returned, with no conversion or range check.
            spreColumn.m_ColumnZYBZJ = Hi_SpreColumn.ColumnZYBZJ(nColumnID);
            spreColumn.m_ColumnHHZJXS = Hi_SpreColumn.ColumnHHZJXS(nColumnID);
            spreColumn.m_ColumnHHGEXS = Hi_SpreColumn.ColumnHHGEXS(nColumnID);
            spreColumn.m_IsColmEnvelope = Hi_SpreColumn.IsColmEnvelope(nColumnID);
            spreColumn.m_ColumnEta = Hi_SpreColumn.ColumnEta(nColumnID);
            spreColumn.m_IsColumnAd = Hi_SpreColumn.IsColumnAd(nColumnID);
            spreColumn.m_ColumnPerformType = Hi_SpreColumn.ColumnPerformType(nColumnID);
            spreColumn.m_IsColumnSolid = Hi_SpreColumn.IsColumnSolid(nColumnID);
            return spreColumn;
        }
        public int ColumnFlr()
        {
            return m_ColumnFlr;
        }
        public int ColumnTow()
        {
            return m_ColumnTow;
        }
        public int ColumnOFlr() 
        {
            return m_ColumnOFlr;
        }
        public int ColumnONO()
        {
            return m_ColumnONO;
        }
        public bool ColumnIsConcrete()
        {
            return m_ColumnIsConcrete;
        }
        /// <summary>
        /// Null unless ColumnIsConcrete is true.
        /// </summary>
        public string ColumnConcreteGrade()
        {
            return m_ColumnConcreteGrade;
        }
        public bool ColumnIsRainCon()
        {
            return m_ColumnIsRainCon;
        }
        /// <summary>
        /// Null unless ColumnIsRainCon is true.
        /// </summary>
        public string ColumnSteelRibGrade()
        {
            return m_ColumnSteelRibGrade;
        }
        public bool ColumnIsSteel()
        {
            return m_ColumnIsSteel;
        }
        /// <summary>
        /// Null unless ColumnIsSteel is true.
        /// </summary>
        public string ColumnSteelGrade()
        {
            return m_ColumnSteelGrade;
        }
        public string ColumnKZDJ()
        {
            return m_ColumnKZDJ;
        }
        public string ColumnGZKZDJ()
        {
            return m_ColumnGZKZDJ;
        }
        /// <summary>
        /// Overwrites the caller's six variables with the stored values. Because the parameters are
        /// ref, C# requires each variable to be assigned before the call.
        /// </summary>
        public void ColumnCL(ref float mux_cy, ref float muy_cy,
                ref float mux_ncy, ref float muy_ncy, ref float clx, ref float cly)
        {
            mux_cy = m_mux_cy; 
            muy_cy = m_muy_cy;
            mux_ncy = m_mux_ncy;
            muy_ncy = m_muy_ncy;
            clx = m_clx;
            cly = m_cly;
        }
        public int IsJIAOZHU()
        {
            return m_IsJIAOZHU;
        }
        public int IsZHUANHUANZHU() 
        {
            return m_IsZHUANHUANZHU;
        }
        public int IsMENGANGZHU()
        {
            return m_IsMENGANGZHU;
        }
        public int IsSPZH()
        {
            return m_IsSPZH;
        }
        public int IsZCZZ()
        {
            return m_IsZCZZ;
        }
        public int ColumnBK() 
        {
            return m_ColumnBK;
        }
        public void ColumnRest(ref int nPt1, ref int nPt2)
        {
            nPt1 = m_ColumnRestPt1;
            nPt2 = m_ColumnRestPt2;
        }
        public int ColumnStlCover()
        {
            return m_ColumnStlCover;
        }
        public string ColumnMainStl()
        {
            return m_ColumnMainStl;
        }
        public string ColumnHoopStl()
        {
            return m_ColumnHoopStl;
        }
        public void ColumnRigid(ref float rig1, ref float rig2)
        {
            rig1 = m_rig1;
            rig2 = m_rig2;
        }
        public void ColumnShear(ref float shearx, ref float sheary) 
        { 
            shearx = m_shearx;
            sheary = m_sheary;
        }
        public double ColumnZYBZJ()
        {
            return m_ColumnZYBZJ;
        }
        public double ColumnHHZJXS()
        {
            return m_ColumnHHZJXS;
        }
        public double ColumnHHGEXS()
        {
            return m_ColumnHHGEXS;
        }
        public int IsColmEnvelope() {
            return m_IsColmEnvelope;
        }
        public double ColumnEta()
        {
            return m_ColumnEta;
        }
        public int IsColumnAd() 
        {
            return m_IsColumnAd;
        }
        public int ColumnPerformType()
        {
            return m_ColumnPerformType;
        }
        /// <summary>
        /// Like the other Is methods, this returns the raw int read at load time.
        /// </summary>
        public int IsColumnSolid()
        {
            return m_IsColumnSolid;
        }
    }
}
