/*
 * Builds a brace segment from the values the RevitMiddle brace loader currently exposes: identity,
 * material, the two elevation differences and section index, plus a straight Mi_Line whose ends
 * are the two anchor points, each read as an x, y, z triple.
 */
using RevitGeo;
namespace RevitData
{
    public class Hi_BraceSeg : Hi_LineSeg
    {
        public static Hi_BraceSeg LoadBraceSeg()
        {
            Hi_BraceSeg hBrace = new Hi_BraceSeg();
            hBrace.m_nId = RevitMiddle.Hi_LoadBraceSeg.ID();
            hBrace.m_nIdx = RevitMiddle.Hi_LoadBraceSeg.Idx();
            hBrace.m_nMaterial = RevitMiddle.Hi_LoadBraceSeg.Material();//构件材料
            hBrace.m_Hiddf1 = RevitMiddle.Hi_LoadBraceSeg.HDiff1();//标高差1
            hBrace.m_Hiddf2 = RevitMiddle.Hi_LoadBraceSeg.HDiff2();//标高差2
            hBrace.m_nSectionId = RevitMiddle.Hi_LoadBraceSeg.Section();//截面索引
            double[] dCoord = new double[3];
            RevitMiddle.Hi_LoadBraceSeg.PointAnchor1(dCoord);
            double[] dCoord2 = new double[3];
            RevitMiddle.Hi_LoadBraceSeg.PointAnchor2(dCoord2);
            hBrace.m_Curve = new Mi_Line();
            hBrace.m_Curve.EndPoint1 = new Mi_XYZ(dCoord[0], dCoord[1], dCoord[2]);
            hBrace.m_Curve.EndPoint2 = new Mi_XYZ(dCoord2[0], dCoord2[1], dCoord2[2]);
            return hBrace;
        }
    }
}
