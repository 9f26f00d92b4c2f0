using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// Holds one list per slab table, in the same style as the wall data; Hi_DbCstSlabReadInfo fills
    /// them.
    /// </summary>
    public class Hi_DbCstSlabData
    {
        public List<RcSlab_ProjectPara> m_ProjectPara = new List<RcSlab_ProjectPara>();
        public List<RcSlab_GJBTYPE> m_RsGJBTYPE = new List<RcSlab_GJBTYPE>();
        public List<RcSlab_PTGJTYPE> m_RsPTGJTYPE = new List<RcSlab_PTGJTYPE>();
        public List<RcSlab_SUPPORTCAL> m_RsSUPPORTCAL = new List<RcSlab_SUPPORTCAL>();
        public List<RcSlab_LTGJTYPE> m_RsLTGJTYPE = new List<RcSlab_LTGJTYPE>();
        public List<RcSlab_BOTTOMCALTYPE> m_RsBOTTOMCALTYPE = new List<RcSlab_BOTTOMCALTYPE>();
        public List<RcSlab_ROOMMERGETYPE> m_RsROOMMERGETYPE = new List<RcSlab_ROOMMERGETYPE>();
    }
}
