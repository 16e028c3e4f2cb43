using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsgHelper
{
    public static class mFileHandling
    {
        private static int LastSlash(string strPath)
        {
            return strPath.LastIndexOfAny(new char[] { '\\', '/' });
        }

        /// <summary>The name after the last \ or /, for example "a.pst" for "C:\mail\a.pst".</summary>
        public static string fncGetFileName(string strPath)
        {
            return strPath.Substring(LastSlash(strPath) + 1);
        }

        /// <summary>The folder before the last \ or /, without the slash.</summary>
        public static string fncGetFolderPath(string strPath)
        {
            return LastSlash(strPath) < 0 ? "" : strPath.Substring(0, LastSlash(strPath));
        }

        public static string fncClearEndSlash(string strPath)
        {
            return strPath.TrimEnd('\\', '/');
        }

        /// <summary>The path without the extension of its file name.</summary>
        public static string GetFilePathWithoutExtension(string strPath)
        {
            int intDot = strPath.LastIndexOf('.');
            return intDot > LastSlash(strPath) + 1 ? strPath.Substring(0, intDot) : strPath;
        }

        /// <summary>Paths longer than 250 characters are cut to 250.</summary>
        public static string GetFileName250characters(string strPath)
        {
            return Strings.Left(strPath, 250);
        }

        /// <summary>A size in bytes as text: "512 bytes", "1.5 KB", "2.25 MB" or "1.1 GB".</summary>
        public static string GetSizeReadable(long lngBytes)
        {
            string[] arrUnits = { "bytes", "KB", "MB", "GB" };
            double dblSize = lngBytes;
            int intUnit = 0;
            while (dblSize >= 1024 && intUnit < arrUnits.Length - 1)
            {
                dblSize /= 1024;
                intUnit++;
            }
            return Math.Round(dblSize, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + arrUnits[intUnit];
        }

        /// <summary>Whether the value is a date that a date picker can show.</summary>
        public static bool IsValidDate(object objDate)
        {
            if (!Information.IsDate(objDate))
            {
                return false;
            }
            DateTime dteDate = Conversions.ToDate(objDate);
            return dteDate >= System.Windows.Forms.DateTimePicker.MinimumDateTime && dteDate <= System.Windows.Forms.DateTimePicker.MaximumDateTime;
        }
    }
}
