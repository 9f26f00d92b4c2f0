/*
 * Exposes six static parameter getters, each forwarding to the same-named method of
 * RevitMiddle.Hi_SpreParamter and returning its value unchanged; four return double and two return
 * int.
 */
namespace RevitData
{
    public class Hi_SprePara
    {
        public static double LGJD()
        {
            return RevitMiddle.Hi_SpreParamter.LGJD();
        }
        public static double ZGJD()
        {
            return RevitMiddle.Hi_SpreParamter.ZGJD();
        }
        public static double QHRD()
        {
            return RevitMiddle.Hi_SpreParamter.QHRD();
        }
        public static double QVTROU()
        {
            return RevitMiddle.Hi_SpreParamter.QVTROU();
        }
        public static int QGDFlr()
        {
            return RevitMiddle.Hi_SpreParamter.QGDFlr();
        }
        public static int BasementFlr()
        {
            return RevitMiddle.Hi_SpreParamter.BasementFlr();
        }
    }
}
