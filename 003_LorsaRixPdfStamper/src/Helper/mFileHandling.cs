using System;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic;

namespace LorsaRix.PdfStamperHelper
{
    public static class mFileHandling
    {
        /// <summary>What ToPDF reports to the progress window for each file.</summary>
        public class ControlWithText
        {
            public string strText;
            public int intTotal;
            public bool blnDone;
            public string strFileName;

            public ControlWithText(string strText, int intTotal, bool blnDone, string strFileName)
            {
                this.strText = strText;
                this.intTotal = intTotal;
                this.blnDone = blnDone;
                this.strFileName = strFileName;
            }
        }

        /// <summary>The name after the last \ or /, for example "a.pdf" for "C:\docs\a.pdf".</summary>
        public static string fncGetFileName(string strPath)
        {
            return strPath.Substring(strPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public static string GetFileNameWithoutExtension(string strPath)
        {
            string strName = fncGetFileName(strPath);
            int intDot = strName.LastIndexOf('.');
            return intDot > 0 ? strName.Substring(0, intDot) : strName;
        }

        /// <summary>Names longer than 30 characters are cut to 27 and end with "...".</summary>
        public static string GetFileName30characters(string strFileName)
        {
            return Strings.Len(strFileName) > 30 ? Strings.Left(strFileName, 27) + "..." : strFileName;
        }

        /// <summary>Turns %-escaped characters of a file name (such as %20) back into the characters.</summary>
        public static string DecodeWindowFileName(string strFileName)
        {
            return Uri.UnescapeDataString(strFileName);
        }

        public static string fncClearEndSlash(string strPath)
        {
            return strPath.TrimEnd('\\', '/');
        }

        public static string GetAppFolderPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Opens the file with the program the system has for it (xdg-open where Mono runs on Linux).</summary>
        public static void ExecuteShell(string strPath)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + strPath.Replace('\\', '/') + "\"") { UseShellExecute = false });
            }
            else
            {
                Process.Start(new ProcessStartInfo(strPath) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Moves the stamped "name.pdf.tmp" to "name.pdf" and returns that path. An existing
        /// name.pdf is kept as name.backup.pdf when the output choice is 1, else replaced. Returns
        /// "" when nothing was stamped.
        /// </summary>
        public static string RenameOutputTmpToPdf(string strOutputTmpFile)
        {
            if (!File.Exists(strOutputTmpFile))
            {
                return "";
            }
            string strPdfFile = strOutputTmpFile.Substring(0, strOutputTmpFile.Length - ".tmp".Length);
            if (File.Exists(strPdfFile))
            {
                if (mGlobal.objGlobalSettings.intOutputChoice == 1)
                {
                    string strBackupFile = strPdfFile.Substring(0, strPdfFile.Length - ".pdf".Length) + ".backup.pdf";
                    File.Delete(strBackupFile);
                    File.Move(strPdfFile, strBackupFile);
                }
                else
                {
                    File.Delete(strPdfFile);
                }
            }
            File.Move(strOutputTmpFile, strPdfFile);
            return strPdfFile;
        }
    }
}
