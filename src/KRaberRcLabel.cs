/*
 * Index codes for rebar-bearing element types, beam and column label fields, and the kinds of
 * rebar result for beams, columns, edge members, wall beams and wall bodies. Each *SUM or *COUNT
 * member is one past the highest value before it, so it can size a table indexed by the other
 * values.
 */
namespace RevitData {
	/// <summary>
	/// 配筋构件类型
	/// </summary>
	public enum ENUM_RCTYPE {
		RCTBEAM = 0,
		RCTCOLUMN,
		RCTWALLBEAM,
		RCTWALLBODY,
		RCTEDGEMEMBER,
		RCTSLAB,
		RCTPCSLAB
	}

	/// <summary>
	/// 梁标注字段枚举
	/// </summary>
	public enum ENUM_RCBEAMLABEL {
		KBLBMB_B = 0,
		KBLBMB_LT,
		KBLBMB_RT,
		KBLBMB_MT,
		KBLBHOOP,
		KBLBYAO,
		KBLBYAOLA,
		KBLBSECT,
		KBLBHDIFF,
		KBLBNAME,
		KBLBPREC,
		KBLSUM
	}

	/// <summary>
	/// 柱纵筋标注字段枚举
	/// </summary>
	public enum ENUM_RCCOLMBLABEL {
		KCMBCORNER = 0,
		KCMBB,
		KCMBH,
		KCMBCOUNT
	}

	/// <summary>
	/// 梁配筋信息种类
	/// </summary>
	public enum ENUM_DETAILBEAMAKIND {
		KASBEMPTY = 0,
		KASBASCALC,
		KASBASCALC2,
		KASBASREAL,
		KASBRATIOREAL,
		KASBRATIORC,
		/// <summary>
		/// KASBMBFIRST and KASBMBLAST alias 1 and 5, so a loop over both ends inclusive visits
		/// KASBASCALC through KASBRATIORC. The HB pair covers 6 to 8 and the MISC pair 9 to 10.
		/// </summary>
		KASBMBFIRST = KASBASCALC,
		KASBMBLAST = KASBRATIORC,
		KASBASVCALC = 6,
		KASBASVCALC2,
		KASBASVREAL,
		KASBHBFIRST = KASBASVCALC,
		KASBHBLAST = KASBASVREAL,
		KASBRATIOSR = 9,
		KASBCRACK,
		KASBMISCFIRST = KASBRATIOSR,
		KASBMISCLAST = KASBCRACK,
		/// <summary>
		/// Explicit 11, one past KASBCRACK at 10.
		/// </summary>
		KASBCOUNT = 11
	}

	/// <summary>
	/// 柱配筋信息种类
	/// </summary>
	public enum ENUM_DETAILCOLKIND {
		KASCEMPTY = 0,
		KASCCALCAS,
		KASCCALCRATIO,
		KASCCALCHB,
		KASCCALCRSV,
		KASCREALAS,
		KASCREALRATIO,
		KASCREALHB,
		KASCREALRSV,
		KASCSUM
	}

	/// <summary>
	/// 边缘构件配筋信息种类
	/// </summary>
	public enum ENUM_DETAILEMKIND {
		/// <summary>
		/// KCIEMNONE holds 0, so KCIEMCOUNT (10) also counts that empty slot.
		/// </summary>
		KCIEMNONE = 0,
		KCIEMAREACALC,
		KCIEMAREASTRUC,
		KCIEMAREACALCM,
		KCIEMAREAACTUAL,
		KCIEMRATIOAC,
		KCIEMHOOPCALC,
		KCIEMHOOPACTUAL,
		KCIEMHOOPAC,
		KCIEMUC,
		KCIEMCOUNT
	}

	/// <summary>
	/// 墙梁配筋信息种类
	/// </summary>
	public enum ENUM_DETAILWBKIND {
		KCIWBNONE = 0,
		KCIWBASCALCTOP,
		KCIWBASCALCTOPM,
		KCIWBASACTUALTOP,
		KCIWBRATIOACTOP,
		KCIWBASCALCBTM,
		KCIWBASCALCBTMM,
		KCIWBASACTUALBTM,
		KCIWBRATIOACBTM,
		KCIWBHOOPCALC,
		KCIWBHOOPACTUAL,
		KCIWBASCALCXJ,
		KCIWBASCALCXJM,
		KCIWBASACUTALXJ,
		KCIWBRATIOLH,
		KCIWBCOUNT
	}

	/// <summary>
	/// 墙身配筋信息种类
	/// </summary>
	public enum ENUM_DETAILWDKIND {
		KCIBDNONE = 0,
		KCIBDSTRUCTHORI,
		KCIBDCALCHORI,
		KCIBDACTUALHORI,
		KCIBDCALCLAMDAV,
		KCIBDACTUALLAMDAV,
		KCIBDSTRUCVERT,
		KCIBDCALCVERT,
		KCIBDACTUALVERT,
		KCIBDCALCHORIZ,
		KCIBDACTUALHORIZ,
		KCIBDCALCVERTZ,
		KCIBDACTUALVERTZ,
		KCIBDCALCSTARTZ,
		KCIBDACTUALSTARTZ,
		KCIBDCALCENDZ,
		KCIBDACTUALENDZ,
		KCIBDCALCTOPZ,
		KCIBDACTUALTOPZ,
		KCIBDCALCBOTTOMZ,
		KCIBDACTUALBOTTOMZ,
		KCIBDCOUNT
	}
}
