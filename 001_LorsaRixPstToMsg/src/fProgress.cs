using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PstToMsgHelper;
using Redemption;

namespace LorsaRix.PstToMsg
{
    /// <summary>
    /// Saves messages as .msg files on a BackgroundWorker: the checked messages of colItems
    /// (ExportSingleStore), or every message of each checked folder of colFoldersCollection,
    /// restricted by SQL when it is set, into "&lt;store file name&gt;\&lt;folder path&gt;" under
    /// the chosen folder (ExportMultipleStores). Shows progress, offers Cancel, closes when done.
    /// </summary>
    public class fProgress : Form
    {
        public string SQL = "";
        internal Label lblStatus;
        internal ProgressBar pbMessages;
        internal Button cmdCancel;
        internal BackgroundWorker BackgroundWorker1;

        public fProgress()
        {
            this.lblStatus = new Label { Location = new Point(12, 12), Size = new Size(440, 20), AutoEllipsis = true };
            this.pbMessages = new ProgressBar { Location = new Point(12, 40), Size = new Size(440, 20) };
            this.cmdCancel = new Button { Location = new Point(352, 72), Size = new Size(100, 28), Text = "&Cancel" };
            this.BackgroundWorker1 = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            this.ClientSize = new Size(464, 112);
            this.Controls.AddRange(new Control[] { this.lblStatus, this.pbMessages, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox = false;
            this.Text = "Saving messages as MSG";
            this.cmdCancel.Click += (sender, e) => { this.cmdCancel.Enabled = false; this.BackgroundWorker1.CancelAsync(); };
            this.BackgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.BackgroundWorker1.ProgressChanged += (sender, e) => { this.lblStatus.Text = Conversions.ToString(e.UserState); this.pbMessages.Value = Math.Min(e.ProgressPercentage, 100); };
            this.BackgroundWorker1.RunWorkerCompleted += (sender, e) => this.Close();
            this.Shown += (sender, e) => this.BackgroundWorker1.RunWorkerAsync();
        }

        /// <summary>Each message to save, with the folder it goes into.</summary>
        private IEnumerable<KeyValuePair<RDOMail, string>> GetMessages()
        {
            if (mGlobal.WorkMode == mGlobal.eBatchMode.ExportSingleStore)
            {
                RDOSession objSession = (RDOSession)mRedemption.objRdoSessionCollection[mGlobal.strCurrentPstPath];
                foreach (KeyValuePair<string, string> objItem in mMain.colItems)
                {
                    yield return new KeyValuePair<RDOMail, string>(objSession.GetMessageFromID(objItem.Key, objItem.Value, Missing.Value), mGlobal.strMsgDestinationFolder);
                }
                yield break;
            }
            foreach (KeyValuePair<string, Dictionary<string, string>> objStore in mMain.colFoldersCollection)
            {
                RDOSession objSession = (RDOSession)mRedemption.objRdoSessionCollection[objStore.Key];
                foreach (string strFolderPath in objStore.Value.Keys)
                {
                    RDOFolder objFolder = objSession.GetFolderFromPath(strFolderPath);
                    if (objFolder == null)
                    {
                        continue;
                    }
                    string strOutputFolder = Path.Combine(new[] { mGlobal.strMsgDestinationFolder, GetSafeName(Path.GetFileNameWithoutExtension(mFileHandling.fncGetFileName(objStore.Key))) }
                        .Concat(strFolderPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Select(GetSafeName)).ToArray());
                    RDOItems objItems = string.IsNullOrEmpty(SQL) ? objFolder.Items : objFolder.Items.Restrict(SQL);
                    foreach (RDOMail objMail in objItems)
                    {
                        yield return new KeyValuePair<RDOMail, string>(objMail, strOutputFolder);
                    }
                }
            }
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                List<KeyValuePair<RDOMail, string>> lstMessages = GetMessages().ToList();
                for (int i = 0; i < lstMessages.Count; i++)
                {
                    if (this.BackgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    this.BackgroundWorker1.ReportProgress(100 * i / lstMessages.Count, "Saving " + (i + 1) + " of " + lstMessages.Count + ": " + lstMessages[i].Key.Subject);
                    Directory.CreateDirectory(lstMessages[i].Value);
                    lstMessages[i].Key.SaveAs(GetMsgFileName(lstMessages[i].Value, lstMessages[i].Key.Subject), 1035);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fProgress.BackgroundWorker1_DoWork");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>The text with each character that a file name cannot hold replaced by "_".</summary>
        internal static string GetSafeName(string strText)
        {
            char[] arrInvalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string(strText.Select(c => arrInvalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray()).Trim().TrimEnd('.');
        }

        /// <summary>
        /// "&lt;folder&gt;\&lt;subject&gt;.msg" for a subject safe for a file name (at most 100
        /// characters; "(no subject)" when empty); "subject (2).msg" and so on when that file exists.
        /// </summary>
        internal static string GetMsgFileName(string strFolder, string strSubject)
        {
            string strName = Strings.Left(GetSafeName(strSubject ?? ""), 100).Trim();
            if (strName == "")
            {
                strName = "(no subject)";
            }
            string strFile = Path.Combine(strFolder, strName + ".msg");
            for (int i = 2; File.Exists(strFile); i++)
            {
                strFile = Path.Combine(strFolder, strName + " (" + i + ").msg");
            }
            return strFile;
        }
    }
}
