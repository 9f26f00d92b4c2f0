namespace RevitData {
	/// <summary>
	/// 梁3D钢筋字段枚举
	/// </summary>
	public enum ENUM_RCBEAM3DREBAR {
		/// <summary>
		/// Values index per-field arrays. KBSUM (12) is the array length.
		/// </summary>
		KBMBTONG = 0,
		KBMBLT,
		KBMBRT,
		KBMBJIALI,
		KBMBB1,
		KBMBB2,
		KBMBYAO,
		KBMBLHV,
		KBMBRHV,
		KBHOOPBAR,
		KBDJ,
		KBLA,
		KBSUM
	}

	/// <summary>
	/// 柱3D钢筋字段枚举
	/// </summary>
	public enum ENUM_RCCOLUMN3DREBAR {
		/// <summary>
		/// KCSUM is 3, the length of the column 3D rebar array.
		/// </summary>
		KCMB = 0,
		KCHB = 1,
		KCARCHB,
		KCSUM
	}

	/// <summary>
	/// 板3D钢筋字段枚举
	/// </summary>
	public enum ENUM_RCSLAB3DREBAR {
		KPSTOP = 0,
		KPSBTN,
		KPSSUP,
		KPSSUM
	}

	/// <summary>
	/// 板-PC钢筋字段枚举
	/// </summary>
	public enum ENUM_RCPCSLAB3DREBAR {
		/// <summary>
		/// This enum has no count member, so lengths must be taken from KPSTRUSSBEND + 1.
		/// </summary>
		KPSHOR = 0,
		KPSVER,
		KPSTRUSSTOP,
		KPSTRUSSBTN,
		KPSTRUSSBEND,
	}

	/// <summary>
	/// 墙梁3D钢筋字段枚举
	/// </summary>
	public enum ENUM_RCWALLBEAM3DREBAR {
		KWBTOP = 0,
		KWBBTN,
		KWBHOOPBAR,
		KWBYL,
		KWBYAO,
		KWBJCLJ,
		KWBJCXJ,
		KWBJCXGJ,
		KWBSUM
	}

	/// <summary>
	/// 墙体身钢筋字段枚举
	/// </summary>
	public enum ENUM_RCWALLBODY3DREBAR {
		/// <summary>
		/// KBSUM is 7. Keep inner and outer rows in this vertical-then-horizontal order if arrays
		/// are indexed by it.
		/// </summary>
		KBISV = 0,		// 墙体内登排 - 竖向
		KBINV,			// 墙体内外排 - 竖向
		KBOSV,			// 墙体     外 - 竖向
		KBISH,			// 墙体内登排 - 水平
		KBINH,			// 墙体内外排 - 水平
		KBOSH,			// 墙体     外 - 水平
		KBLJ,			// 墙体筋     拉勾
		KBSUM
	}

	/// <summary>
	/// 柱箍筋标注字段枚举
	/// </summary>
	public enum ENUM_RCCOLHBLABEL {
		kchbX = 0,
		kchbY,
		kchbCore,
		kchbCount,
	}

	/// <summary>
	/// 墙肢边缘构件3D钢筋字段枚举
	/// </summary>
	public enum ENUM_RCEDGEMEMBER3DREBAR {
		KEMMAINBAR = 0,
		KEMHOOPBAR,
		KEMSUM
	}

}
