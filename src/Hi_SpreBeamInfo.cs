/*
 * Reads the design attributes of one beam, identified by ID, from static Hi_SpreBeam queries into
 * a plain object whose getters then return the stored values without further calls. The factory
 * issues one query per attribute, and several of these calls fill fields directly through ref
 * parameters. Coded values, such as the material grades, the two KZDJ codes and the main and hoop
 * steel codes, are turned into display strings through Hi_TString. Material handling sets at most
 * one of the concrete and steel flags, sets the rain-con flag only together with concrete, and
 * leaves grade strings null when their material does not apply.
 */
using RevitMiddle;
using RevitTool;

namespace RevitData {
	public class Hi_SpreBeamInfo {
		/// <summary>
		/// No check is made that nBeamID names an existing beam; each value is whatever the
		/// Hi_SpreBeam query returns for it.
		/// </summary>
		public static Hi_SpreBeamInfo LoadSpreBeamInfo(int nBeamID) {
            Hi_SpreBeamInfo pRet = new Hi_SpreBeamInfo();
            pRet.m_BeamFlr = Hi_SpreBeam.BeamFlr(nBeamID);
            pRet.m_BeamTow = Hi_SpreBeam.BeamTow(nBeamID);
            pRet.m_BeamOFlr = Hi_SpreBeam.BeamOFlr(nBeamID);
            pRet.m_BeamONO = Hi_SpreBeam.BeamONO(nBeamID);
            // Filled by BeamMat through ref; the zero starting values remain if the call leaves
            // them unchanged.
            int nMatType = 0; float fGrade = 0; float fRibGrade = 0;
            Hi_SpreBeam.BeamMat(nBeamID, ref nMatType, ref fGrade, ref fRibGrade);
            pRet.m_BeamIsConcrete = false;
            pRet.m_BeamIsRainCon = false;
            pRet.m_BeamIsSteel = false;
            // Material codes C and JLC both count as concrete. The grade is "C" followed by the
            // float's ToString, so fGrade 30 gives "C30" and 32.5 gives "C32.5", with the decimal
            // separator following the current culture.
            if (nMatType == (int)Hi_KEY.Eng_Mat.E_MAT_T_C || nMatType == (int)Hi_KEY.Eng_Mat.E_MAT_T_JLC) {
                pRet.m_BeamIsConcrete = true;
                pRet.m_BeamConcreteGrade = "C" + fGrade.ToString();
                // Only JLC also sets the rain-con flag and a rib grade name, built from fRibGrade
                // truncated to int, so 400.0 passes 400.
                if (nMatType == (int)Hi_KEY.Eng_Mat.E_MAT_T_JLC) {
                    pRet.m_BeamIsRainCon = true;
                    pRet.m_BeamSteelRibGrade = Hi_TString.SteelGradeName((int)fRibGrade);
                }
            } else if (nMatType == (int)Hi_KEY.Eng_Mat.E_MAT_T_S) {
                pRet.m_BeamIsSteel = true;
                pRet.m_BeamSteelGrade = Hi_TString.SteelGradeName((int)fRibGrade);
            }
            pRet.m_BeamIsTiaofu = Hi_SpreBeam.BeamIsTiaofu(nBeamID);
            pRet.m_BeamIsLianLiang = Hi_SpreBeam.BeamIsLianLiang(nBeamID);
            pRet.m_BeamIsZhuanHuan = Hi_SpreBeam.BeamIsZhuanHuan(nBeamID);
            pRet.m_BeamIsMenGang = Hi_SpreBeam.BeamIsMenGang(nBeamID);
            pRet.m_BeamIsHaoNeng = Hi_SpreBeam.BeamIsHaoNeng(nBeamID);
            pRet.m_BeamIsZuHe = Hi_SpreBeam.BeamIsZuHe(nBeamID);
            // The five values are written straight into the private fields through ref, so
            // BeamZHLData later hands back exactly these.
            Hi_SpreBeam.BeamZHLData(nBeamID, ref pRet.m_ZHLbe, ref pRet.m_ZHLhc1, ref pRet.m_ZHLhc2, ref pRet.m_ZHLtb, ref pRet.m_ZHLbb);
            pRet.m_BeamTiaoFuCoef = Hi_SpreBeam.BeamTiaoFuCoef(nBeamID);
            pRet.m_BeamNiuZhuanCoef = Hi_SpreBeam.BeamNiuZhuanCoef(nBeamID);
            pRet.m_BeamGangDuCoef = Hi_SpreBeam.BeamGangDuCoef(nBeamID);
            // Only the strings produced by Hi_TString.KJKZDJ are stored; the raw integer codes are
            // discarded.
            int nKZDJ = Hi_SpreBeam.BeamKZDJ(nBeamID); pRet.m_BeamKZDJ = Hi_TString.KJKZDJ(nKZDJ);
            int nGZKZDJ = Hi_SpreBeam.BeamGZKZDJ(nBeamID); pRet.m_BeamGZKZDJ = Hi_TString.KJKZDJ(nGZKZDJ);
            Hi_SpreBeam.BeamRest(nBeamID, ref pRet.m_BeamRestPt1, ref pRet.m_BeamRestPt2);
            pRet.m_BeamWallStlType = Hi_SpreBeam.BeamWallStlType(nBeamID);
            pRet.m_BeamStlCover = Hi_SpreBeam.BeamStlCover(nBeamID);
            // The main and hoop steel are handled the same way: only the BEGUJIN string is kept,
            // not the integer code.
            int nMainStlTmp = Hi_SpreBeam.BeamMainStl(nBeamID); pRet.m_BeamMainStl = Hi_TString.BEGUJIN(nMainStlTmp);
            int nHoopStlTmp = Hi_SpreBeam.BeamHoopStl(nBeamID); pRet.m_BeamHoopStl = Hi_TString.BEGUJIN(nHoopStlTmp);
            pRet.m_IsBeamSolid = Hi_SpreBeam.IsBeamSolid(nBeamID);
            pRet.m_BeamMianwai = Hi_SpreBeam.BeamMianwai(nBeamID);
            Hi_SpreBeam.BeamRigid(nBeamID, ref pRet.m_rig1, ref pRet.m_rig2);
            Hi_SpreBeam.BeamDKF(nBeamID, ref pRet.m_fd, ref pRet.m_fl);
            pRet.m_BeamHHZJXS = Hi_SpreBeam.BeamHHZJXS(nBeamID);
            pRet.m_BeamHHGEXS = Hi_SpreBeam.BeamHHGEXS(nBeamID);
            pRet.m_IsBeamEnvelope = Hi_SpreBeam.IsBeamEnvelope(nBeamID);
            pRet.m_BeamEta = Hi_SpreBeam.BeamEta(nBeamID);
            pRet.m_IsBeamAd = Hi_SpreBeam.IsBeamAd(nBeamID);
            pRet.m_BeamPerformType = Hi_SpreBeam.BeamPerformType(nBeamID);
            return pRet;
		}
		/// <summary>
		/// The getters below only return stored fields; the ref-style ones copy stored values into
		/// the caller's variables.
		/// </summary>
		public int BeamFlr() { return m_BeamFlr; }
		public int BeamTow() { return m_BeamTow; }
		public int BeamOFlr() { return m_BeamOFlr; }
		public int BeamONO() { return m_BeamONO; }
		public bool BeamIsConcrete() { return m_BeamIsConcrete; }
		public string BeamConcreteGrade() { return m_BeamConcreteGrade; }
		public bool BeamIsRainCon() { return m_BeamIsRainCon; }
		public string BeamSteelRibGrade() { return m_BeamSteelRibGrade; }
		public bool BeamIsSteel() { return m_BeamIsSteel; }
		public string BeamSteelGrade() { return m_BeamSteelGrade; }
		/// <summary>
		/// These return int rather than bool, passing the query's value through unchanged.
		/// </summary>
		public int BeamIsTiaofu() { return m_BeamIsTiaofu; }
		public int BeamIsLianLiang() { return m_BeamIsLianLiang; }
		public int BeamIsZhuanHuan() { return m_BeamIsZhuanHuan; }
		public int BeamIsMenGang() { return m_BeamIsMenGang; }
		public int BeamIsHaoNeng() { return m_BeamIsHaoNeng; }
		public int BeamIsZuHe() { return m_BeamIsZuHe; }
		public void BeamZHLData (ref int be,ref int hc1,ref int hc2,ref int tb,ref int bb) {
			be = m_ZHLbe; hc1 = m_ZHLhc1; hc2 = m_ZHLhc2;
			tb = m_ZHLtb; bb = m_ZHLbb;
		}
		public double BeamTiaoFuCoef () { return m_BeamTiaoFuCoef; }
		public double BeamNiuZhuanCoef () { return m_BeamNiuZhuanCoef; }
		public double BeamGangDuCoef () { return m_BeamGangDuCoef; }
		public string BeamKZDJ () { return m_BeamKZDJ; }
		public string BeamGZKZDJ () { return m_BeamGZKZDJ; }
		public void BeamRest(ref int nPt1,ref int nPt2) { nPt1 = m_BeamRestPt1; nPt2 = m_BeamRestPt2; }
		public int BeamWallStlType () { return m_BeamWallStlType; }
		public int BeamStlCover () { return m_BeamStlCover; }
		public string BeamMainStl () { return m_BeamMainStl; }
		public string BeamHoopStl () { return m_BeamHoopStl; }
		public int IsBeamSolid () { return m_IsBeamSolid; }
		public double BeamMianwai () { return m_BeamMianwai; }
		public void BeamRigid (ref float rig1,ref float rig2) { rig1 = m_rig1; rig2 = m_rig2; }
		public void BeamDKF (ref float fd,ref float fl) { fd = m_fd; fl = m_fl; }
		public double BeamHHZJXS () { return m_BeamHHZJXS; }
		public double BeamHHGEXS () { return m_BeamHHGEXS; }
		public int IsBeamEnvelope () { return m_IsBeamEnvelope; }
		public double BeamEta () { return m_BeamEta; }
		public int IsBeamAd () { return m_IsBeamAd; }
		public int BeamPerformType () { return m_BeamPerformType; }

		/// <summary>
		/// Each field is assigned only inside LoadSpreBeamInfo; no member changes it afterwards.
		/// </summary>
		private int m_BeamFlr;
		private int m_BeamTow;
		private int m_BeamOFlr;
		private int m_BeamONO;
		private bool m_BeamIsConcrete;
		private string m_BeamConcreteGrade;
		private bool m_BeamIsRainCon;
		private string m_BeamSteelRibGrade;
		private bool m_BeamIsSteel;
		private string m_BeamSteelGrade;
		private int m_BeamIsTiaofu;
		private int m_BeamIsLianLiang;
		private int m_BeamIsZhuanHuan;
		private int m_BeamIsMenGang;
		private int m_BeamIsHaoNeng;
		private int m_BeamIsZuHe;
		private int m_ZHLbe;
		private int m_ZHLhc1;
		private int m_ZHLhc2;
		private int m_ZHLtb;
		private int m_ZHLbb;
		private double m_BeamTiaoFuCoef;
		private double m_BeamNiuZhuanCoef;
		private double m_BeamGangDuCoef;
		private string m_BeamKZDJ;
		private string m_BeamGZKZDJ;
		private int m_BeamRestPt1;
		private int m_BeamRestPt2;
		private int m_BeamWallStlType;
		private int m_BeamStlCover;
		private string m_BeamMainStl;
		private string m_BeamHoopStl;
		private int m_IsBeamSolid;
		private double m_BeamMianwai;
		private float m_rig1;
		private float m_rig2;
		private float m_fd;
		private float m_fl;
		private double m_BeamHHZJXS;
		private double m_BeamHHGEXS;
		private int m_IsBeamEnvelope;
		private double m_BeamEta;
		private int m_IsBeamAd;
		private int m_BeamPerformType;
	}
}
