using System;
using Microsoft.VisualBasic;

namespace LorsaRix.PdfStamperHelper
{
    public static class mFunctions
    {
        /// <summary>
        /// Returns objValue, or the empty value of vtType ("" for text, 0 for numbers, False for
        /// Boolean) when objValue is Nothing or DBNull.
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
                default:
                    return 0;
            }
        }
    }
}
