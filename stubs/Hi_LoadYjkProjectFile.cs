// STAND-IN for the host program's project-file loader and command line (see Hi_HostStore).
using System;

namespace RevitMiddle
{
    public static class Hi_LoadYjkProjectFile
    {
        /// <summary>"YJK": open a host-project JSON file; "dwy": open a drawing JSON file</summary>
        public static bool LoadYJKFile(string path, string type)
        {
            if (type == "dwy")
                return Hi_HostStore.LoadDrawing(path);
            return Hi_HostStore.Load(path);
        }

        public static void CloseYJKFile()
        {
            Hi_HostStore.Close();
        }

        public static void SwichRibbon(string strRibbon)
        {
            Hi_HostStore.Commands.Add("ribbon " + strRibbon);
        }

        public static void RunCommand(string strCommand)
        {
            Hi_HostStore.Commands.Add(strCommand);
        }

        public static void CreateJCData(string strPrjPath)
        {
            Hi_HostStore.Commands.Add("jcdata " + strPrjPath);
        }
    }

    public static class Hi_GlobeVariable
    {
        /// <summary>the host's application-data folder: REVITDATA_APPDATA, else a folder under the user's app data</summary>
        public static string GetApplicationDataPath()
        {
            string path = Environment.GetEnvironmentVariable("REVITDATA_APPDATA");
            if (string.IsNullOrEmpty(path))
                path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitData");
            return path;
        }
    }
}
