using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace LorsaRix.PdfStamperHelper
{
    public static class mPdfMerger
    {
        /// <summary>
        /// Whether the file can be opened and stamped. A file that needs a password to open is
        /// skipped; the user hears of it unless "ignore password protected PDF files" is stored.
        /// </summary>
        public static bool TryPasswordProtectedPdf(string strPdfFile)
        {
            try
            {
                new PdfReader(strPdfFile).Close();
                return true;
            }
            catch (BadPasswordException)
            {
                if (mGlobal.objGlobalSettings.intIgnorePassword == 0)
                {
                    MessageBox.Show("The file " + mFileHandling.fncGetFileName(strPdfFile) + " is protected by a password and is skipped.", "Password protected PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
        }

        /// <summary>
        /// When the stored grayscale option is set, Ghostscript (gs) rewrites the file in shades of
        /// grey. Returns true when the file was turned grey.
        /// </summary>
        public static bool SetGrayscalePdf(string strPdfFile)
        {
            if (mGlobal.objGlobalSettings.intPDFGrayscale == 0)
            {
                return false;
            }
            string strFile = strPdfFile.Replace('\\', Path.DirectorySeparatorChar);
            string strGrayFile = strFile + ".gray.tmp";
            ProcessStartInfo objStart = new ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pdfwrite -sColorConversionStrategy=Gray -dProcessColorModel=/DeviceGray -o \"" + strGrayFile + "\" \"" + strFile + "\"") { UseShellExecute = false, CreateNoWindow = true };
            using (Process objProcess = Process.Start(objStart))
            {
                objProcess.WaitForExit();
                if (objProcess.ExitCode != 0 || !File.Exists(strGrayFile))
                {
                    File.Delete(strGrayFile);
                    throw new IOException("Ghostscript could not turn " + strFile + " grey (exit code " + objProcess.ExitCode + ").");
                }
            }
            File.Delete(strFile);
            File.Move(strGrayFile, strFile);
            return true;
        }
    }
}
