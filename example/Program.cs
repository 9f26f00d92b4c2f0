/*
 * Reads one structural file chosen by the first argument and prints its counts, then one line per
 * item. Each Print helper builds its own reader and calls that reader's load method before any
 * count or At query, because those queries read what the load filled. The culture is made
 * invariant first, so every number printed below uses the same format. The method returns 0 after
 * a known kind has printed and 2 for a wrong argument count or an unknown kind.
 */
using System;
using System.Globalization;
using System.Threading;
using RevitAssist;
using RevitData;

namespace RevitDataExample
{
    /// <summary>
    /// dotnet run --project example -- &lt;kind&gt; &lt;file&gt;: reads one file with the library and prints a short summary.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Set before any output so that a height such as 3.5 prints as "3.5" and not "3,5" on
            // machines with a comma-decimal locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Exactly two arguments are required: "etabs model.e2k" passes, while a lone "etabs"
            // prints the usage line and returns 2.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: <etabs|sap|midas|json|project> <file>");
                return 2;
            }
            // Kinds are matched case-sensitively, so "ETABS" falls through to the unknown-kind
            // branch.
            switch (args[0])
            {
                case "etabs":
                    PrintEtabs(args[1]);
                    break;
                case "sap":
                    PrintSap(args[1]);
                    break;
                case "midas":
                    PrintMidas(args[1]);
                    break;
                case "json":
                    // The json kind has no helper; the parsed root goes straight to the recursive
                    // printer with an empty indent.
                    PrintJson(new Hi_JsonPublic(args[1]).ReturnDataValue(), "");
                    break;
                case "project":
                    PrintProject(args[1]);
                    break;
                default:
                    Console.WriteLine("unknown kind: " + args[0]);
                    return 2;
            }
            return 0;
        }

        private static void PrintEtabs(string path)
        {
            Hi_EDEtabsRead etabs = new Hi_EDEtabsRead();
            // Must run before the count and StoryAt/LineconnectivitieAt queries below, which only
            // read what this call loaded.
            etabs.ReadEtabsData(path);
            Console.WriteLine("stories {0}, frame sections {1}, points {2}, lines {3}, areas {4}", etabs.StoryNum(),
                etabs.FramesectionNum(), etabs.PointcoordinateNum(), etabs.LineconnectivitieNum(), etabs.AreaconnectivitieNum());
            for (int i = 0; i < etabs.StoryNum(); i++)
                Console.WriteLine("  story {0} height {1} elev {2}", etabs.StoryAt(i).STORY, etabs.StoryAt(i).HEIGHT, etabs.StoryAt(i).ELEV);
            for (int i = 0; i < etabs.LineconnectivitieNum(); i++)
            {
                ETABS_LINECONNECTIVITIES line = etabs.LineconnectivitieAt(i);
                Console.WriteLine("  line {0} {1} {2}-{3}", line.LINE, line.TYPE, line.POINT1, line.POINT2);
            }
        }

        private static void PrintSap(string path)
        {
            Hi_EDSapRead sap = new Hi_EDSapRead();
            sap.ReadSapData(path);
            Console.WriteLine("frame sections {0}, area sections {1}, joints {2}, frames {3}, areas {4}", sap.FramesectionNum(),
                sap.AreasectionNum(), sap.JointcoordNum(), sap.FrameconnectivityNum(), sap.AreaconnectivityNum());
            for (int i = 0; i < sap.FramesectionNum(); i++)
                Console.WriteLine("  section {0} {1} {2}x{3}", sap.FramesectionAt(i).SECTIONNAME, sap.FramesectionAt(i).SHAPE,
                    sap.FramesectionAt(i).T2, sap.FramesectionAt(i).T3);
            // This loop is bounded by FrameassignNum, not FramesectionNum, so it prints every
            // assignment however many sections exist.
            for (int i = 0; i < sap.FrameassignNum(); i++)
                Console.WriteLine("  frame {0} section {1} angle {2}", sap.FrameassignAt(i).FRAME, sap.FrameassignAt(i).SECTION, sap.FrameassignAt(i).ANG);
        }

        private static void PrintMidas(string path)
        {
            Hi_EDMidasRead midas = new Hi_EDMidasRead();
            midas.ReadMidasData(path);
            Console.WriteLine("nodes {0}, elements {1}, sections {2}, thicknesses {3}", midas.NodeNum(), midas.ElementNum(),
                midas.SectionNum(), midas.ThickNum());
            for (int i = 0; i < midas.ElementNum(); i++)
                Console.WriteLine("  element {0} {1} section {2} nodes [{3}]", midas.ElementAt(i).No, midas.ElementAt(i).Type,
                    midas.ElementAt(i).Section, string.Join(",", midas.ElementAt(i).ptList));
            for (int i = 0; i < midas.SectionNum(); i++)
                Console.WriteLine("  section {0} {1} {2} [{3}]", midas.SectionAt(i).No, midas.SectionAt(i).Name, midas.SectionAt(i).Type,
                    string.Join(",", midas.SectionAt(i).SizeList));
        }

        private static void PrintProject(string path)
        {
            Hi_BuildProject project = Hi_BuildProject.BdrProjectInfo(path);
            // Called right after the project is opened and before FloorNum and FindBuildFloorByIdx
            // are used below.
            project.LoadFloorInfoAll();
            Console.WriteLine("{0}: floors {1}, beam sections {2}, column sections {3}, brace sections {4}, wall thicknesses {5}",
                project.ProjectName(), project.FloorNum(), project.BeamSectNum(), project.ColumnSectNum(), project.BraceSectNum(),
                project.WallThickNum());
            for (int i = 0; i < project.FloorNum(); i++)
            {
                Hi_BuildFloor floor = project.FindBuildFloorByIdx(i);
                Console.WriteLine("  {0} level {1}: axes {2}, beams {3}, columns {4}, braces {5}, walls {6}, slabs {7}", floor.FloorInfo().Name,
                    floor.FloorInfo().LevelBottom, floor.AxisSegNum(), floor.BeamSegNum(), floor.ColumnSegNum(), floor.BraceSegNum(),
                    floor.WallSegNum(), floor.SlabSegNum());
            }
        }

        private static void PrintJson(Hi_JsonData data, string strIndent)
        {
            // Each node prints as indent, [Type] and 'Name', and adds " = 'value'" only when Value
            // is non-null; each level adds two spaces, so a grandchild of the root starts with
            // four.
            Console.WriteLine("{0}[{1}] '{2}'{3}", strIndent, data.Type, data.Name, data.Value == null ? "" : " = '" + data.Value.Value + "'");
            foreach (Hi_JsonData sub in data.subDatas)
                PrintJson(sub, strIndent + "  ");
        }
    }
}
