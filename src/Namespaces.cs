// Namespaces that files import but take nothing from.
namespace RevitTGDtlData { }
namespace RevitTGGEO { }
namespace dtlGeo { }
namespace TFINIDAT { }
namespace RevitTGCST { }
namespace YJK { }
namespace RevitTGYJKData { }
namespace RevitTG.DtlData { }
namespace System.Data.SqlClient { }
