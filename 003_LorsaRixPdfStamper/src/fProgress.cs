/*
 * Drives one run on a BackgroundWorker, which starts only once the window is shown. DoWork hands
 * the worker, its event arguments and the status label to mMain.ToPDF. Progress reports update the
 * label and bar on the UI thread, and completion closes the window, which ends the caller's
 * ShowDialog. Cancel only sets the worker's cancellation request, which ToPDF has to notice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PdfStamperHelper;

namespace LorsaRix.PdfStamper
{
    /// <summary>Runs mMain.ToPDF on a BackgroundWorker, shows what it reports, and closes when the run ends.</summary>
    public class fProgress : Form
    {
        internal Label lblStatus;
        internal ProgressBar pbFiles;
        internal Button cmdCancel;
        internal BackgroundWorker BackgroundWorker1;

        public fProgress()
        {
            this.lblStatus = new Label { Location = new Point(12, 12), Size = new Size(400, 20) };
            this.pbFiles = new ProgressBar { Location = new Point(12, 40), Size = new Size(400, 20) };
            this.cmdCancel = new Button { Location = new Point(312, 72), Size = new Size(100, 28), Text = "&Cancel" };
            // Both flags are needed: without them ReportProgress and CancelAsync throw
            // InvalidOperationException.
            this.BackgroundWorker1 = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            this.ClientSize = new Size(424, 112);
            this.Controls.AddRange(new Control[] { this.lblStatus, this.pbFiles, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.Text = "Stamping PDF files";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.BackgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.BackgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorker1_ProgressChanged);
            this.BackgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // Starting on Shown rather than in the constructor means the window exists before the
            // first report arrives and before completion calls Close.
            this.Shown += (sender, e) => this.BackgroundWorker1.RunWorkerAsync();
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker objWorker = (BackgroundWorker)sender;
            // The worker and event arguments go by reference, as ToPDF's signature takes them.
            mMain.ToPDF(ref objWorker, ref e, this.lblStatus);
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                // Each report must carry a ControlWithText as its user state. Any other object
                // fails the cast and goes to the error handler instead.
                mFileHandling.ControlWithText objReport = (mFileHandling.ControlWithText)e.UserState;
                this.lblStatus.Text = objReport.strText;
                // Maximum is set before Value, and Value is clamped to the total, because a value
                // above Maximum throws. For example, a report of 7 with a total of 5 shows a full
                // bar at 5.
                this.pbFiles.Maximum = objReport.intTotal;
                this.pbFiles.Value = Math.Min(e.ProgressPercentage, objReport.intTotal);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fProgress.BackgroundWorker1_ProgressChanged");
                ProjectData.ClearProjectError();
            }
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes on every outcome, whether done, cancelled or failed, which returns control to
            // cmdProcess_Click.
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Disabled so the request is sent only once. The window stays open until the worker
            // completes.
            this.cmdCancel.Enabled = false;
            this.BackgroundWorker1.CancelAsync();
        }
    }
}
