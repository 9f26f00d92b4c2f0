/*
 * Parameter keys numbered from 1, so sqlversion is 1 and diliangGj_space is 27, and no member has
 * the value 0.
 */
namespace RevitData {
	public enum EnumCalPara
	{
		sqlversion = 1,
		duji_rc,
		duji_rs,
		duji_gj,
		duji_cover,
		dais_rc,
		dais_rs,
		dais_gj,
		dais_cover,
		diliang_rc,
		diliang_rs,
		diliang_gj,
		diliang_cover,
		laliang_rc,
		laliang_rs,
		laliang_gj,
		laliang_cover,
		raft_rc,
		raft_rs,
		raft_gj,
		raft_cover,
		raft_upcover,
		tiaoji_rc,
		tiaoji_rs,
		tiaoji_gj,
		tiaoji_cover,
		diliangGj_space
	}
}
