/*
 * Plain value holders for beam and wall-beam hoop rebar results, plus a beam rebar table keyed by
 * floor and ID.
 */
namespace RevitData {
	/// <summary>
	/// 梁箍筋配筋
	/// </summary>
	public struct Hi_DesBeamAs {
		public float fHoopBarJM;
		public float fHoopBar;
		public float fHoopBarJMRatio;
		public float fHoopBarRatio;
	}

	/// <summary>
	/// 梁配筋表
	/// </summary>
	public struct Hi_DesBeamAsTL {
		public int nFlr;
		public int nID;
		/// <summary>
		/// A default struct leaves this rank-2 array null.
		/// </summary>
		public float[,] fpj;
	}

	/// <summary>
	/// 墙梁箍筋配筋
	/// </summary>
	public struct Hi_DesWallBeamAs {
		public float fHoopBarJM;
		public float fHoopBar;
		public float fHoopBarJMRatio;
		public float fHoopBarRatio;
	}
}
