using System;

namespace WELVIRIO.Helpers
{
    public static class Validator
    {
        /// <summary>
        /// check if the string is strictly a number
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Boolean isNumaric(string str)
        {
            // The string "0" passes at once; any other input goes to the parsers, which follow the
            // current culture.
            if (str == "0") return true;

            // Null, empty or whitespace-only text fails every parser and returns false; exponent
            // forms such as "1e3" count as numeric.
            if (isDouble(str)) return true;

            if (isInt(str)) return true;

            return false;
        }

        /// <summary>
        /// validate whether the str is int or not
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>

        private static bool isInt(string val)
        {
            try
            {
                int v = int.Parse(val);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// validate whether the str is double or not
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool isDouble(string val)
        {
            try
            {
                double d = double.Parse(val);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
