/*
 * Wraps Hi_SpreTower so callers can load tower data, select a floor and read that floor's slab
 * concrete grade. LoadSpreTowerInfo loads the data before it returns an instance, and
 * LoadFloorInfo selects the floor whose grade is then read.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_SpreTowerInfo
    {
        public static Hi_SpreTowerInfo LoadSpreTowerInfo()
        {
            Hi_SpreTowerInfo towerInfo = new Hi_SpreTowerInfo();
            Hi_SpreTower.LoadData();
            return towerInfo;
        }

        public void LoadFloorInfo(int nFlrIdx)
        {
            Hi_SpreTower.LoadFlrInfo(nFlrIdx);
        }

        public int SlabConcreteGrade()
        {
            // The grade is returned as an absolute value, so -30 and 30 both give 30.
            return System.Math.Abs(Hi_SpreTower.SlabConcreteGrade());
        }
    }
}
