/*
 * Runs the stamping program and its batch watermark pass. Main sets up Windows Forms and
 * iTextSharp, creates the shared file dictionary and global settings, runs the license check,
 * shows the main form modally, and then clears the shared statics through subEnd. ToPDF is meant
 * to run on a BackgroundWorker: it walks mGlobal.PDFParameters.dicFiles, reports progress per
 * file, and sends each file through ProcessWatermarkAction and ApplyWatermark. ApplyWatermark
 * reads the shared mGlobal.PDFWatermark, which InitializeWatermarkSecurity fills from a template
 * or resets. Every method catches its own exceptions, passes them to
 * mErrorHandling.subGlobalErrorHandler, and then returns null, false or nothing instead of
 * rethrowing.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using iTextSharp.text.pdf;
using LorsaRix.PdfStamperHelper;
using static LorsaRix.PdfStamperHelper.mSecurityWatermark;
using static LorsaRix.PdfStamperHelper.mFileHandling;
using static LorsaRix.PdfStamperHelper.mPdfMerger;
using static LorsaRix.PdfStamperHelper.mGlobal;


namespace LorsaRix.PdfStamper
{
    public static class mMain
    {
        public static fProgress frmProgress = null;
        public static fMain frmMain = null;
        /// <summary>
        /// Created when the class is first used, but subEnd sets it to null, so any code that runs
        /// after shutdown must not expect it to exist.
        /// </summary>
        public static cUISettings objUISettings = new cUISettings();
        public static string ProcessedPDFFiles = "";

        /// <summary>
        /// Drops the references to both forms and both settings objects at shutdown; after this
        /// call mGlobal.objGlobalSettings is null, so nothing may read settings until they are
        /// created again.
        /// </summary>
        public static void subEnd()
        {
            try
            {
                frmMain = null;
                frmProgress = null;
                PdfStamperHelper.mGlobal.objGlobalSettings = null;
                objUISettings = null;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "DocumentProcess.subEnd");
            }
        }

        /// <summary>
        /// Windows Forms and the dialogs it opens need a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // Lets iTextSharp's PdfReader open PDFs that carry owner-password permission
                // restrictions instead of refusing them.
                iTextSharp.text.pdf.PdfReader.AllowOpenWithFullPermissions = true;

                // The dictionary must exist before anything adds files or before ToPDF enumerates
                // its values.
                mGlobal.PDFParameters.dicFiles = new Dictionary<string, mGlobal.cFileInfo>();

                mGlobal.objGlobalSettings = new cSettings();

                // Settings must be read first, because strLicenseXML is checked right after.
                mGlobal.objGlobalSettings.ReadSettings();

                // When no license XML is stored, subMarkItem(false) runs before the general
                // license lookup.
                if (string.Compare(mGlobal.objGlobalSettings.strLicenseXML, "") == 0)
                {
                    mLicense.subMarkItem(false);
                }

                mLicense.subGetLicense();

                frmMain = new fMain();
                // ShowDialog blocks until the main form closes, so subEnd runs only after the user
                // is finished; if an exception is thrown before this point, subEnd is skipped.
                frmMain.ShowDialog();
                frmMain = null;

                // NOTE - Finally
                subEnd();

                return;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "DocumentProcess.Main");
            }
        }

        /// <summary>
        /// Lists every file in the folder except strSourceFile, comparing full paths without regard
        /// to case, and returns them as a string array boxed as object. intTotalAttachments counts
        /// all files, the excluded source included. For example, with a.pdf and b.txt present and
        /// a.pdf as the source, the count is 2 and the array holds only b.txt.
        /// </summary>
        public static object GetAttachmentsInfo(string strAttachmentFolderPath, ref int intTotalAttachments, string strSourceFile = "")
        {
            try
            {
                string strFiles = "";

                int intFileCount = 0;

                // If the folder does not exist, the count stays 0 and strFiles stays empty.
                if (My.MyProject.Computer.FileSystem.DirectoryExists(strAttachmentFolderPath) == true)
                {

                    DirectoryInfo objDirInfo = My.MyProject.Computer.FileSystem.GetDirectoryInfo(strAttachmentFolderPath);

                    if (objDirInfo != null)
                    {
                        intFileCount = objDirInfo.GetFiles().Count();

                        FileInfo[] files = objDirInfo.GetFiles();

                        foreach (FileInfo file in files)
                        {
                            // If strSourceFile is left at its default of empty, it matches no full
                            // path, so every file is listed.
                            if (string.Compare(Strings.LCase(file.FullName), Strings.LCase(strSourceFile)) != 0)
                            {
                                if (string.Compare(strFiles, "") == 0)
                                {
                                    strFiles = file.FullName;
                                }
                                else
                                {
                                    strFiles = strFiles + "\r\n" + file.FullName;
                                }
                            }
                   
                        }
                    }
                }

                intTotalAttachments = intFileCount;

                // The newline-joined text is split back into an array; an empty string gives a
                // one-element array holding "", not an empty array.
                return Strings.Split(strFiles, "\r\n", -1, Microsoft.VisualBasic.CompareMethod.Binary);
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "DocumentProcess.GetAttachmentsInfo");
            }

            return null;
        }

        /// <summary>
        /// Works like GetAttachmentsInfo but returns the paths as a single newline-joined string.
        /// It skips a file named exactly ExtLst.txt and any file whose name contains "Untitled
        /// Attachment" (both case-sensitive). The count still includes the skipped files. It
        /// returns "" for a missing or empty folder and null after an error.
        /// </summary>
        public static string GetAttachmentsInfoString(string strAttachmentFolderPath, ref int intTotalAttachments)
        {
            try
            {
                string strFiles = "";

                int intFileCount = 0;

                if (My.MyProject.Computer.FileSystem.DirectoryExists(strAttachmentFolderPath) == true)
                {

                    DirectoryInfo objDirInfo = My.MyProject.Computer.FileSystem.GetDirectoryInfo(strAttachmentFolderPath);

                    if (objDirInfo != null)
                    {
                        intFileCount = objDirInfo.GetFiles().Count();

                        FileInfo[] files = objDirInfo.GetFiles();

                        foreach (FileInfo file in files)
                        {
                            if (string.Compare(file.Name, "ExtLst.txt") != 0)
                            {
                                if (Strings.InStr(file.Name, "Untitled Attachment", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                                {
                                    if (string.Compare(strFiles, "") == 0)
                                    {
                                        strFiles = file.FullName;
                                    }
                                    else
                                    {
                                        strFiles = strFiles + "\r\n" + file.FullName;
                                    }
                                }
                            }

                        }
                    }
                }

                intTotalAttachments = intFileCount;

                return strFiles;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "DocumentProcess.GetAttachmentsInfoString");
            }

            return null;
        }
    

        /// <summary>
        /// Processes the queued files in dictionary order, checking for cancellation before each
        /// one. On cancellation it sets e.Cancel and stops, so the remaining files are left
        /// untouched.
        /// </summary>
        public static void ToPDF(
            ref BackgroundWorker BackgroundWorker1,
            ref DoWorkEventArgs e,
            System.Windows.Forms.Label lbl)
        {
            try
            {
                string strInputFile = "";
                string strOutputFile = "";
                string strFileProcessing = "";

                int intFileCounter = 0;

                foreach (var objFileParameter in mGlobal.PDFParameters.dicFiles.Values)
                {
                    intFileCounter++;

                    strOutputFile = "";
                    // Reset on every pass so that a path produced for an earlier file cannot
                    // trigger grayscale conversion for the current one.
                    strFileProcessing = "";

                    if (BackgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    strInputFile = objFileParameter.SourceFile;
                    strOutputFile = objFileParameter.OutputFile;

                    string strFileName = fncGetFileName(strInputFile);
                    // Builds the progress caption, for example "2 of 5 (report.pdf)", with the
                    // name shortened by GetFileName30characters after DecodeWindowFileName.
                    string strCount = Conversions.ToString(intFileCounter) + " of " + Conversions.ToString(mGlobal.PDFParameters.dicFiles.Count) + " (" + GetFileName30characters(DecodeWindowFileName(strFileName)) + ")";

                    // The 1-based file index is passed as the progress value, and a
                    // ControlWithText carries the caption, the total and the raw file name to the
                    // ProgressChanged handler.
                    BackgroundWorker1.ReportProgress(intFileCounter, new mFileHandling.ControlWithText(strCount, mGlobal.PDFParameters.dicFiles.Count, false, strFileName));

                    // Grayscale runs only when the watermark step returns true and also produced a
                    // final path. A file rejected by TryPasswordProtectedPdf returns true but
                    // leaves the path empty, so it is skipped.
                    if (ProcessWatermarkAction(strInputFile, strOutputFile, ref strFileProcessing) && string.Compare(strFileProcessing, "") != 0)
                    {
                        LorsaRix.PdfStamperHelper.mPdfMerger.SetGrayscalePdf(strFileProcessing);
                    }
                }

            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "FileToPDFMain.ToPDF");
            }
        }

        /// <summary>
        /// Watermarks only files that TryPasswordProtectedPdf accepts, then renames the output
        /// through RenameOutputTmpToPdf whatever ApplyWatermark returned. For a rejected file,
        /// strFinalPdfPath is left unchanged and the result stays true.
        /// </summary>
        public static bool ProcessWatermarkAction(string strSourcePdfFile, string strOutputPDFFile, ref string strFinalPdfPath)
        {
            try
            {
                bool bApplyWatermark = true;

                if (mPdfMerger.TryPasswordProtectedPdf(strSourcePdfFile) == true)
                {
                    bApplyWatermark = ApplyWatermark(strSourcePdfFile, strOutputPDFFile, mGlobal.PDFWatermark);

                    strFinalPdfPath = RenameOutputTmpToPdf(strOutputPDFFile);
                }
                return bApplyWatermark;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "FileToPDFMain.ProcessWatermarkAction");
            }

            return false;
        }

        /// <summary>
        /// First decides whether the settings allow a watermark, then writes it to strOutputPDF
        /// with PdfManipulation2. An image watermark needs a non-empty image path. A text watermark
        /// needs non-null lines that are not blank after joining and trimming. Any other type
        /// returns false. The return value reports that decision, not the outcome of the Add call.
        /// </summary>
        public static bool ApplyWatermark(string strSourcePDF, string strOutputPDF, sPDFWatermark PDFWatermark)
        {
            try
            {
                bool bCanApplyWatermark = false;

                string strPdfName = "";

                PdfManipulation2 clsPdfManipulation = new PdfManipulation2();

                bool bOutCanApplyWatermark = true;

                if (PDFWatermark.WatermarkType == enWatermarkType.eWatermarkImage)
                {
                    if (string.Compare(PDFWatermark.WatermarkImagePath, "") != 0)
                    {
                        bCanApplyWatermark = true;
                    }
                }
                else if (PDFWatermark.WatermarkType == enWatermarkType.eWatermarkText)
                {
                    if (PDFWatermark.watermarkText != null)
                    {
                        // Lines like {"  ", ""} join to "  \r\n" and trim to "", so
                        // whitespace-only text counts as no watermark.
                        string strTempWatermark = string.Join("\r\n", PDFWatermark.watermarkText).Trim();

                        if (string.Compare(strTempWatermark, "") != 0)
                        {
                            bCanApplyWatermark = true;
                        }
                    }
                }

                bCanApplyWatermark = bCanApplyWatermark && bOutCanApplyWatermark;

                bool bProcess = bCanApplyWatermark;

                if (bCanApplyWatermark)
                {

                    strPdfName = strOutputPDF;

                    // The opacity is stored as a percentage and converted to a 0–1 fraction, so 40
                    // becomes 0.4. The same value is used for image watermarks.
                    float fltFontOpacity = PDFWatermark.watermarkFontOpacity / 100.0f;


                    if (PDFWatermark.WatermarkType == enWatermarkType.eWatermarkImage)
                    {
                        clsPdfManipulation.AddWatermarkImage(strSourcePDF, strPdfName, PDFWatermark.WatermarkImagePath, fltFontOpacity);
                    }
                    else if (PDFWatermark.WatermarkType == enWatermarkType.eWatermarkText)
                    {
                        clsPdfManipulation.AddWatermarkText(
                            strSourcePDF,
                            strPdfName,
                            PDFWatermark.watermarkText,
                            PDFWatermark.Font,
                            PDFWatermark.watermarkFontSize,
                            PDFWatermark.watermarkFontColor,
                            fltFontOpacity,
                            PDFWatermark.watermarkRotation);
                    }

                }

                clsPdfManipulation = null;

                return bProcess;
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "FileToPDFMerger.ApplyWatermarkOrPassword");
            }

            return false;
        }

        public static void OpenHelpPDFFile()
        {
            try
            {
                // The manual is expected next to the executable; fncClearEndSlash avoids a doubled
                // backslash when the folder path already ends in one.
                string strPath = fncClearEndSlash(GetAppFolderPath()) + "\\PdfStamperManual.pdf";

                // A missing manual is silently ignored, with no message.
                if (My.MyProject.Computer.FileSystem.FileExists(strPath) == true)
                {
                    ExecuteShell(strPath);
                }
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "Toolbar.cmdHelpTopics.Click");
            }
        }



        /// <summary>
        /// Sets up the shared watermark settings only while the trial is not over; otherwise
        /// mGlobal.PDFWatermark is left as it was.
        /// </summary>
        public static void InitializeWatermarkSecurity()
        {
            try
            {
                if (LorsaRix.PdfStamperHelper.mLicense.IsTrialOver() == false)
                {
                    string strWatermarkFile = "";

                    if (string.Compare(Strings.Trim(LorsaRix.PdfStamperHelper.mGlobal.objGlobalSettings.DefaultTemplateWatermark1), "") != 0)
                    {
                        // Builds <templates folder>\<DefaultTemplateWatermark1>.wprofile; the
                        // template name is used exactly as stored, without its surrounding
                        // whitespace trimmed.
                        strWatermarkFile = LorsaRix.PdfStamperHelper.mFileHandling.fncClearEndSlash(LorsaRix.PdfStamperHelper.mSecurityWatermark.GetTemplatesFolder()) + "\\" + LorsaRix.PdfStamperHelper.mGlobal.objGlobalSettings.DefaultTemplateWatermark1 + ".wprofile";

                        LorsaRix.PdfStamperHelper.mGlobal.PDFWatermark = LorsaRix.PdfStamperHelper.mTemplatesWatermark.LoadTemplateWatermark(strWatermarkFile);
                    }
                    else
                    {
                        // With no default template set, the watermark falls back to a
                        // default-initialised sPDFWatermark.
                        LorsaRix.PdfStamperHelper.mGlobal.PDFWatermark = new LorsaRix.PdfStamperHelper.mSecurityWatermark.sPDFWatermark();
                    }
                }
            }
            catch (Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, Information.Err().Number, Information.Erl(), "DocumentProcess.InitializeWatermarkSecurity");
            }
        }
    }
}
