/*
 * Static pass-throughs that forward saves of column data for the whole project, and of beam and
 * wall data for one floor, returning the loaders' int results unchanged.
 */
using RevitData;
using RevitMiddle;

namespace RevitData
{
    public class Hi_SaveCstData
    {
        public static int SaveRcColData()
        {
            return Hi_LoadProject.SaveRcColData();
        }

        public static int SaveRcBeamsData(int nFlrNo)
        {
            return Hi_LoadFloor.SaveRcBeamsData(nFlrNo);
        }

        public static int SaveRcWallsData(int nFlrNo)
        {
            return Hi_LoadFloor.SaveRcWallsData(nFlrNo);
        }
    }
}
