/*
 * Codes for design element kind, force direction and before/after option; in each, zero is the
 * empty EN_DESNULL case.
 */
namespace RevitData {
	public enum En_DesElemType {
		EN_DESNULL,
		EN_DESBEAM,
		EN_DESCOLUMN,
		EN_DESBRACE,
		EN_DESSLAB,
		EN_DESWALLBEAM,
		EN_DESWALLCOLUMN
	};

	public enum En_DesFocDir {
		EN_DESNULL = 0,
		EN_DESBENDX = 1,
		EN_DESBENDY,
		EN_DESSHEARX,
		EN_DESSHEARY,
		EN_DESAXIAL,
		EN_DESTORQUE
	};

	public enum En_DesOption {
		EN_DESNULL = 0,
		EN_DESBEFORE = 1,
		EN_DESAFTER = 2
	};
}
