/*
 * Drives the main window end to end against the generated store. Each test builds the window as it
 * is built at startup, loads a store through a private loader, then clicks buttons and selects
 * nodes and items, answering any dialogs with TestAppData.AnswerDialogs. Settings and trial state
 * live under a new application-data folder for each test. Saved output is checked by reading the
 * .msg files back with MsgReader.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorsaRix.PstToMsg;
using LorsaRix.PstToMsgHelper;
using Xunit;
using static LorsaRix.Tests.PstToMsg.StoreFiles;

namespace LorsaRix.Tests.PstToMsg
{
    public class fMainTests
    {
        /// <summary>
        /// Gives each call its own data folder so saved layout and trial state from earlier tests
        /// do not carry over. The filter data is static on mMain, so it is reset to its default to
        /// stop a leftover filter from narrowing the counts.
        /// </summary>
        static fMain OpenWithStore(out string strStore, out string strFolder)
        {
            strFolder = TestAppData.UseNewFolder();
            mMain.enFilterData = default(mMain.structFilterData);
            strStore = MakeStore(strFolder);
            fMain frmMain = OpenMain();
            Call(frmMain, "LoadPST", strStore);
            return frmMain;
        }

        /// <summary>
        /// The returned Message is disposable, so callers wrap it in using to release the file.
        /// </summary>
        static MsgReader.Outlook.Storage.Message ReadMsg(string strPath)
        {
            return new MsgReader.Outlook.Storage.Message(strPath);
        }

        [Fact]
        public void StartsBehindTheTrialAndRestoresTheLayout()
        {
            // With no saved settings present, the first window opens in the free edition, and the
            // layout set below is the only one saved.
            TestAppData.UseNewFolder();
            using (fMain frmMain = OpenMain())
            {
                Assert.Contains("(" + mFunctions.fncAppVersion() + ") FREE EDITION", frmMain.Text);
                frmMain.Size = new System.Drawing.Size(900, 640);
                frmMain.cbVertical.Checked = true;
                frmMain.tblMain.SplitterDistance = 300;
                frmMain.lvEmails.Columns["Col_From"].Width = 222;
                // Closing saves the size, orientation, splitter distance and column width; the
                // second window reads them back from the same folder.
                frmMain.Close();
            }
            using (fMain frmMain = OpenMain())
            {
                Assert.Equal(new System.Drawing.Size(900, 640), frmMain.Size);
                Assert.True(frmMain.cbVertical.Checked);
                // Restoring the check must also turn the right-hand split vertical, not just tick
                // the box.
                Assert.Equal(Orientation.Vertical, frmMain.tblRight.Orientation);
                Assert.Equal(300, frmMain.tblMain.SplitterDistance);
                Assert.Equal(222, frmMain.lvEmails.Columns["Col_From"].Width);
                frmMain.Close();
            }
        }

        [Fact]
        public void AddingAStoreShowsItsFoldersOnce()
        {
            using (fMain frmMain = OpenWithStore(out string strStore, out string strFolder))
            {
                // The store that OpenWithStore already loaded is loaded again. The count of two
                // below shows that the repeat adds no node and only second.pst adds one.
                Call(frmMain, "LoadPST", strStore);
                Call(frmMain, "LoadPST", MakeStore(strFolder, "second.pst"));
                Assert.Equal(2, frmMain.tvFolders.Nodes.Count);
                // A root node reads as the file name followed by its folder in parentheses.
                Assert.Equal("archive.pst (" + strFolder + ")", frmMain.tvFolders.Nodes[0].Text);
                // Top-level folders keep the file's order and show their direct message count.
                // Inbox shows 2, not 3, because the Projects message sits in a subfolder.
                Assert.Equal(new[] { "Inbox (2)", "Calendar (0)" }, frmMain.tvFolders.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Projects (1)", frmMain.tvFolders.Nodes[0].Nodes[0].Nodes[0].Text);
                // The label counts distinct stores, so the repeated load leaves it at 2.
                Assert.Equal("PSTs Opened: 2", frmMain.lblPSTsOpened.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void ChoosingAFolderAndAMessageShowsThem()
        {
            using (fMain frmMain = OpenWithStore(out string strStore, out string strFolder))
            {
                // Setting SelectedNode fires the selection handler, which fills the list in the
                // store's order.
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Inbox");
                Assert.Equal(new[] { "Quarterly report", "Lunch: it's on?" }, frmMain.lvEmails.Items.Cast<ListViewItem>().Select(i => i.Text));
                ListViewItem objItem = frmMain.lvEmails.Items[0];
                // A message with attachments gets the attachment image key. Sub-item 1 holds the
                // sender name and sub-item 5 the attachment count.
                Assert.Equal("mail_attach", objItem.ImageKey);
                Assert.Equal("Ann Lee", objItem.SubItems[1].Text);
                Assert.Equal("2", objItem.SubItems[5].Text);
                // Selecting the item fills the preview. The From line joins name and address and
                // adds the received time after "on"; the time's format is not fixed here, so only
                // the prefix is checked.
                objItem.Selected = true;
                Assert.Equal("Quarterly report", frmMain.tbSubject.Text);
                Assert.StartsWith("From: Ann Lee <ann@example.com> on ", frmMain.tbFrom.Text);
                Assert.Equal("To: Bob Stone <bob@example.com>", frmMain.tbTo.Text);
                // Sizes are the decoded byte counts: 13 for the text attachment and 8 for the
                // binary one.
                Assert.Equal("report.txt (13 bytes), logo.png (8 bytes)", frmMain.tbAttachments.Text);
                objItem.Selected = false;
                Assert.Equal("", frmMain.tbSubject.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void SavesOneMessageTheCheckedMessagesAndTheCheckedFoldersAsMsg()
        {
            using (fMain frmMain = OpenWithStore(out string strStore, out string strFolder))
            {
                string strOut = Directory.CreateDirectory(Path.Combine(strFolder, "out")).FullName;
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Inbox");
                frmMain.lvEmails.Items[0].Selected = true;
                // The destination comes from the settings object, and the dialog the click opens
                // is answered with Save. The file is named after the subject.
                mMain.objUISettings.EmailDestinationFolder = strOut;
                TestAppData.AnswerDialogs(() => frmMain.cmdSaveAsMsgEmail.PerformClick(), "Save");
                using (var objMsg = ReadMsg(Path.Combine(strOut, "Quarterly report.msg")))
                {
                    Assert.Equal("Quarterly report", objMsg.Subject);
                    Assert.Equal("ann@example.com", objMsg.Sender.Email);
                    Assert.Equal("bob@example.com", objMsg.Recipients.Single().Email);
                    Assert.Contains("<b>report</b>", objMsg.BodyHtml);
                    // Both attachments are written, including the one the body references through
                    // its content id.
                    Assert.Equal(new[] { "report.txt", "logo.png" }, objMsg.Attachments.Cast<MsgReader.Outlook.Storage.Attachment>().Select(a => a.FileName));
                }

                string strChecked = Directory.CreateDirectory(Path.Combine(strFolder, "checked")).FullName;
                // Messages start checked, so unchecking the first leaves only the second for the
                // bulk save.
                frmMain.lvEmails.Items[0].Checked = false;
                mMain.objUISettings.FolderDestinationFolder = strChecked;
                TestAppData.AnswerDialogs(() => frmMain.cmdSaveAsMsgEmails.PerformClick(), "OK");
                // The colon and question mark, which are not allowed in file names, become
                // underscores, while the apostrophe is kept.
                Assert.Equal(new[] { "Lunch_ it's on_.msg" }, Directory.GetFiles(strChecked).Select(Path.GetFileName));
                // The progress form is disposed once the save finishes.
                Assert.True(mMain.frmProgress.IsDisposed);

                string strFolders = Directory.CreateDirectory(Path.Combine(strFolder, "folders")).FullName;
                mMain.objUISettings.FolderDestinationFolder = strFolders;
                // Unchecking Inbox leaves its Projects child checked, so only that subfolder is
                // written.
                Node(frmMain, "Inbox").Checked = false;
                TestAppData.AnswerDialogs(() => frmMain.cmdSaveAsMsgFolders.PerformClick(), "OK");
                // Folder export mirrors the tree under the destination: the store file name
                // without its extension, then the store's display name, then each folder.
                string strProjects = Path.Combine(strFolders, "archive", "Personal Folders", "Inbox", "Projects");
                Assert.Equal(new[] { "Kickoff.msg" }, Directory.GetFiles(strProjects).Select(Path.GetFileName));
                Assert.False(File.Exists(Path.Combine(strFolders, "archive", "Personal Folders", "Inbox", "Quarterly report.msg")));
                Assert.True(mMain.frmProgress.IsDisposed);

                // Unchecking the folders-list box unchecks every folder. Saving then raises two
                // dialogs in turn, each answered OK, and the last of them carries the program
                // title.
                frmMain.lblFoldersList.Checked = false;
                Assert.Equal("PST to MSG Converter", TestAppData.AnswerDialogs(() => frmMain.cmdSaveAsMsgFolders.PerformClick(), "OK", "OK").Last());
                frmMain.Close();
            }
        }

        [Fact]
        public void FilterNarrowsTheCountsAndTheListAndRemoveRestoresThem()
        {
            using (fMain frmMain = OpenWithStore(out string strStore, out string strFolder))
            {
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Inbox");
                // The fill callback types the keyword into the filter form before Apply is
                // clicked. The subject holds a lowercase "report", so matching ignores case.
                TestAppData.AnswerDialogs(() => frmMain.cbFilterPst.PerformClick(), f => ((frmFilters)f).tbKeywords.Text = "REPORT", "Apply");
                // While filtered, folders show matches over total, and Projects stays in the tree
                // with 0 of 1.
                Assert.Equal("Inbox (1/2)", Node(frmMain, "Inbox").Text);
                Assert.Equal("Projects (0/1)", Node(frmMain, "Projects").Text);
                Assert.Equal(new[] { "Quarterly report" }, frmMain.lvEmails.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(mGlobal.CONST_FILTER_APPLIED, frmMain.lblFilter.Text);

                // Removing the filter brings back the plain count format and refills the list.
                frmMain.cbRemoveFilter.PerformClick();
                Assert.Equal("Inbox (2)", Node(frmMain, "Inbox").Text);
                Assert.Equal(2, frmMain.lvEmails.Items.Count);
                Assert.Equal(mGlobal.CONST_NO_FILTER, frmMain.lblFilter.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void ColumnsSortAndFlipCheckBoxesCheckAllLayoutTurnsAndCloseRemovesTheStore()
        {
            using (fMain frmMain = OpenWithStore(out string strStore, out string strFolder))
            {
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Inbox");
                // The private handler is called directly for column 3. The first click sorts
                // ascending by received time, which puts the earlier message first and marks the
                // header with '>'.
                Call(frmMain, "lvEmails_ColumnClick", frmMain.lvEmails, new ColumnClickEventArgs(3));
                Assert.Equal("> Received", frmMain.lvEmails.Columns[3].Text);
                Assert.Equal("Lunch: it's on?", frmMain.lvEmails.Items[0].Text);
                // A second click on the same column flips the order to descending and the marker
                // to '<'.
                Call(frmMain, "lvEmails_ColumnClick", frmMain.lvEmails, new ColumnClickEventArgs(3));
                Assert.Equal("< Received", frmMain.lvEmails.Columns[3].Text);
                Assert.Equal("Quarterly report", frmMain.lvEmails.Items[0].Text);
                // Switching to another folder and back keeps the sort column and direction.
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Calendar");
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Inbox");
                Assert.Equal("< Received", frmMain.lvEmails.Columns[3].Text);
                Assert.Equal("Quarterly report", frmMain.lvEmails.Items[0].Text);

                // The checkbox above the list unchecks every message, and the one above the tree
                // unchecks every folder, nested ones included.
                frmMain.lblFolderName.Checked = false;
                Assert.All(frmMain.lvEmails.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));
                frmMain.lblFoldersList.Checked = false;
                Assert.False(Node(frmMain, "Projects").Checked);

                // The two layout boxes act as a pair, and each sets the orientation of the
                // right-hand split.
                frmMain.cbVertical.Checked = true;
                Assert.Equal(Orientation.Vertical, frmMain.tblRight.Orientation);
                frmMain.cbHorizontal.Checked = true;
                Assert.Equal(Orientation.Horizontal, frmMain.tblRight.Orientation);

                // Closing while a subfolder is selected removes its whole store from the tree and
                // drops the store path from the session collection.
                frmMain.tvFolders.SelectedNode = Node(frmMain, "Projects");
                frmMain.cmdClosePst.PerformClick();
                Assert.Empty(frmMain.tvFolders.Nodes);
                Assert.False(mRedemption.objRdoSessionCollection.Contains(strStore));
                frmMain.Close();
            }
        }

        [Fact]
        public void HelpMenuOpensTheSitesAndShowsTheLicenceDialogs()
        {
            string strFolder = TestAppData.UseNewFolder();
            // The fake opener logs each requested URL. PATH is put back in the finally block so
            // later tests see the real environment.
            string strLog = TestAppData.UseFakeXdgOpen(strFolder, out string strPath);
            try
            {
                using (fMain frmMain = OpenMain())
                {
                    frmMain.ProductWebsiteToolStripMenuItem.PerformClick();
                    frmMain.FAQsToolStripMenuItem.PerformClick();
                    // The opener runs as a separate process, so the test polls up to 50 times at
                    // 100 ms, about 5 seconds, until both lines are logged.
                    for (int i = 0; i < 50 && (!File.Exists(strLog) || File.ReadAllLines(strLog).Length < 2); i++) System.Threading.Thread.Sleep(100);
                    // The lines are ordered by length because the two processes may finish in
                    // either order.
                    Assert.Equal(new[] { mUrl.CONST_PRODUCT_URL, mUrl.CONST_KNOWLEDGE_BASE_URL }, File.ReadAllLines(strLog).OrderBy(s => s.Length));

                    Assert.Equal(new[] { "License Information" }, TestAppData.AnswerDialogs(() => frmMain.LicenseInformationToolStripMenuItem.PerformClick(), "Close"));
                    // Both handlers are invoked by reflection with a null sender, and each opens
                    // one dialog whose title is returned.
                    Assert.Equal(new[] { "Check Support Validity" }, TestAppData.AnswerDialogs(() => Call(frmMain, "CheckSupportValidityToolStripMenuItem_Click", null, EventArgs.Empty), "OK"));
                    LorsaRix.Common.Gui.frmAbout frmAbout = null;
                    // The fill callback captures the about form before OK closes it, so its label
                    // can still be read afterwards and its disposal checked.
                    TestAppData.AnswerDialogs(() => Call(frmMain, "AboutToolStripMenuItem_Click", null, EventArgs.Empty), f => frmAbout = (LorsaRix.Common.Gui.frmAbout)f, "OK");
                    Assert.Contains("support@pstconverter.example", frmAbout.lblInfo.Text);
                    Assert.Contains("Trial version: 14 of 14 days left", frmAbout.lblInfo.Text);
                    Assert.True(frmAbout.IsDisposed);
                    frmMain.Close();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
        }

        [Fact]
        public void TrialOverClosesTheProgramAfterTheNag()
        {
            string strFolder = TestAppData.UseNewFolder();
            // The trial file sits under application data in a path keyed by the assembly's major
            // version. A start date 20 days back puts it past the 14-day period the about box
            // reports for a new trial.
            string strTrial = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "Licensing", "PstToMsg-V" + typeof(fMain).Assembly.GetName().Version.Major + ".trial");
            Directory.CreateDirectory(Path.GetDirectoryName(strTrial));
            File.WriteAllText(strTrial, DateTime.Today.AddDays(-20).ToString("yyyy-MM-dd"));
            bool blnClosing = false;
            // Application.Run starts a real message loop, and the nag is answered inside it. After
            // Continue the form closes itself, as the FormClosing flag shows, and Run returns.
            Assert.Equal(new[] { "lorsaRix PstToMsg" }, TestAppData.AnswerDialogs(() =>
            {
                fMain frmMain = mMain.NewMainForm();
                frmMain.FormClosing += (s, e) => blnClosing = true;
                Application.Run(frmMain);
            }, "Continue"));
            Assert.True(blnClosing);
        }
    }
}
