using RevitGeo;

namespace RevitData {
	/// <summary>
	/// 预制混凝土标注构件类型
	/// </summary>
	public enum ENUM_PCELEMTNTYPE {
		/// <summary>
		/// 预制混凝土剪力墙
		/// </summary>
		PC_WALL,
		/// <summary>
		/// 预制混凝土梁
		/// </summary>
		PC_BEAM,
		/// <summary>
		/// 预制混凝土板
		/// </summary>
		PC_SLAB,
		/// <summary>
		/// 预制混凝土柱
		/// </summary>
		PC_COLUMN,
	}
}
