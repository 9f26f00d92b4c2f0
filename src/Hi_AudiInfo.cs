/*
 * One check finding: group flag, brief and detail text, level and code.
 */
namespace RevitData
{
    public class Hi_AudiInfo
    {
        public int IsOnGroup;
        public string ReasonBrief;
        public string ReasonDetail;
        public string ReasonLevel;
        public string ReasonCode;
    }
}
