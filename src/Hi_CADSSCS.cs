/*
 * Exposes a section-data service to string-based callers by forwarding every call to Hi_YJKSSCS
 * and converting integer blocks to and from comma-separated text. The entry methods pick a mode (0
 * normal, 1 thin); the others read the resulting width, height, names and assembly distance, or
 * move data blocks in or out. The 40-value text made by SSCSToDataBlock160 can be fed back into
 * DataBlock160ToSSCS unchanged. No state is held here, so any ordering between the calls is
 * whatever Hi_YJKSSCS requires.
 */
using RevitMiddle;
using System;

namespace RevitData
{
    public class Hi_CADSSCS
    {
        public static void Entry_Normal()
        {
            // Mode 0 is passed here and mode 1 in Entry_Thin; both go through the same Hi_YJKSSCS
            // entry point.
            Hi_YJKSSCS.Entry_Normal(0);
        }

        public static void Entry_Thin()
        {
            Hi_YJKSSCS.Entry_Normal(1);
        }
        public static void DataBlock160ToSSCS(string secValue)
        {
            // A string ending in a comma, such as the output of SSCSToDataBlock160, splits into 41
            // parts; only the first 40 are read, so the trailing empty part is ignored.
            string[] param = secValue.Split(',');
            int[] val = new int[40];

            for (int i = 0; i < 40; i++)
            {
                // Fewer than 40 parts throws IndexOutOfRangeException, and a non-integer part
                // makes Convert.ToInt32 throw FormatException, before anything is passed on.
                val[i] = Convert.ToInt32(param[i]);
            }

            Hi_YJKSSCS.DataBlock160ToSSCS(val);
        }

        public static void Destroy()
        {
            Hi_YJKSSCS.Destroy();
        }

        public static double SectionWidth()
        {
            return Hi_YJKSSCS.Entry_Normal_Width();
        }

        public static double SectionHeight()
        {
            return Hi_YJKSSCS.Entry_Normal_Height();
        }

        public static string Entry_Normal_Name()
        {
            return Hi_YJKSSCS.Entry_Normal_Name();
        }

        public static string Entry_Normal_RTTI_AliasName()
        {
            return Hi_YJKSSCS.Entry_Normal_RTTI_AliasName();
        }

        public static double Entry_Normal_Assembly_Dist()
        {
            return Hi_YJKSSCS.Entry_Normal_Assembly_Dist();
        }

        public static string SSCSToDataBlock160()
        {
            // The array is allocated here and Hi_YJKSSCS fills it in place, so its size must match
            // what that call writes.
            int[] val = new int[40];

            Hi_YJKSSCS.SSCSToDataBlock160(val);

            string ret = "";
            for (int i = 0; i < 40; i++)
            {
                // Every value is followed by a comma, trailing one included, so values 1..40 give
                // "1,2,...,40,".
                ret += val[i].ToString() + ",";
            }
            return ret;
        }

        public static string SSCSNormalToDataSpecial()
        {
            // Same pattern with a 10-value block; the result also ends with a comma.
            int[] val = new int[10];
            Hi_YJKSSCS.SSCSNormalToDataSpecial(val);
            string ret = "";
            for (int i = 0; i < 10; i++)
            {
                ret += val[i].ToString() + ",";
            }
            return ret;
        }

        public static string SSCSToDataBlock80()
        {
            // Same pattern with an 80-value block; the result also ends with a comma.
            int[] val = new int[80];
            Hi_YJKSSCS.SSCSToDataBlock80(val);
            string ret = "";
            for (int i = 0; i < 80; i++)
            {
                ret += val[i].ToString() + ",";
            }
            return ret;
        }
    }
}
