/*
 * Drives the save-as-PDF options dialog. Before each form opens, a fresh cSettings is read into
 * mGlobal.objGlobalSettings, as the program's start does. The tests check the first-start defaults
 * and that Convert stores every choice so a second dialog shows it again. They also check that
 * Browse picks a folder, that check boxes enable their dependent controls, and how ReadSettings
 * treats a missing or partly unknown settings file.
 */
using System.IO;
using LorsaRix.PdfHeaderFooterAdder;
using LorsaRix.PdfHeaderFooterAdderLib;
using Xunit;

namespace LorsaRix.Tests.PdfHeaderFooterAdder
{
    public class fSaveFilesAsPdfTests
    {
        static fSaveFilesAsPdf OpenDialog()
        {
            // As Main joins them: settings created and read, then the dialog shown.
            mGlobal.objGlobalSettings = new cSettings();
            mGlobal.objGlobalSettings.ReadSettings();
            fSaveFilesAsPdf objForm = new fSaveFilesAsPdf();
            objForm.Show();
            return objForm;
        }

        [Fact]
        public void FirstStartShowsTheDefaults()
        {
            TestAppData.UseNewFolder();
            using (fSaveFilesAsPdf objForm = OpenDialog())
            {
                Assert.True(objForm.optOriginalFile.Checked);
                Assert.True(objForm.optFileNameTop.Checked);
                Assert.True(objForm.optTop.Checked);
                // At first start no add-on is switched on, and the caption and destination below
                // start empty.
                Assert.False(objForm.chkAddPageNumber.Checked || objForm.chkAddFooterCaption.Checked || objForm.chkPrintFileNameInHeader.Checked);
                Assert.False(objForm.chkIgnorePassword.Checked || objForm.chkPDFGrayscale.Checked);
                Assert.Equal("", objForm.tbFooterCaption.Text);
                Assert.Equal("", objForm.tbDestinationFolder.Text);
            }
        }

        [Fact]
        public void ReprocessStoresEveryOptionForTheNextStart()
        {
            string strFolder = TestAppData.UseNewFolder();
            using (fSaveFilesAsPdf objForm = OpenDialog())
            {
                // Every option is set away from its default, so the reopened dialog can only show
                // it if it was stored.
                objForm.optCustomFolder.Checked = true;
                objForm.tbDestinationFolder.Text = strFolder;
                objForm.chkPrintFileNameInHeader.Checked = true;
                objForm.optFileNameBottom.Checked = true;
                objForm.chkIgnorePassword.Checked = true;
                objForm.chkAddPageNumber.Checked = true;
                objForm.optRight.Checked = true;
                objForm.chkAddFooterCaption.Checked = true;
                // The caption holds an equals sign, the same sign the settings file puts between
                // name and value, and it must come back whole.
                objForm.tbFooterCaption.Text = "ACME = Corp";
                objForm.chkPDFGrayscale.Checked = true;
                // Convert stores the choices and ends with DialogResult.OK; the using block
                // disposes the form before the next one reads the settings back.
                objForm.cmdConvert.PerformClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, objForm.DialogResult);
            }
            using (fSaveFilesAsPdf objForm = OpenDialog())
            {
                Assert.True(objForm.optCustomFolder.Checked);
                Assert.Equal(strFolder, objForm.tbDestinationFolder.Text);
                Assert.True(objForm.chkPrintFileNameInHeader.Checked && objForm.optFileNameBottom.Checked);
                Assert.True(objForm.chkIgnorePassword.Checked && objForm.chkPDFGrayscale.Checked);
                // Enabled state follows the stored check boxes after reload: the page-number group
                // and the caption box are enabled again.
                Assert.True(objForm.chkAddPageNumber.Checked && objForm.optRight.Checked && objForm.gbPageNumber.Enabled);
                Assert.True(objForm.chkAddFooterCaption.Checked && objForm.tbFooterCaption.Enabled);
                Assert.Equal("ACME = Corp", objForm.tbFooterCaption.Text);
            }
        }

        [Fact]
        public void BrowsePicksTheFolderAndChoosesSaveInFolder()
        {
            string strFolder = TestAppData.UseNewFolder();
            using (fSaveFilesAsPdf objForm = OpenDialog())
            {
                // SelectedPath is set first, so answering the folder dialog with OK returns this
                // folder.
                objForm.FBD.SelectedPath = strFolder;
                // Picking a folder also switches the output to the custom folder option.
                TestAppData.AnswerDialogs(() => objForm.cmdBrowse.PerformClick(), "OK");
                Assert.True(objForm.optCustomFolder.Checked);
                Assert.Equal(strFolder, objForm.tbDestinationFolder.Text);
            }
        }

        [Fact]
        public void CheckBoxesEnableTheirOptions()
        {
            TestAppData.UseNewFolder();
            using (fSaveFilesAsPdf objForm = OpenDialog())
            {
                // Both dependent controls start disabled because their check boxes start cleared.
                Assert.False(objForm.gbPageNumber.Enabled);
                Assert.False(objForm.tbFooterCaption.Enabled);
                objForm.chkAddPageNumber.Checked = true;
                objForm.chkAddFooterCaption.Checked = true;
                Assert.True(objForm.gbPageNumber.Enabled);
                Assert.True(objForm.tbFooterCaption.Enabled);
                // Clearing the box disables its group again.
                objForm.chkAddPageNumber.Checked = false;
                Assert.False(objForm.gbPageNumber.Enabled);
            }
        }

        [Fact]
        public void SettingsFileMissingGivesDefaultsAndUnknownLinesAreIgnored()
        {
            TestAppData.UseNewFolder();
            cSettings objSettings = new cSettings();
            objSettings.ReadSettings();
            // Reading without a file creates no file and leaves intOutputChoice at 0.
            Assert.False(File.Exists(cSettings.GetSettingsFile()));
            Assert.Equal(0, objSettings.intOutputChoice);
            Directory.CreateDirectory(Path.GetDirectoryName(cSettings.GetSettingsFile()));
            // One known key, one unknown key and a line without an equals sign: only the first
            // changes a value, and the other two raise no error.
            File.WriteAllLines(cSettings.GetSettingsFile(), new[] { "intOutputChoice=2", "noSuchOption=1", "not a setting" });
            objSettings.ReadSettings();
            Assert.Equal(2, objSettings.intOutputChoice);
        }
    }
}
