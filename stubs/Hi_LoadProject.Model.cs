// STAND-IN for the host program's project-level model calls (project name and path, table counts), served from
// the "model" section of the open host-project JSON (Hi_ModelSection). Detailing calls are in other partial files.
namespace RevitMiddle
{
    public static partial class Hi_LoadProject
    {
        /// <summary>drops every current model selection</summary>
        public static void ClearProjectData()
        {
            Hi_LoadFloor.m_Cur = null;
            Hi_LoadFloor.m_nCur = -1;
            Hi_LoadBarSec.m_Cur = null;
            Hi_LoadWallThick.m_Cur = null;
            Hi_LoadWallHoleDef.m_Cur = null;
            Hi_LoadSlabHoleDef.m_Cur = null;
            Hi_LoadAxisSeg.m_Cur = null;
            Hi_LoadBeamSeg.m_Cur = null;
            Hi_LoadColumnSeg.m_Cur = null;
            Hi_LoadBraceSeg.m_Cur = null;
            Hi_LoadWallSeg.m_Cur = null;
            Hi_LoadSlabSeg.m_Cur = null;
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
