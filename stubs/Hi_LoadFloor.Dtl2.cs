// STAND-IN for the host program's floor facade: saving a floor's wall detailing (the "detailing" section).
namespace RevitMiddle
{
    public static partial class Hi_LoadFloor
    {
        /// <summary>writes the wall detailing back to the project file; 0 = ok, 1 when floor nFlr has none</summary>
        public static int SaveRcWallsData(int nFlr)
        {
            return Hi_LoadProject.LoadWallCstData(nFlr) == 0 && Hi_HostStore.Save() ? 0 : 1;
        }
    }
}
