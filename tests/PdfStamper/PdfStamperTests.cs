/*
 * Runs the PDF stamper end to end through its static mGlobal state. StartLikeMain reads settings
 * and sets up licensing as the program's start does, and profiles are saved as .wprofile files in
 * the templates folder. RunBatch then fills mGlobal.PDFParameters.dicFiles and runs fProgress,
 * whose background worker stamps each file and reports progress text. The tests cover the options
 * dialog's profile list, warnings and stored choices, text and image stamps, output choices,
 * grayscale, locked and broken input, and the end of the trial. They also cover the help manual
 * and attachment listing; each test starts in a new folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorsaRix.PdfStamper;
using LorsaRix.PdfStamperHelper;
using Xunit;
using static LorsaRix.Tests.PdfStamper.StamperTestFiles;

namespace LorsaRix.Tests.PdfStamper
{
    public class PdfStamperTests
    {
        /// <summary>What Main does before it shows fMain: settings read, trial marked, licence checked.</summary>
        static string StartLikeMain()
        {
            string strFolder = TestAppData.UseNewFolder();
            // dicFiles and PDFWatermark are static and would otherwise carry over from an earlier
            // test.
            mGlobal.PDFParameters.dicFiles = new Dictionary<string, mGlobal.cFileInfo>();
            mGlobal.PDFWatermark = new mSecurityWatermark.sPDFWatermark();
            mGlobal.objGlobalSettings = new cSettings();
            mGlobal.objGlobalSettings.ReadSettings();
            mLicense.subMarkItem(false);
            mLicense.subGetLicense();
            // The folder is returned so the test can create its PDFs and pictures in it.
            return strFolder;
        }

        /// <summary>Fills dicFiles as fMain does and runs the batch in fProgress; returns the progress texts.</summary>
        static List<string> RunBatch(params string[] arrFiles)
        {
            // Rerunning this before each batch lets a profile saved, or a default chosen, after
            // StartLikeMain take effect in the batch.
            mMain.InitializeWatermarkSecurity();
            // Clearing first keeps files from an earlier batch in the same test out of this one.
            mGlobal.PDFParameters.dicFiles.Clear();
            foreach (string strFile in arrFiles)
            {
                // The source path is the key; output goes to the name from fMain.GetOutputFile
                // plus .tmp, and later checks find only the final names, so the .tmp file does not
                // remain.
                mGlobal.PDFParameters.dicFiles[strFile] = new mGlobal.cFileInfo { SourceFile = strFile, OutputFile = fMain.GetOutputFile(strFile) + ".tmp" };
            }
            List<string> lstProgress = new List<string>();
            using (fProgress frmProgress = new fProgress())
            {
                // Each ProgressChanged hands over a ControlWithText whose text is collected, for
                // example 1 of 2 (a.pdf).
                frmProgress.BackgroundWorker1.ProgressChanged += (s, e) => lstProgress.Add(((mFileHandling.ControlWithText)e.UserState).strText);
                // ShowDialog returns only once the form has closed, so the list is complete when
                // it is returned.
                frmProgress.ShowDialog();
            }
            return lstProgress;
        }

        static fSaveFilesAsPdf OpenOptions()
        {
            fSaveFilesAsPdf objForm = new fSaveFilesAsPdf();
            objForm.Show();
            return objForm;
        }

        [Fact]
        public void MainStartsTheTrialAndShowsTheMainWindow()
        {
            TestAppData.UseNewFolder();
            bool blnShown = false;
            // The WinForms timer ticks on the UI thread while Main runs its message loop; closing
            // the main window once it is visible lets Main return.
            Timer objTimer = new Timer { Interval = 200 };
            objTimer.Tick += (s, e) =>
            {
                if (mMain.frmMain != null && mMain.frmMain.Visible)
                {
                    blnShown = true;
                    mMain.frmMain.Close();
                }
            };
            objTimer.Start();
            mMain.Main();
            objTimer.Stop();
            Assert.True(blnShown);
            // The first start writes Trial.dat, and the full trial remains.
            Assert.True(File.Exists(Path.Combine(cSettings.GetAppDataFolder(), "Trial.dat")));
            Assert.Equal(mLicense.TrialDays, mLicense.GetTrialDaysLeft());
            Assert.False(mLicense.IsTrialOver());
        }

        [Fact]
        public void OptionsDialogCreatesEditsRemovesProfilesAndStoresTheChoices()
        {
            StartLikeMain();
            using (fSaveFilesAsPdf objForm = OpenOptions())
            {
                // Cancelling the first dialog opens no second one, so only one dialog shows.
                Assert.Equal(1, TestAppData.AnswerDialogs(() => objForm.cbNewWatermark.PerformClick(), "Cancel", "Cancel").Length);
                // OK then Save passes through two dialogs and saves a text profile under the name
                // Profile1.
                Assert.Equal(2, TestAppData.AnswerDialogs(() => objForm.cbNewWatermark.PerformClick(), "OK", "Save").Length);
                Assert.Equal(new object[] { "Profile1" }, objForm.lbTemplatesWatermark.Items.Cast<object>());
                mSecurityWatermark.sPDFWatermark objSaved = mTemplatesWatermark.LoadTemplateWatermark(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), "Profile1.wprofile"));
                Assert.Equal(mSecurityWatermark.enWatermarkType.eWatermarkText, objSaved.WatermarkType);

                objForm.lbTemplatesWatermark.SelectedIndex = 0;
                // Editing the selected profile opens only the dialog answered with Save.
                Assert.Equal(1, TestAppData.AnswerDialogs(() => objForm.cbEditWatermark.PerformClick(), "Save").Length);

                // Remove asks nothing and deletes both the list entry and the profile file.
                objForm.cbRemoveWatermark.PerformClick();
                Assert.Empty(objForm.lbTemplatesWatermark.Items);
                Assert.False(File.Exists(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), "Profile1.wprofile")));

            }
            // A profile saved while no form is open appears in the next form's list.
            SaveProfile("Draft", TextProfile("DRAFT"));
            using (fSaveFilesAsPdf objForm = OpenOptions())
            {
                objForm.lbTemplatesWatermark.SelectedIndex = 0;
                objForm.optBackUpFile.Checked = true;
                objForm.chkPDFGrayscale.Checked = true;
                objForm.chkIgnorePassword.Checked = true;
                objForm.cmdConvert.PerformClick();
                Assert.Equal(DialogResult.OK, objForm.DialogResult);
            }
            // Only settings are reread and the folder is kept, so the third form shows what the
            // second one stored.
            StartLikeMain_KeepingFolder();
            using (fSaveFilesAsPdf objForm = OpenOptions())
            {
                Assert.Equal("Draft", objForm.lbTemplatesWatermark.Text);
                Assert.True(objForm.optBackUpFile.Checked && objForm.chkPDFGrayscale.Checked && objForm.chkIgnorePassword.Checked);
            }
        }

        static void StartLikeMain_KeepingFolder()
        {
            mGlobal.objGlobalSettings = new cSettings();
            mGlobal.objGlobalSettings.ReadSettings();
        }

        [Fact]
        public void OptionsDialogWarnsAndStaysOpen()
        {
            string strFolder = StartLikeMain();
            using (fSaveFilesAsPdf objForm = OpenOptions())
            {
                // No profile exists yet, so Convert warns and the dialog stays open.
                objForm.cmdConvert.PerformClick();
                Assert.StartsWith("You need to define at least one", objForm.lblWarning.Text);

            }
            // A .bak file beside the profiles and an upper-case extension test how the list is
            // filled: only the two profiles appear, whatever the case of .wprofile.
            File.WriteAllText(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), "Old.wprofile.bak"), "");
            SaveProfile("Draft", TextProfile("DRAFT"));
            SaveProfile("UPPER", TextProfile("X"));
            File.Move(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), "UPPER.wprofile"), Path.Combine(mSecurityWatermark.GetTemplatesFolder(), "UPPER.WPROFILE"));
            using (fSaveFilesAsPdf objForm = OpenOptions())
            {
                objForm.cmdConvert.PerformClick();
                // The items are sorted here so the test does not depend on the order the folder is
                // listed in.
                Assert.Equal(new[] { "Draft", "UPPER" }, objForm.lbTemplatesWatermark.Items.Cast<string>().OrderBy(s => s));
                // With profiles present but none chosen, a different warning shows.
                Assert.StartsWith("You need to choose a watermark profile", objForm.lblWarning.Text);

                objForm.lbTemplatesWatermark.Text = "Draft";
                objForm.optCustomFolder.Checked = true;
                // A custom folder with an empty path is refused with its own warning.
                objForm.tbDestinationFolder.Text = "";
                objForm.cmdConvert.PerformClick();
                Assert.StartsWith("Please choose a destination folder", objForm.lblWarning.Text);

                // Browse switches to the custom folder option even though the original-file option
                // was chosen.
                objForm.optOriginalFile.Checked = true;
                objForm.FBD.SelectedPath = strFolder;
                TestAppData.AnswerDialogs(() => objForm.cmdBrowse.PerformClick(), "OK");
                Assert.True(objForm.optCustomFolder.Checked);
                Assert.Equal(strFolder, objForm.tbDestinationFolder.Text);

                objForm.tbDestinationFolder.Text = Path.Combine(strFolder, "missing");
                objForm.cmdConvert.PerformClick();
                // A folder that does not exist is refused; none of the refused clicks closes the
                // dialog or writes Settings.ini.
                Assert.StartsWith("The folder you had entered is not valid", objForm.lblWarning.Text);
                Assert.NotEqual(DialogResult.OK, objForm.DialogResult);
                Assert.False(File.Exists(Path.Combine(cSettings.GetAppDataFolder(), "Settings.ini")));
            }
        }

        [Fact]
        public void TextProfileStampsEveryPageIntoTheChosenFolder()
        {
            string strFolder = StartLikeMain();
            // Output goes to a separate folder so the originals can be compared with the stamped
            // copies.
            string strOut = Directory.CreateDirectory(Path.Combine(strFolder, "out")).FullName;
            string[] arrFiles = { MakePdf(strFolder, "a.pdf", 2), MakePdf(strFolder, "b.pdf", 3) };
            SaveProfile("Draft", TextProfile("DRAFT", "COPY"));
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Draft";
            // Choice 2 writes to FolderDestinationFolder, 1 keeps a backup (see the backup test),
            // and the value StartLikeMain leaves overwrites the originals (see the image test).
            mGlobal.objGlobalSettings.intOutputChoice = 2;
            mGlobal.objGlobalSettings.FolderDestinationFolder = strOut;
            mGlobal.objGlobalSettings.WriteSettings();
            using (fMain frmMain = new fMain())
            {
                frmMain.Show();
                frmMain.lstFiles.Items.AddRange(arrFiles);
                // Processing shows one dialog, answered with Reprocess, and then runs the batch.
                Assert.Equal(1, TestAppData.AnswerDialogs(() => frmMain.cmdProcess.PerformClick(), "Reprocess").Length);
            }
            foreach (string strName in new[] { "a.pdf", "b.pdf" })
            {
                string[] arrPages = PageContents(Path.Combine(strOut, strName));
                // Each page holds both lines as PDF string operands, the blue 0,0,255 colour as
                // the fill 0 0 1 rg, and the 45 degree turn as a matrix with cos 45 = sin 45 ≈
                // 0.70711.
                Assert.All(arrPages, p => Assert.Contains("(DRAFT)", p));
                Assert.All(arrPages, p => Assert.Contains("(COPY)", p));
                Assert.All(arrPages, p => Assert.Contains("0 0 1 rg", p));
                Assert.All(arrPages, p => Assert.Contains("0.70711 0.70711 -0.70711 0.70711", p));
                // The original files keep no stamp in this mode.
                Assert.DoesNotContain("DRAFT", PageContents(Path.Combine(strFolder, strName))[0]);
            }
            // Only the stamped files land in the output folder, under their own names.
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, Directory.GetFiles(strOut).Select(Path.GetFileName).OrderBy(s => s));
        }

        [Fact]
        public void ImageProfileOverwritesTheOriginals()
        {
            string strFolder = StartLikeMain();
            mSecurityWatermark.sPDFWatermark objProfile = new mSecurityWatermark.sPDFWatermark { WatermarkType = mSecurityWatermark.enWatermarkType.eWatermarkImage, WatermarkImagePath = MakePng(strFolder), watermarkFontOpacity = 30 };
            SaveProfile("Logo", objProfile);
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Logo";
            string[] arrFiles = { MakePdf(strFolder, "a.pdf", 2), MakePdf(strFolder, "b.pdf", 1) };
            List<string> lstProgress = RunBatch(arrFiles);
            // There is one progress text per file, in dicFiles order, giving its position, the
            // total and the file name.
            Assert.Equal(new[] { "1 of 2 (a.pdf)", "2 of 2 (b.pdf)" }, lstProgress);
            // Do is the PDF operator that paints an XObject, so each page draws the picture.
            Assert.All(arrFiles.SelectMany(PageContents), p => Assert.Contains(" Do", p));
            // The originals are overwritten in place, and no backup or .tmp file remains beside
            // them.
            Assert.Equal(new[] { "a.pdf", "b.pdf", "logo.png" }, Directory.GetFiles(strFolder).Select(Path.GetFileName).OrderBy(s => s));
        }

        [Fact]
        public void MissingPictureLeavesTheOriginalsAsTheyWere()
        {
            string strFolder = StartLikeMain();
            // The picture path is set in the profile, but the file is not created yet.
            string strPicture = Path.Combine(strFolder, "logo.png");
            SaveProfile("Logo", new mSecurityWatermark.sPDFWatermark { WatermarkType = mSecurityWatermark.enWatermarkType.eWatermarkImage, WatermarkImagePath = strPicture, watermarkFontOpacity = 30 });
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Logo";
            string strFile = MakePdf(strFolder, "a.pdf", 2);
            byte[] arrBefore = File.ReadAllBytes(strFile);
            // The missing picture shows one dialog titled Error; the file keeps its exact bytes
            // and nothing else is written.
            Assert.Equal(new[] { "Error" }, TestAppData.AnswerDialogs(() => RunBatch(strFile), "OK"));
            Assert.Equal(arrBefore, File.ReadAllBytes(strFile));
            Assert.Equal(new[] { "a.pdf" }, Directory.GetFiles(strFolder).Select(Path.GetFileName));

            // Once the picture exists, the same profile stamps the file, so the failed run left
            // nothing behind that blocks a retry.
            MakePng(strFolder);
            RunBatch(strFile);
            Assert.All(PageContents(strFile), p => Assert.Contains(" Do", p));
        }

        [Fact]
        public void BackupChoiceKeepsTheOriginalAndGrayscaleTurnsTheOutputGrey()
        {
            string strFolder = StartLikeMain();
            SaveProfile("Draft", TextProfile("DRAFT"));
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Draft";
            // Choice 1 keeps the original as name.backup.pdf and stamps the file at the original
            // path.
            mGlobal.objGlobalSettings.intOutputChoice = 1;
            // -1 switches an option on, as intIgnorePassword does below.
            mGlobal.objGlobalSettings.intPDFGrayscale = -1;
            string strFile = MakePdf(strFolder, "a.pdf", 2);
            RunBatch(strFile);
            string strBackup = Path.Combine(strFolder, "a.backup.pdf");
            // The backup keeps the red rg fill of MakePdf and no stamp.
            Assert.Contains(" rg", PageContents(strBackup)[0]);
            Assert.DoesNotContain("DRAFT", PageContents(strBackup)[0]);
            string[] arrPages = PageContents(strFile);
            Assert.Equal(2, arrPages.Length);
            // The grey output keeps both pages and uses only the grey fill operator g, even for
            // the blue stamp.
            Assert.All(arrPages, p => Assert.DoesNotContain(" rg", p));
            Assert.All(arrPages, p => Assert.Contains(" g", p));
        }

        [Fact]
        public void PasswordProtectedFileIsSkippedAndTheUserIsTold()
        {
            string strFolder = StartLikeMain();
            SaveProfile("Draft", TextProfile("DRAFT"));
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Draft";
            // With a user password the file can't be opened without it.
            string strLocked = MakePdf(strFolder, "locked.pdf", 1, "secret");
            byte[] arrLocked = File.ReadAllBytes(strLocked);
            string strOpen = MakePdf(strFolder, "open.pdf", 1);
            // One dialog reports the locked file, the batch goes on, and the open file is still
            // stamped.
            int intAnswered = TestAppData.AnswerDialogs(() => RunBatch(strLocked, strOpen), "OK").Length;
            Assert.Equal(1, intAnswered);
            Assert.Equal(arrLocked, File.ReadAllBytes(strLocked));
            Assert.Contains("(DRAFT)", PageContents(strOpen)[0]);

            mGlobal.objGlobalSettings.intIgnorePassword = -1;
            // With intIgnorePassword at -1, the locked file brings no dialog.
            Assert.Equal(0, TestAppData.AnswerDialogs(() => RunBatch(strLocked), "OK").Length);
        }

        [Fact]
        public void HelpOpensTheManualOnlyWhenItSitsBesideTheProgram()
        {
            string strFolder = TestAppData.UseNewFolder();
            // The helper returns a log path and hands back the earlier PATH in strPath, which the
            // finally block restores.
            string strLog = TestAppData.UseFakeXdgOpen(strFolder, out string strPath);
            string strManual = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfStamperManual.pdf");
            try
            {
                File.Delete(strManual);
                // With no manual beside the program no dialog shows; the sleep gives any started
                // process time to write the log before it is checked.
                Assert.Equal(0, TestAppData.AnswerDialogs(() => mMain.OpenHelpPDFFile(), "OK").Length);
                System.Threading.Thread.Sleep(500);
                Assert.False(File.Exists(strLog));

                File.WriteAllText(strManual, "%PDF-1.4");
                mMain.OpenHelpPDFFile();
                // Opening happens in another process, so the log is polled for up to 50 × 100 ms =
                // 5 seconds.
                for (int i = 0; i < 50 && !File.Exists(strLog); i++) System.Threading.Thread.Sleep(100);
                // The manual is opened by its full path.
                Assert.Equal(Path.GetFullPath(strManual), File.ReadAllText(strLog).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
                File.Delete(strManual);
            }
        }

        [Fact]
        public void AttachmentsInfoListsTheFolderAsItsCommentsSay()
        {
            string strFolder = Path.Combine(TestAppData.UseNewFolder(), "att");
            Directory.CreateDirectory(strFolder);
            // Five files: the source with different case, a plain file, ExtLst.txt, and two
            // untitled attachments whose names differ in case.
            foreach (string strName in new[] { "Source.PDF", "a.txt", "ExtLst.txt", "Untitled Attachment 1.txt", "untitled attachment 2.txt" })
            {
                File.WriteAllText(Path.Combine(strFolder, strName), "x");
            }
            int intTotal = 0;
            // The source is given in lower case, yet Source.PDF is still left out, so the match
            // ignores case; intTotal counts all 5 files while 4 are returned.
            string[] arrFiles = (string[])mMain.GetAttachmentsInfo(strFolder, ref intTotal, Path.Combine(strFolder, "source.pdf"));
            Assert.Equal(5, intTotal);
            Assert.Equal(4, arrFiles.Length);
            Assert.DoesNotContain(arrFiles, f => f.EndsWith("Source.PDF"));

            // The string form lists three files, one per CRLF line: the source and a.txt stay, and
            // of the untitled attachments only the lower-case name is kept. The count stays at 5.
            string strList = mMain.GetAttachmentsInfoString(strFolder, ref intTotal);
            Assert.Equal(5, intTotal);
            Assert.Equal(new[] { "Source.PDF", "a.txt", "untitled attachment 2.txt" }, strList.Split(new[] { "\r\n" }, StringSplitOptions.None).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal));

            // A missing folder gives an array holding one empty string and a count of 0.
            Assert.Equal(new[] { "" }, (string[])mMain.GetAttachmentsInfo(Path.Combine(strFolder, "none"), ref intTotal));
            Assert.Equal(0, intTotal);
        }

        [Fact]
        public void TrialOverLoadsNoProfileAndStampsNothing()
        {
            string strFolder = StartLikeMain();
            // A start date TrialDays ago leaves 0 days, and a licence string alone does not change
            // that, so the trial is over.
            File.WriteAllText(Path.Combine(cSettings.GetAppDataFolder(), "Trial.dat"), DateTime.Today.AddDays(-mLicense.TrialDays).ToString("yyyy-MM-dd"));
            mGlobal.objGlobalSettings.strLicenseXML = "<license>anything</license>";
            mLicense.subGetLicense();
            Assert.True(mLicense.IsTrialOver());
            SaveProfile("Draft", TextProfile("DRAFT"));
            mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = "Draft";
            string strFile = MakePdf(strFolder, "a.pdf", 1);
            byte[] arrBefore = File.ReadAllBytes(strFile);
            RunBatch(strFile);
            // No profile text was loaded into PDFWatermark, and the file keeps its bytes.
            Assert.Null(mGlobal.PDFWatermark.watermarkText);
            Assert.Equal(arrBefore, File.ReadAllBytes(strFile));

            // A start date 30 days ahead also gives 0 days left and stamps nothing.
            File.WriteAllText(Path.Combine(cSettings.GetAppDataFolder(), "Trial.dat"), DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"));
            Assert.Equal(0, mLicense.GetTrialDaysLeft());
            RunBatch(strFile);
            Assert.Equal(arrBefore, File.ReadAllBytes(strFile));
        }

        [Fact]
        public void ApplyWatermarkWritesNothingForBlankText()
        {
            string strFolder = StartLikeMain();
            string strFile = MakePdf(strFolder, "a.pdf", 1);
            string strOut = Path.Combine(strFolder, "out.pdf");
            // Text made only of blank lines, or an image with an empty path, writes no file and
            // returns false.
            Assert.False(mMain.ApplyWatermark(strFile, strOut, TextProfile(" ", "")));
            Assert.False(mMain.ApplyWatermark(strFile, strOut, new mSecurityWatermark.sPDFWatermark { WatermarkType = mSecurityWatermark.enWatermarkType.eWatermarkImage, WatermarkImagePath = "" }));
            Assert.False(File.Exists(strOut));
            // One non-blank line is enough to write the output.
            Assert.True(mMain.ApplyWatermark(strFile, strOut, TextProfile(" ", "X")));
            Assert.True(File.Exists(strOut));
        }
    }
}
