/*
 * Holds the rows read from five precast slab tables, one public list per table, which
 * Hi_DbCstPcSlabReadInfo fills and hands out by reference.
 */
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_DbCstPcSlabData
    {
        public List<PrecastSlabDef> m_PcSlabDef = new List<PrecastSlabDef>();
        public List<PrecastSlabLay> m_PcSlabLay = new List<PrecastSlabLay>();
        public List<PcSlabCntRoom> m_PcSlabCntRoom = new List<PcSlabCntRoom>();
        public List<PcSlabRoom> m_PcSlabRoom = new List<PcSlabRoom>();
        public List<PcSlabRebar> m_PcSlabRebar = new List<PcSlabRebar>();
    }
}
