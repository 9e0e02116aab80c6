// Stand-in for the maker's CLibraryUtils (Welravia.Library.Utils): forgiving conversions that fall back
// to a default for null, DBNull or a value that does not convert.
using System;

namespace Welravia.Library.Utils
{
    public static class CLibraryUtils
    {
        public static int ForceInt(object value, int defaultValue = 0)
        {
            return Force(value, defaultValue, v => Convert.ToInt32(v));
        }

        public static short ForceShort(object value, short defaultValue = 0)
        {
            return Force(value, defaultValue, v => Convert.ToInt16(v));
        }

        public static long ForceLng(object value, long defaultValue = 0)
        {
            return Force(value, defaultValue, v => Convert.ToInt64(v));
        }

        public static string ForceString(object value, string defaultValue = "")
        {
            return value == null || value is DBNull ? defaultValue : value.ToString();
        }

        static T Force<T>(object value, T defaultValue, Func<object, T> convert)
        {
            if (value == null || value is DBNull)
            {
                return defaultValue;
            }
            try
            {
                return convert(value);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }
}
