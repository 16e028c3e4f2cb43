/*
 * The main window collects PDF paths in a list. On Stamp it asks for options in a modal dialog
 * and, only if that dialog returns OK, refills the shared file table from the list. It then shows
 * the progress window modally, which runs the work. Each table entry is keyed by its source path,
 * with an output name ending in .tmp. The output choice in the shared settings decides whether
 * that name is the source itself or a file of the same name in the destination folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PdfStamperHelper;

namespace LorsaRix.PdfStamper
{
    /// <summary>The main window: the PDF files to stamp, the options dialog that starts the run, and Help.</summary>
    public class fMain : Form
    {
        internal ListBox lstFiles;
        internal Button cmdAddFiles;
        internal Button cmdProcess;
        internal Button cmdHelp;
        internal OpenFileDialog OFD;

        public fMain()
        {
            this.lstFiles = new ListBox { Location = new Point(12, 12), Size = new Size(560, 300), HorizontalScrollbar = true };
            this.cmdAddFiles = new Button { Location = new Point(12, 322), Size = new Size(130, 30), Text = "&Add PDF files..." };
            this.cmdProcess = new Button { Location = new Point(300, 322), Size = new Size(130, 30), Text = "&Stamp..." };
            this.cmdHelp = new Button { Location = new Point(442, 322), Size = new Size(130, 30), Text = "&Help" };
            this.OFD = new OpenFileDialog { Filter = "PDF files (*.pdf)|*.pdf", Multiselect = true, Title = "Choose the PDF files to stamp" };
            this.ClientSize = new Size(584, 364);
            this.Controls.AddRange(new Control[] { this.lstFiles, this.cmdAddFiles, this.cmdProcess, this.cmdHelp });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PDF Stamper";
            this.cmdAddFiles.Click += new EventHandler(this.cmdAddFiles_Click);
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdHelp.Click += (sender, e) => mMain.OpenHelpPDFFile();
        }

        private void cmdAddFiles_Click(object sender, EventArgs e)
        {
            if (this.OFD.ShowDialog() == DialogResult.OK)
            {
                foreach (string strFile in this.OFD.FileNames)
                {
                    // Skips paths already listed, so picking a file twice keeps one entry. The
                    // check is exact, so a path that differs only in case is added again.
                    if (!this.lstFiles.Items.Contains(strFile))
                    {
                        this.lstFiles.Items.Add(strFile);
                    }
                }
            }
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            try
            {
                // Err is cleared on entry. In the catch it is set from the exception so its
                // description and number describe that exception, then cleared after the message.
                ProjectData.ClearProjectError();
                using (fSaveFilesAsPdf frmOptions = new fSaveFilesAsPdf())
                {
                    // Cancelling the options dialog leaves the table untouched. The using disposes
                    // the dialog before the run starts.
                    if (frmOptions.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                mMain.InitializeWatermarkSecurity();
                // The table is cleared first so files of an earlier run are not processed again.
                // The indexer would overwrite a repeated path rather than throw.
                mGlobal.PDFParameters.dicFiles.Clear();
                foreach (string strFile in this.lstFiles.Items)
                {
                    // For example, with choice 2 and destination D:\out, C:\docs\a.pdf gets
                    // D:\out\a.pdf.tmp; with choice 0 or 1 it gets C:\docs\a.pdf.tmp.
                    mGlobal.PDFParameters.dicFiles[strFile] = new mGlobal.cFileInfo { SourceFile = strFile, OutputFile = GetOutputFile(strFile) + ".tmp" };
                }
                // The progress window is reachable through mMain while it is open. It is reset to
                // null once ShowDialog returns on its close.
                mMain.frmProgress = new fProgress();
                mMain.frmProgress.ShowDialog();
                mMain.frmProgress = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.cmdProcess_Click");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Where the stamped file goes: over the original (choice 0, and 1 where the original is
        /// kept as .backup.pdf) or into the chosen folder (choice 2).
        /// </summary>
        internal static string GetOutputFile(string strSourceFile)
        {
            // Only choice 2 changes the folder; any other value keeps the source path. An empty
            // destination folder yields the bare file name, for example "a.pdf".
            if (mGlobal.objGlobalSettings.intOutputChoice == 2)
            {
                return Path.Combine(mGlobal.objGlobalSettings.FolderDestinationFolder, mFileHandling.fncGetFileName(strSourceFile));
            }
            return strSourceFile;
        }
    }
}
