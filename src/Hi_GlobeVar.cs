using System;
using RevitMiddle;

namespace RevitData
{
    public class Hi_GlobeVar
    {
        public static string GetApplicationDataPath()
        {
            return RevitMiddle.Hi_GlobeVariable.GetApplicationDataPath();
        }
        public static void SwichRibbon(string strRibbon)
        {
            Hi_LoadYjkProjectFile.SwichRibbon(strRibbon);
        }
        public static void RunCommand(string strCommand)
        {
            Hi_LoadYjkProjectFile.RunCommand(strCommand);
        }
        /// <summary>
        /// Temporarily switches the process working directory to the project folder for the export
        /// command, then restores it and closes the project, also when the command throws.
        /// </summary>
        public static void CreateModelYDB(string path)
        {
            Hi_CadProject yjkProject = new Hi_CadProject();
            yjkProject.OpenProject(path, true);
            string strCurDir = System.IO.Directory.GetCurrentDirectory();
            try
            {
                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(path));
                RunCommand("yjk_exportydbdefault");
            }
            finally
            {
                System.IO.Directory.SetCurrentDirectory(strCurDir);
                yjkProject.CloseProject();
            }
        }
        public static void CreateJCData(string path)
        {
            Hi_LoadYjkProjectFile.CreateJCData(path);
        }
    }
}
