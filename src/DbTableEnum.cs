/*
 * Zero-based indexes for foundation label, foundation rebar and model data tables; every member
 * after the first is one more than the one before it.
 */
namespace RevitData {
	/// <summary>
	/// 基础标注数据表
	/// </summary>
	public enum ENUM_DBJCLABEL {
		TABLE_BANQU = 0,
		TABLE_ROOMBQ,
		TABLE_CT,
		TABLE_DJ,
		TABLE_JLBeam,
		TABLE_LLBeam,
		TABLE_TJBeamSlab,
		TABLE_BeamSpan,
		TABLE_ZD,
		TABLE_BeamSegCnt,
		/// <summary>
		/// Equals 10, the count of the label tables above it.
		/// </summary>
		TABLE_SUM
	}

	/// <summary>
	/// 基础钢筋数据表
	/// </summary>
	public enum ENUM_DBJCRaber {
		TABLE_BAR3D = 0,
		TABLE_SUM
	}

	/// <summary>
	/// 模型数据表
	/// </summary>
	public enum ENUM_DBMDL {
		TABLE_STDFLR = 0,
		TABLE_STDFLRPARA,
		TABLE_FLOOR,
		TABLE_AXIS,
		TABLE_GRID,
		TABLE_JOINT,
		TABLE_WALLSECT,
		TABLE_WALLSEG,
		TABLE_WALLHOLEDEF,
		TABLE_WALLHOLE,
		TABLE_BEAMSECT,
		TABLE_BEAMSEG,
		TABLE_SUBBEAM,
		TABLE_SLAB,
		TABLE_SLABHOLEDEF,
		TABLE_SLABHOLE,
		TABLE_CANTISLABDEF,
		TABLE_CANTISLAB,
		TABLE_COLSECT,
		TABLE_COLSEG,
		TABLE_BRACESECT,
		TABLE_BRACESEG,
		TABLE_STAIRDEF,
		TABLE_STAIRSEG,
		TABLE_LOADSECT,
		TABLE_LOADSEG,
		TABLE_PROJECTPARA,
		TABLE_PROPERTY,
		/// <summary>
		/// Equals 28, the count of model tables above.
		/// </summary>
		TABLE_SUM
	}
}
