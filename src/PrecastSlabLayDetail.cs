/*
 * Plain records for precast slab layout, slab rebar point lists and two room records, each keyed
 * by an ID and a floor number.
 */
using System.Collections.Generic;

namespace RevitData {
	public struct PrecastSlabLay {
		public int ID;
		public int FlrNo;

		public int nDefID;
		//定位方式
		public int bDelegate;
		public int nRoomIdx;
		public string strRoomName;
		//平行板板边定位信息
		public string LineStart;
		public string LineEnd;
		public string LineJF;
		public double dBeamBn;
		public double dBeamBp;
		public int bFirst;
		public int nStartBeamDis;
		public int bEnd;
		public int nEndBeamDis;
		/// <summary>
		/// List fields are null in a new struct, and copies of the struct share the same list
		/// object.
		/// </summary>
		public List<float> arrHoles;
		public int TopQiejiao;
		public int BtmQiejiao;
		public List<float> arrHXianHes;
		public string BanPoly;
	};

	public struct PcSlabRebar {
		public int ID;
		public int FlrNo;
		public int SlabID;
		public int Kind;
		public List<float> pts;
		public double Spec;
	};

	public struct PcSlabRoom {
		public int ID;
		public int FlrNo;
		public int nCntRoomID;
		public int bDelegate;
		public string CornerX;
		public string CornerY;
		public double dAng;
		public string OwnerPs;
	};

	public struct PcSlabCntRoom {
		public int ID;
		public int FlrNo;
		public int nLen;
		public int nWidth;
		public int bIsDoublt;
	};
}
