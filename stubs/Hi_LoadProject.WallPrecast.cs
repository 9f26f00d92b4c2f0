// STAND-IN for the host program's project facade: the wall and precast detailing loads and switches (the
// "detailing" section, Hi_DtlSection), and the model's data source (the "model" section's project record).
namespace RevitMiddle
{
    public static partial class Hi_LoadProject
    {
        /// <summary>0 when floor flr (zero-based) has wall detailing; the floor becomes the current wall floor</summary>
        public static int LoadWallCstData(int flr)
        {
            Hi_DtlWallPcData.SelectWallFlr(flr);
            return flr >= 0 && flr < Hi_DtlSection.Get().Walls.Count ? 0 : 1;
        }

        /// <summary>0 when floor flr (zero-based) has precast detailing</summary>
        public static int LoadRcPcColumnData(int flr)
        {
            Hi_DtlSection sec = Hi_DtlSection.Get();
            return flr >= 0 && flr < sec.Precast.Count ? 0 : 1;
        }

        /// <summary>host switches that nothing reads back: the stand-in serves every record either way</summary>
        public static void SetCstPara() { }
        public static void SetUsePrecastModule(int nUsed) { }

        /// <summary>0 PE, 1 Cad, 2 Geo</summary>
        public static int GetModelInfoDataSource()
        {
            return Hi_ModelSection.Get().project.modelInfoDataSource;
        }
    }

    public partial class Hi_ModelProject
    {
        public int modelInfoDataSource;
    }
}
