/*
 * Declares six enums of table identifiers. No member sets an explicit value, so each member's
 * value is its zero-based position in its own enum, and every enum ends with TABLE_SUM.
 */
namespace RevitData
{
    public enum ENUM_DBCSTBEAM
    {
        TABLE_RBPARA,
        TABLE_FLOOR,
        TABLE_REINFLOOR,
        TABLE_SEGINFO,
        TABLE_CNTBEAM,
        TABLE_RCCB,
        TABLE_RCSPAN,
        TABLE_SPANREIN,
        TABLE_SPANPARA,
        TABLE_SBREIN,
        TABLE_SPANREL,

        /// <summary>
        /// TABLE_SUM equals the number of members before it, here 11, so inserting a member earlier
        /// raises it and shifts every later value by one.
        /// </summary>
        TABLE_SUM
    }

    public enum ENUM_DBCSTCOL
    {
        TABLE_CNTCOL,
        TABLE_FLOOR,
        TABLE_RCCNTCOL,
        TABLE_COLSPAN,
        TABLE_RCSPAN,
        TABLE_SEGINFO,
        TABLE_REIFLR,

        TABLE_SUM
    }

    public enum ENUM_DBCSTPCSLAB
    {
        TABLE_TBLREVITPCSLABCNTROOM,
        TABLE_TBLREVITPCSLABROOM,
        TABLE_TBLREVITPCSLABREBAR,
        TABLE_TBLREVITPRECASTSLABDEF,
        TABLE_TBLREVITPRECASTSLABLAY,
        /// <summary>
        /// Here TABLE_SUM is 5, one past TABLE_TBLREVITPRECASTSLABLAY at 4.
        /// </summary>
        TABLE_SUM
    }


    public enum ENUM_DBCSTSLAB
    {
        TABLE_TBLPROJECTPARA,
        TABLE_TBLSUPPORTCAL,
        TABLE_TBLBOTTOMCAL,
        TABLE_TBLSTEELTABLE,
        TABLE_TBLGENERALSTEEL,
        TABLE_TBLRATONSTEEL,
        TABLE_TBLCONNECTSTEEL,
        TABLE_TBLROOMMERGE,
        TABLE_TBLJZBEAM,
        TABLE_TBLADDITIONALTABLE,
        TABLE_TBLWLLGDATATYPE,
        TABLE_TBLZSBDKZBDDATATYPE,
        TABLE_TBLZHUMAOTABLETYPE,
        TABLE_TBLSLABTOPBARTYPE,

        TABLE_SUM
    }

    public enum ENUM_DBCSTWALL
    {
        TABLE_TABLEPARA,
        TABLE_FLOOR,
        TABLE_REINFLOOR,
        TABLE_WALLSPAN,
        TABLE_COLSEG,
        TABLE_WALLLEG,
        TABLE_EDGEMEMBER,
        TABLE_WALLBODY,
        TABLE_WALLBEAM,
        TABLE_RCEDGEMEMBER,
        TABLE_TABLEBODY,

        /// <summary>
        /// The blank line does not break the numbering: TABLE_TABLEBEAM is the twelfth member with
        /// value 11, so TABLE_SUM below is 12.
        /// </summary>
        TABLE_TABLEBEAM,

        TABLE_SUM
    }

    public enum ENUM_DBJCCADLABEL
    {
        TABLE_CALPARA,
        TABLE_RAFT,
        TABLE_DJ,
        TABLE_DJAPP,
        TABLE_CT,
        TABLE_CTPJ,
        TABLE_CTAPP,
        TABLE_ZD,

        TABLE_SUM
    }
}
