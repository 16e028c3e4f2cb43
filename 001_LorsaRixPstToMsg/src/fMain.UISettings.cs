/*
 * Runs the main window's UI lifecycle: on load it checks the license, possibly showing a nag
 * dialog, then restores the saved layout (column widths, window size and state, splitter
 * positions, preview orientation) from the shared mMain.objUISettings object. On closing it
 * deletes the temporary subfolder, releases the selected mail COM object and writes the layout
 * back through the same object. ReadUISettings replaces that object with a freshly read instance,
 * and SaveUISettings finds list columns by the keys ReadUISettings gave them, so the two must
 * agree. The file also holds a file-open helper that remembers the last folder, handlers that
 * check or uncheck every folder node or list item, and buttons that start saving folders, checked
 * emails or the selected email as .msg files. Errors go to a global handler instead of
 * propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic;
using Redemption;
using LorsaRix.Common;
using LorsaRix.Common.Gui;
using LorsaRix.Licensing;
using LorsaRix.PstToMsg.My;
using LorsaRix.PstToMsgHelper;

namespace LorsaRix.PstToMsg {
    public partial class fMain : Form {

        /// <summary>
        /// Returns every path chosen in the dialog, or null when the dialog is cancelled or an
        /// exception occurs before the result is assigned.
        /// </summary>
        public string[] OpenFileFromDisk(string strFilter) {
            string[] objReturn = default(string[]);
            string[] objFiles = default(string[]);
            try {
                objReturn = null;
                objFiles = null;

                // The remembered folder is applied only if it still exists; otherwise the dialog
                // keeps its own starting directory.
                if (Directory.Exists(mMain.objUISettings.strPSTFolder)) {
                    OpenFileDialog1.InitialDirectory = mMain.objUISettings.strPSTFolder;
                }

                this.OpenFileDialog1.Filter = strFilter;
                // Clearing FileName keeps an earlier selection from being prefilled.
                this.OpenFileDialog1.FileName = "";

                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    objFiles = OpenFileDialog1.FileNames;

                    string strFilename = "";
                    // Only the first selected path updates the remembered folder, and only if that
                    // file exists; the value stored is whatever fncGetFolderPath returns for it.
                    if (Enumerable.Count(objFiles) > 0) {
                        strFilename = objFiles[0];

                        //== check if file exist ==
                        if (LorsaRix.PstToMsg.My.MyProject.Computer.FileSystem.FileExists(strFilename))
                        {
                            mMain.objUISettings.strPSTFolder = mFileHandling.fncGetFolderPath(strFilename);
                            // Written to storage at once rather than waiting for the form to
                            // close.
                            mMain.objUISettings.SaveUICommon();
                        }
                    }
                }
                objReturn = objFiles;
                return objReturn;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.OpenFileFromDisk");
                ProjectData.ClearProjectError();
            }
            // Reached only after the catch, so objReturn is still null unless the exception came
            // after it was set.
            return objReturn;
        }

        //=============================================================
        //   EVENT: Form_Load
        //=============================================================
        private void fMain_Load(object sender, EventArgs e) {

            try
            {
                // Builds the license check from the product fields, passing empty strings for the
                // last two arguments, and applies the trial length before checking.
                LicensingLibrary lib = new LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty);
                lib.TrialDays = _trialDays;
                lib.CheckLicense();
                
                // For an unlicensed user the nag dialog is modal. After it closes, the license is
                // checked again: a false result requests application exit, and a now licensed user
                // leaves trial mode. Otherwise _trialMode keeps its earlier value.
                if (!lib.LicensedUser)
                {
                    new frmNag(lib, "http://lorsarix.com").ShowDialog(this);
                    if (lib.CheckLicense() == false) { Application.Exit(); }
                    if (lib.LicensedUser == true) { _trialMode = false; }
                }
                else
                {
                    _trialMode = false;
                }
            }
            catch (Exception ex)
            {
                // License errors have their own try, so an exception here does not stop the UI
                // settings from loading below.
                GuiException.HandleException(ex);
            }
            try
            {
                ReadUISettings();

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.fMain_Load");
                ProjectData.ClearProjectError();
            }
        }

        //=============================================================
        //   EVENT: Form_FormClosing
        //=============================================================
        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveUISettings();
        }

        //===========================================================================================
        //   SUB:   Form_ReadUISettings
        //===========================================================================================
        private void ReadUISettings()
        {
            try
            {
                // A new settings object replaces any earlier one, and stored values are read into
                // it before any field below is used.
                mMain.objUISettings = new cUISettings();
                mMain.objUISettings.ReadUICommon();

                //---------------------------------
                string strLicType = "";
                // The edition text in the label and title comes from mLicense.blnRegistered, not
                // from the licensing library's LicensedUser checked at load.
                if (mLicense.blnRegistered)
                {
                    strLicType = "LORSARIX";
                }
                else
                {
                    strLicType = "FREE EDITION";
                }
                lblVersion.Text = strLicType;
                this.Text = "LorsaRix PST to MSG Converter (" + mFunctions.fncAppVersion() + ") " + strLicType;

                //-------------------------------
                int intSubjectWidth = mMain.objUISettings.Col_Subject;
                int intFromWidth = mMain.objUISettings.Col_From;
                int intToWidth = mMain.objUISettings.Col_To;
                int intReceivedWidth = mMain.objUISettings.Col_Received;
                int intSizeWidth = mMain.objUISettings.Col_Size;
                int intAttachmentsWidth = mMain.objUISettings.Col_Attachments;
                int intMessageClassWidth = mMain.objUISettings.Col_MessageClass;

                //---------------------------------
                if (intSubjectWidth == 0) { intSubjectWidth = 200; }
                // A stored width of 0 for this or a neighbouring column counts as no saved value
                // and gets a default, so Subject 0 becomes 200 and From 0 becomes 150. Any other
                // stored value is used as is.
                if (intFromWidth == 0) { intFromWidth = 150; }
                if (intToWidth == 0) { intToWidth = 150; }
                if (intReceivedWidth == 0) { intReceivedWidth = 200; }
                if (intSizeWidth == 0) { intSizeWidth = 100; }
                if (intAttachmentsWidth == 0) { intAttachmentsWidth = 100; }
                if (intMessageClassWidth == 0) { intMessageClassWidth = 100; }

                // Each column gets the same key as its Name and Tag. SaveUISettings looks widths
                // up by these keys, so renaming one here breaks saving unless both places change
                // together.
                lvEmails.Columns.Add("Col_Subject", "Subject", intSubjectWidth).Tag = "Col_Subject";
                lvEmails.Columns.Add("Col_From", "From", intFromWidth).Tag = "Col_From";
                lvEmails.Columns.Add("Col_To", "To", intToWidth).Tag = "Col_To";
                lvEmails.Columns.Add("Col_Received", "Received", intReceivedWidth).Tag = "Col_Received";
                lvEmails.Columns.Add("Col_Size", "Size", intSizeWidth).Tag = "Col_Size";
                lvEmails.Columns.Add("Col_Attachments", "Attachments", intAttachmentsWidth).Tag = "Col_Attachments";
                lvEmails.Columns.Add("Col_MessageClass", "Type", intMessageClassWidth).Tag = "Col_MessageClass";

                //--------------
                int lngWidth = mMain.objUISettings.Form_Width;
                int lngHeight = mMain.objUISettings.Form_Height;

                // Stored sizes are clamped to a minimum: a saved 640 by 400 window opens as 800 by
                // 500.
                if (lngWidth < 800)
                {
                    lngWidth = 800;
                }
                if (lngHeight < 500)
                {
                    lngHeight = 500;
                }

                // The stored integer is cast straight to FormWindowState. A minimized state is
                // turned into Normal without applying the stored size; the other states apply the
                // clamped width and height.
                this.WindowState = (FormWindowState)mMain.objUISettings.WindowState;


                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                else {
                    this.Width = lngWidth;
                    this.Height = lngHeight;
                }

                // Exactly one orientation box is checked from the stored flag, so SaveUISettings
                // can read the choice back from cbVertical alone.
                if (mMain.objUISettings.blnVerticalPreview == true)
                {
                    cbVertical.Checked = true;
                }
                else {
                    cbHorizontal.Checked = true;
                }
                // Stored splitter distances are applied unchanged. An exception anywhere in this
                // try skips the later steps, such as the re-sort and the tree image list.
                tblMain.SplitterDistance = mMain.objUISettings.intSplitterPST;
                tblRight.SplitterDistance = mMain.objUISettings.intSplitterPreview;

                // The list view goes through a local variable because the sort helper takes it by
                // ref, and the result is written back to lvEmails afterwards.
                if (m_SortingColumn != null)
                {
                    ListView tmpListView = lvEmails;
                    mListViewFunctions.lvwSortByColumn(ref tmpListView, ref m_SortingColumn, m_SortingColumn.Index);
                    lvEmails = tmpListView;
                }

                //--- setting the icons for the treeview
                tvFolders.ImageList = il16;


            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.ReadUISettings");
                ProjectData.ClearProjectError();
            }
        }

        //=============================================================
        private void SaveUISettings() {
            // SAVE CUSTOM GRID COLUMN SIZES
            try
            {
                // cleanup processes
                if (strTempSubFolder != "")
                {
                    // The temporary subfolder is deleted permanently and any error is swallowed.
                    // The path is then reset to empty, so a later call does not try again.
                    if (LorsaRix.PstToMsg.My.MyProject.Computer.FileSystem.DirectoryExists(strTempSubFolder))
                    {
                        try
                        {
                            LorsaRix.PstToMsg.My.MyProject.Computer.FileSystem.DeleteDirectory(strTempSubFolder, UIOption.OnlyErrorDialogs, RecycleOption.DeletePermanently);
                        }
                        catch (Exception)
                        {
                        }
                        Information.Err().Clear();
                    }
                    strTempSubFolder = "";
                }


                // cleanup processes
                object objMail = objSelectedEmail;
                // The selected mail COM object is released through a local copy passed by ref,
                // then the field is cleared so it is not used after release.
                mRedemption.ReleaseCOM(ref objMail, true);
                objSelectedEmail = null;

                //====================
                // A close before ReadUISettings (the trial is over) has no layout to save.
                if (lvEmails.Columns.Count == 0) { return; }
                // Widths are read back by the column keys set in ReadUISettings. The guard above
                // returns when no columns exist, because these lookups need them.
                mMain.objUISettings.Col_Subject = lvEmails.Columns[("Col_Subject")].Width;
                mMain.objUISettings.Col_From = lvEmails.Columns[("Col_From")].Width;
                mMain.objUISettings.Col_To = lvEmails.Columns[("Col_To")].Width;
                mMain.objUISettings.Col_Received = lvEmails.Columns[("Col_Received")].Width;
                mMain.objUISettings.Col_Size = lvEmails.Columns[("Col_Size")].Width;
                mMain.objUISettings.Col_Attachments = lvEmails.Columns[("Col_Attachments")].Width;
                mMain.objUISettings.Col_MessageClass = lvEmails.Columns[("Col_MessageClass")].Width;

                // The sort order is taken from the header text prefix, "> " or "< ". If neither
                // prefix is present, SortingColumnOrder keeps its previous value.
                if (m_SortingColumn != null)
                {
                    mMain.objUISettings.SortingColumnName = m_SortingColumn.Name;

                    if (m_SortingColumn.Text.StartsWith("> "))
                    {
                        mMain.objUISettings.SortingColumnOrder = "> ";
                    }
                    else if (m_SortingColumn.Text.StartsWith("< "))
                    {
                        mMain.objUISettings.SortingColumnOrder = "< ";
                    }
                }

                // A minimized state is never stored, so the next start does not open minimized.
                // Size is stored only in the Normal state, so closing while maximized keeps the
                // last normal size.
                if (WindowState != FormWindowState.Minimized)
                {

                    mMain.objUISettings.WindowState = (int)WindowState;
                }
                if (WindowState == FormWindowState.Normal)
                {

                    mMain.objUISettings.Form_Width = Width;
                    mMain.objUISettings.Form_Height = Height;
                }

                // Both splitter positions are saved exactly as they are and restored unchanged by
                // ReadUISettings.
                mMain.objUISettings.intSplitterPST = tblMain.SplitterDistance;
                mMain.objUISettings.intSplitterPreview = tblRight.SplitterDistance;

                if (cbVertical.Checked == true)
                {
                    mMain.objUISettings.blnVerticalPreview = true;
                }
                else {
                    mMain.objUISettings.blnVerticalPreview = false;
                }
                // SAVE UI SETTINGS
                mMain.objUISettings.SaveUICommon();

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmShellOptions.SaveUISettings");
                ProjectData.ClearProjectError();
            }
        }

        private void cmdSaveAsMsgFolders_Click(Object sender, EventArgs e) {
            // Starts saving the selected folders as MSG files.
            this.subSavePstToMsgs();
        }

        private void cmdSaveAsMsgEmails_Click(Object sender, EventArgs e) {
            // Starts saving the checked emails as MSG files.
            this.subSaveEmailsToMsgs();
        }

        private void cmdSaveAsMsgEmail_Click(Object sender, EventArgs e) {
            // objSelectedEmail may be null, for example after SaveUISettings cleared it;
            // SaveEmailToMsg then does nothing.
            this.SaveEmailToMsg(this.objSelectedEmail);
        }

        //=============================================================
        private void lblFoldersList_CheckedChanged(Object sender, EventArgs e) {

            try
            {
                // Copies the master checkbox state to every root node, then to all descendants
                // through checkNodes.
                foreach (TreeNode objParentNode in tvFolders.Nodes) {
                    objParentNode.Checked = lblFoldersList.Checked;
                    checkNodes(objParentNode);
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.lblFoldersList_CheckedChanged");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Recurses once per tree level and sets every descendant to the master checkbox state, not
        /// to its parent's state.
        /// </summary>
        private void checkNodes(TreeNode objParentNode) {
            try
            {
                foreach (TreeNode objChildNode in objParentNode.Nodes) {
                    objChildNode.Checked = lblFoldersList.Checked;
                    checkNodes(objChildNode);
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.checkNodes");
                ProjectData.ClearProjectError();
            }
        }

        //=============================================================
        private void lblFolderName_CheckedChanged(Object sender, EventArgs e) {


            try
            {
                // Every item in the email list takes the master checkbox state.
                foreach (ListViewItem item in lvEmails.Items) {
                    item.Checked = lblFolderName.Checked;
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.lblFolderName_CheckedChanged");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Works on the mail item by late binding. It reads Subject to suggest a name, asks for a
        /// target path, and treats an empty answer as cancel. The chosen path then passes through
        /// GetFilePathWithoutExtension, GetFileName250characters and fncClearEndSlash before ".msg"
        /// is appended; if the helpers leave it as is, "C:\out\Report.msg" stays
        /// "C:\out\Report.msg". SaveAs is then called with that path and 1035.
        /// </summary>
        private void SaveEmailToMsg(object objItem) {
            try
            {
                if (objItem != null)
                {

                    LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile = Strings.Trim(AskForFilePathToSave(Conversions.ToString(NewLateBinding.LateGet(objItem, null, "Subject", new object[] { }, null, null, null))));
                    if (LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile != "")
                    {
                        LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile = LorsaRix.PstToMsgHelper.mFileHandling.GetFilePathWithoutExtension(LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile);
                        LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile = LorsaRix.PstToMsgHelper.mFileHandling.GetFileName250characters(LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile);
                        LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile = LorsaRix.PstToMsgHelper.mFileHandling.fncClearEndSlash(LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile) + ".msg";

                        object[] argsSaveAs = new object[] {
                            LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile,
                            1035
                        };
                        // These flags ask the late-bound call to copy the first argument back.
                        // After the call, argsbSaveAs[0] shows whether that happened, and only
                        // then is the global path replaced with the copied-back value.
                        bool[] argsbSaveAs = new bool[] {
                            true,
                            false
                        };
                        NewLateBinding.LateCall(objItem, null, "SaveAs", argsSaveAs, null, null, argsbSaveAs, true);
                        if (argsbSaveAs[0])
                            LorsaRix.PstToMsgHelper.mGlobal.strOutputEmailMsgFile = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(argsSaveAs[0]), typeof(string));

                    }
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.SaveEmailToMsg");
                ProjectData.ClearProjectError();
            }
        }



    }
}
