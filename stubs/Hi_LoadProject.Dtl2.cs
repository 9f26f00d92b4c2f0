// STAND-IN for the host program's project facade: the wall and precast detailing loads and the detailing flags
// (served from the "detailing" section).
namespace RevitMiddle
{
    public static partial class Hi_LoadProject
    {
        private static Hi_DtlSection DtlSec { get { return Hi_HostStore.Section<Hi_DtlSection>("detailing"); } }

        /// <summary>0 when floor nFlr (zero-based) has wall detailing</summary>
        public static int LoadWallCstData(int nFlr)
        {
            return nFlr >= 0 && nFlr < DtlSec.walls.Count ? 0 : 1;
        }

        /// <summary>0 when floor nFlr (zero-based) has precast detailing</summary>
        public static int LoadRcPcColumnData(int nFlr)
        {
            return nFlr >= 0 && nFlr < DtlSec.precast.Count ? 0 : 1;
        }

        public static void SetCstPara()
        {
            DtlSec.cstPara = 1;
        }

        public static void SetUsePrecastModule(int nUsed)
        {
            DtlSec.usePrecastModule = nUsed;
        }
    }
}
