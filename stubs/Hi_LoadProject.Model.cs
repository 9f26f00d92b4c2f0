// STAND-IN for the host program's project-level model calls (project name and path, table counts), served from
// the "model" section of the open host-project JSON (Hi_ModelSection). Detailing calls are in other partial files.
namespace RevitMiddle
{
    public static partial class Hi_LoadProject
    {
        /// <summary>each Load call makes its selection anew and opening a project drops the sections: nothing to clear</summary>
        public static void ClearProjectData()
        {
        }

        /// <summary>true only when strPath is the open project file</summary>
        public static bool LoadProjectData(string strPath)
        {
            return Hi_HostStore.IsOpen && Hi_HostStore.ProjectPath == strPath;
        }

        public static string ProjectName()
        {
            return Hi_ModelSection.Get().project.name;
        }

        public static string ProjectPath()
        {
            return Hi_ModelSection.Get().project.path;
        }

        public static int NumFloor()
        {
            return Hi_ModelSection.Get().floors.Count;
        }

        public static int NumBeamSect()
        {
            return Hi_ModelSection.Get().beamSects.Count;
        }

        public static int NumColSect()
        {
            return Hi_ModelSection.Get().colSects.Count;
        }

        public static int NumBraceSect()
        {
            return Hi_ModelSection.Get().braceSects.Count;
        }

        public static int NumWallSect()
        {
            return Hi_ModelSection.Get().wallThicks.Count;
        }

        public static int NumWallHoleDef()
        {
            return Hi_ModelSection.Get().wallHoleDefs.Count;
        }

        public static int NumSlabHoleDef()
        {
            return Hi_ModelSection.Get().slabHoleDefs.Count;
        }
    }
}
