/*
 * Holds three code sets: text alignment flags, wall-beam label field indexes, and extra-data kind
 * codes grouped by element family. The kind codes sit in numbered blocks, with beams from 4096,
 * columns from 8192, walls from 12288 and precast parts from 16640. Explicit values open each
 * block or sub-range, and each implicit member is one more than the member written just before it.
 */
namespace RevitData
 {
	public enum EnumTextAlign : int
	{
		/// <summary>
		/// The low hex digit picks left, middle or right (0 to 2), and the high digit picks the row
		/// (base 0, bottom 1, middle 2, top 3), so ktaRightTop is 0x32; the base row also uses 3 to
		/// 5.
		/// </summary>
		ktaLeftBase = 0x00,
		ktaMidBase = 0x01,
		ktaRightBase = 0x02,
		ktaAlign = 0x03,
		ktaCenter = 0x04,
		ktaFit = 0x05,
		ktaLeftBottom = 0x10,
		ktaMidBottom = 0x11,
		ktaRightBottom = 0x12,
		ktaLeftMid = 0x20,
		ktaMidMid = 0x21,
		ktaRightMid = 0x22,
		ktaLeftTop = 0x30,
		ktaMidTop = 0x31,
		ktaRightTop = 0x32,
		/// <summary>
		/// 0xFF spans both digits, so masking with it keeps the full alignment code.
		/// </summary>
		ktaAlignMask = 0xFF,
	};

	public enum EnumRcWallBeamLabel
	{
		KWBLBMB_B = 0,
		KWBLBMB_T,
		KWBLBHOOP,
		KWBLBYAO,
		KWBLBCROSS,
		KWBLBCROSSLA,
		KWBLBSECT,
		KWBLBHDIFF,
		KWBLBNAME,
		/// <summary>
		/// Equals 9, the number of label fields above it.
		/// </summary>
		KWBLBCOUNT
	};

	public enum EnumRcXDataKind
	{
		kxkUnUse = -5000 * 2,
		kxkUnknown = 0,

		kxkBeamBase = 4096,
		kxkbMassLabel = 4096+1,
		kxkbIPLabel,
		kxkbMassLine,
		kxkbSBLabel,
		kxkbSectDim,
		kxkbCalcInfo,

		/// <summary>
		/// 4103, one past kxkbCalcInfo at 4102.
		/// </summary>
		kxkbBeamMax =  4096+7,

		kxkbCSRLabel = 4096 + 256,

		kxkColBase = 4096 * 2,
		kxkColData,

		kxkcSectDim,
		kxkcMassLine,
		kxkcMassLabel,
		kxkcMassName,
		kxkcMassSect,
		kxkcMassMB,
		kxkcMassHB,

		kxkcMainBar,
		kxkcHoopBar,

		kxkcIPLabel,
		kxkcIPLabelB,
		kxkcIPLabelH,

		////////////////////////////calc as begin
		kxkcAsCalcAs,
		kxkcAsCalcAsR,
		kxkcAsCalcAsv,
		kxkcAsCalcRsv,
		////////////////////////////calc as end

		kxkcAsRealAs,
		kxkcAsRealAsR,
		kxkcAsRealAsv,
		kxkcAsRealRsv,

		kxkcDimB,
		kxkcDimH,

		kxkcPlanColMax = 4096 * 2 + 57,
		kxkcDim4TableS = 4096 * 2 + 64,
		/// <summary>
		/// Start and end bound a span of 21 codes, 8256 to 8276, with both ends included.
		/// </summary>
		kxkcDim4TableE = kxkcDim4TableS+20,

		kxkcContour4Table = 8288,
		kxkcMB4Table = kxkcContour4Table+1,
		kxkcHB4Table = kxkcMB4Table+1,
		kxkcLabelB4Table = kxkcHB4Table+1,
		kxkcLabelH4Table = kxkcLabelB4Table+1,

		kxkColMax = kxkcLabelH4Table+1,

		kxkWallBase = 4096 * 3,
		kxkWallColBase,
		kxkWallColData,
		kxkWcLsMassLine,
		kxkWcLsMassLabel,
		kxkWcLsMainBar,
		kxkWcLsHoopBar,
		kxkWcLsHBarMast,
		kxkWcLsHBarMastT,
		kxkWcLsBound,
		kxkWcLsDimLablS,
		/// <summary>
		/// Each S/E pair reserves a range, here 12298 to 12318, and the next implicit member,
		/// kxkWcLsDimLablTS, is then 12319.
		/// </summary>
		kxkWcLsDimLablE = kxkWcLsDimLablS + 20,
		kxkWcLsDimLablTS,
		kxkWcLsDimLablTE = kxkWcLsDimLablTS + 20,

		kxkWcLcLineS,
		kxkWcLcLineE = kxkWcLcLineS + 9,
		kxkWcLcLabelS,
		kxkWcLcLabelE = kxkWcLcLabelS + 9,
		kxkWcLcMainBarS,
		kxkWcLcMainBarE = kxkWcLcMainBarS + 9,
		kxkWcLcHoopBarS,
		kxkWcLcHoopBarE = kxkWcLcHoopBarS + 9,
		kxkWcLcDimLablS,
		kxkWcLcDimLablE = kxkWcLcDimLablS + 9,

		kxkWcLcEdgeS,
		kxkWcLcEdgeE = kxkWcLcEdgeS + 9,
		kxkWallColRcReal,

		kxkWcLsDimCntWall = kxkWallBase + 400,
		kxkWcLsDimCntWallE = kxkWcLsDimCntWall + 20,

		kxkWallColMax = kxkWcLsDimCntWallE + 1,
		kxkWallBodyBase = 4096 * 3 + 512,
		kxkWBodyMassLine,
		kxkWBodyMassLabel,
		/// <summary>
		/// Skips to 12816, leaving 13 unnamed codes after kxkWBodyMassLabel at 12802.
		/// </summary>
		kxkWBodyRcCalc = kxkWBodyMassLabel + 14,
		kxkWBodyRcReal,

		kxkWallBodyMax = kxkWBodyRcReal + 1,
		kxkBdTblBase = kxkWallBodyBase + 128,
		kxkBdTblName,
		kxkBdTblLevel,
		kxkBdTblWidth,
		kxkBdTblHoriBar,
		kxkBdTblVertBar,
		kxkBdTblTieBar,

		kxkBdTblHoriCalc,
		kxkBdTblHoriReal,
		kxkBdTblVertCalc,
		kxkBdTblVertReal,

		kxkBdTblMax,
		kxkWallBeamBase = 4096 * 3 + 768,
		kxkWBeamMassLine,
		kxkWBeamMassLabel,
		/// <summary>
		/// 13072, the same offset of 14 past the mass label as in the wall-body block.
		/// </summary>
		kxkWBeamRcCalc = kxkWBeamMassLabel + 14,
		kxkWBeamRcReal,

		kxkWallBeamMax = kxkWBeamRcReal + 1,

		kxkWbTblBase = kxkWallBeamBase + 128,
		kxkWbTblName,
		kxkWbTblLevel,
		kxkWbTblSect,
		kxkWbTblLength,

		kxkWbTblUpBar,
		kxkWbTblDownBar,
		kxkWbTblYaoBar,
		kxkWbTblHoopBar,
		kxkWbTblCrossBar,
		kxkWbTblCrossLaBar,

		kxkWbTblUpCalc,
		kxkWbTblUpReal,
		kxkWbTblUpRatio,
		kxkWbTblDownCalc,
		kxkWbTblDownReal,
		kxkWbTblDownRatio,
		kxkWbTblHoopCalc,
		kxkWbTblHoopReal,
		kxkWbTblCrossCalc,
		kxkWbTblCrossReal,
		kxkWbTblLHRatio,

		kxkWbTblMax,

		kxkWallBKZColBase = 4096 * 3 + 1024,
		kxkWallBKZColData,
		kxkWbcLsMassLine,
		kxkWbcLsMassLabel,
		kxkWbcLsMainBar,
		kxkWbcLsHoopBar,
		kxkWbcLsHBarMast,
		kxkWbcLsHBarMastT,
		kxkWbcLsBound,
		kxkWbcLsDimLablS,
		kxkWbcLsDimLablE = kxkWbcLsDimLablS + 20,
		kxkWbcLsDimLablTS,
		kxkWbcLsDimLablTE = kxkWbcLsDimLablTS + 20,
		kxkWallBKZColMax = kxkWbcLsDimLablTE + 1,

		kxkWcTblBase = 4096 * 3 + 1152,
		kxkWcTblName,
		kxkWcTblLevel,
		kxkWcTblMainBar,
		kxkWcTblHoopBar,
		kxkWcTblMBRatio,
		kxkWcTblHBRatio,

		kxkWcTblGZAs,
		kxkWcTblCalcAsMerged,
		kxkWcTblRealAs,
		kxkWcTblHBCalcRatio,
		kxkWcTblHBRealRatio,
		kxkWcTblState,
		kxkWcTblZYB,

		kxkWcTblMax,

		kxkWcTblSectBase = kxkWcTblBase + 32,

		kxkWcTsMainBar,
		kxkWcTsHoopBar,
		kxkWcTsHoopLoft,
		kxkWcTsBound,
		kxkWcTsDimStart,
		kxkWcTsDimEnd = kxkWcTsDimStart + 20,

		kxkWcTblSectMax = kxkWcTsDimEnd + 1,
		kxkWallMax,

		kxkPcBase = 4096 * 4 + 256,
		/// <summary>
		/// Shares 16640 with kxkPcBase. Because C# allows equal enum values, a switch cannot list
		/// both as separate cases, and ToString may return either name.
		/// </summary>
		kxkPcBeamBase = kxkPcBase,
		kxkPcBeamBound,
		kxkPcBeamMassLine,
		kxkPcBeamMassLabel,
		kxkPcBeamSect,
		kxkPcBeamElev,
		kxkPcBeamReinTable,
		kxkPcBeamShearInfo,

		kxkPcColBase = kxkPcBase + 256,
		/// <summary>
		/// Declared after kxkPcColBase but valued 16895, the last code of the precast beam block.
		/// </summary>
		kxkPcBeamMax = kxkPcColBase - 1,
		kxkPcColBound = kxkPcColBase + 20,
		kxkPcColDimB,
		kxkPcColDimH,
		/// <summary>
		/// The column block uses 16916 for the bound, 16936 here and 16976 for the mass label, with
		/// unnamed gaps between them.
		/// </summary>
		kxkPcColMassLine = kxkPcColDimH + 18,
		kxkPcColInplaceB,
		kxkPcColInplaceH,
		kxkPcColMassLabel = kxkPcColInplaceH + 38,
		kxkPcColShearInfo = kxkPcColMassLabel + 10,

		kxkPcWallBase = kxkPcColBase + 256,
		kxkPcColMax = kxkPcWallBase - 1,
		kxkPcWallBound,
		kxkPcWallMassLine,
		kxkPcWallMassLabel,
		kxkPcWallBW,

		/// <summary>
		/// 17408 closes the precast range. kxkPcWallMax sits one below it, just as kxkPcBeamMax and
		/// kxkPcColMax each sit one below the next base.
		/// </summary>
		kxkPcMax = kxkPcWallBase + 256,
		kxkPcWallMax = kxkPcMax - 1,
	};
}
