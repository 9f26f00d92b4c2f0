// STAND-IN for the host program's project and floor loaders (Hi_LoadProject, Hi_LoadFloor), the column and beam
// detailing calls: load selects the "detailing" section's records, save writes the section back to the file.
namespace RevitMiddle
{
    public static partial class Hi_LoadProject
    {
        /// <summary>0 when the project has column detailing</summary>
        public static int LoadColumnCstData()
        {
            return Hi_DtlSection.Get().Columns.CntCols.Count > 0 ? 0 : 1;
        }

        /// <summary>0 when floor flr has beam detailing; the floor becomes the current beam floor</summary>
        public static int LoadBeamCstData(int flr)
        {
            Hi_DtlSection sec = Hi_DtlSection.Get();
            sec.BeamFlr = flr;
            return flr >= 0 && flr < sec.Beams.Count ? 0 : 1;
        }

        /// <summary>0 when the detailing was written back to the project file</summary>
        public static int SaveRcColData()
        {
            return Hi_HostStore.Save() ? 0 : 1;
        }
    }

    public static partial class Hi_LoadFloor
    {
        /// <summary>the store writes every section at once, so the floor is not needed</summary>
        public static int SaveRcBeamsData(int flr)
        {
            return Hi_HostStore.Save() ? 0 : 1;
        }

        public static int SaveRcWallsData(int flr)
        {
            return Hi_HostStore.Save() ? 0 : 1;
        }

        public static int StatBeam(int flr) { return Stat(Hi_DtlSection.Get().StatBeam, flr); }
        public static int StatWall(int flr) { return Stat(Hi_DtlSection.Get().StatWall, flr); }
        public static int StatColumn(int n) { return Stat(Hi_DtlSection.Get().StatColumn, n); }

        private static int Stat(System.Collections.Generic.List<int> stats, int i)
        {
            return i >= 0 && i < stats.Count ? stats[i] : 0;
        }
    }
}
