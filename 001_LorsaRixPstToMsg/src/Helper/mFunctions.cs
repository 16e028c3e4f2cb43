using System;
using System.Reflection;
using Microsoft.VisualBasic;

namespace LorsaRix.PstToMsgHelper
{
    public static class mFunctions
    {
        /// <summary>The program's version as "major.minor.build".</summary>
        public static string fncAppVersion()
        {
            Version objVersion = Assembly.GetEntryAssembly()?.GetName().Version ?? Assembly.GetExecutingAssembly().GetName().Version;
            return objVersion.Major + "." + objVersion.Minor + "." + objVersion.Build;
        }

        /// <summary>
        /// Returns objValue, or the empty value of vtType ("" for text, 0 for numbers, False for
        /// Boolean, DateTime.MinValue for Date) when objValue is Nothing or DBNull.
        /// </summary>
        public static object fNZ(object objValue, VariantType vtType)
        {
            if (objValue != null && !Convert.IsDBNull(objValue))
            {
                return objValue;
            }
            switch (vtType)
            {
                case VariantType.Char:
                case VariantType.String:
                    return "";
                case VariantType.Boolean:
                    return false;
                case VariantType.Date:
                    return DateTime.MinValue;
                default:
                    return 0;
            }
        }
    }
}
