/*
 * Two batch export commands gather what the user picked and open a modal progress form to write
 * MSG files. One takes the checked folders of every open store in the tree; the other takes the
 * checked messages in the list. Before export, both ask for a destination folder, remember it in
 * the UI settings, and set a shared work mode in mGlobal. The file also holds handlers for closing
 * a store, setting and clearing the message filter, sorting the list, flipping the preview split,
 * and the help and license menus. Each guarded handler sends failures to one global error handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LorsaRix.Common;
using LorsaRix.PstToMsg.My;
using LorsaRix.PstToMsgHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsg
{
    public partial class fMain : Form
    {
        private void subSavePstToMsgs()
        {
            try
            {
                // Stays empty here and is passed unchanged to the progress form's SQL property.
                string strSql = "";
                // Clears the results of any previous export, so only this run's selection reaches
                // the progress form.
                mMain.colPSTs.Clear();
                if (mMain.colFoldersCollection != null)
                {
                    mMain.colFoldersCollection.Clear();
                    mMain.colFoldersCollection = null;
                }

                // With no stores in the tree, the method does nothing: no folder dialog is shown
                // and no export runs.
                if (tvFolders.Nodes.Count > 0)
                {
                    // Opens the picker at the last used destination only if that folder still
                    // exists on disk.
                    if (MyProject.Computer.FileSystem.DirectoryExists(mMain.objUISettings.FolderDestinationFolder))
                    {
                        FBD.SelectedPath = mMain.objUISettings.FolderDestinationFolder;
                    }

                    FBD.ShowNewFolderButton = true;
                    FBD.Description = "Choose a destination folder from your disk where the MSG files would be saved.";
                    if (FBD.ShowDialog() == DialogResult.OK)
                    {
                        mGlobal.strMsgDestinationFolder = FBD.SelectedPath;
                        // The chosen folder is saved to settings before scanning, so it is kept
                        // even if the user then checked no folders.
                        mMain.objUISettings.FolderDestinationFolder = FBD.SelectedPath;
                        mMain.objUISettings.SaveUICommon();
                        mGlobal.WorkMode = mGlobal.eBatchMode.ExportMultipleStores;

                        string tmpStoreName = "";
                        Dictionary<string, string> colFolders = null;
                        mMain.colFoldersCollection = new Dictionary<string, Dictionary<string, string>>();
                        // Each top-level node is one store, and its Name is the store key. Every
                        // store is added to colPSTs, even one with no checked folders, but only
                        // stores that have checked folders get an entry in colFoldersCollection.
                        foreach (TreeNode tmpNode in tvFolders.Nodes)
                        {
                            tmpStoreName = tmpNode.Name;
                            // The root node's Tag is converted to a string and stored against the
                            // store name. Two root nodes with the same Name would make this Add
                            // fail and send the run to the error handler.
                            mMain.colPSTs.Add(tmpStoreName, Conversions.ToString(tmpNode.Tag));

                            if (tmpNode.Nodes.Count > 0)
                            {
                                colFolders = new Dictionary<string, string>();
                                ScanPSTNodes(tmpNode, ref colFolders);
                                if (colFolders.Count > 0)
                                {
                                    mMain.colFoldersCollection.Add(tmpStoreName, colFolders);
                                }
                            }
                        }

                        // If no folder was checked in any store, the user is told and no progress
                        // form opens. colPSTs keeps the store list it has already built.
                        if (mMain.colFoldersCollection.Count == 0)
                        {
                            Interaction.MsgBox("You have not checked any folders in the PST stores", MsgBoxStyle.Information, "PST to MSG Converter");
                            return;
                        }

                        mMain.frmProgress = new fProgress();
                        mMain.frmProgress.SQL = strSql;
                        // The progress form is modal, so export ends before the form is disposed
                        // and control returns.
                        mMain.frmProgress.ShowDialog(this);
                        mMain.frmProgress.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // SetProjectError must come before the Err() calls so that Description and Number
                // describe this exception. ClearProjectError resets that state afterwards.
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.subSavePstToPdfs");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Walks every level below the given node depth-first and collects checked nodes into
        /// colFolders as folder path → node Tag. Unchecked nodes are still descended into, so a
        /// checked subfolder under an unchecked parent is included. Example: Inbox unchecked with
        /// child Projects checked gives one entry, the path for Projects.
        /// </summary>
        private void ScanPSTNodes(TreeNode objCurrentNode, ref Dictionary<string, string> colFolders)
        {
            try
            {
                string strCurrentFolderPath = "";
                foreach (TreeNode tmpNode in objCurrentNode.Nodes)
                {
                    if (tmpNode.Checked)
                    {
                        strCurrentFolderPath = mMain.GetPstFolderPathFromTag(Conversions.ToString(tmpNode.Tag));
                        // Two checked nodes that resolve to the same folder path add only one
                        // entry, and the first one found keeps its Tag. This also stops
                        // Dictionary.Add from throwing on a duplicate key.
                        if (!(colFolders.ContainsKey(strCurrentFolderPath)))
                        {
                            colFolders.Add(strCurrentFolderPath, Conversions.ToString(tmpNode.Tag));
                        }
                    }

                    if (tmpNode.Nodes.Count > 0)
                    {
                        // colFolders is shared by every recursive call, so results from all depths
                        // go into one dictionary. An exception is caught at the level where it
                        // happens, and the caller's loop then goes on with the next sibling.
                        ScanPSTNodes(tmpNode, ref colFolders);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.ScanPSTNodes");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Exports single messages from one store. The checked list items go into colItems as item
        /// Name → item Tag, and the store path comes from the list view's Tag. With no checked
        /// items, or if the dialog is cancelled, nothing happens.
        /// </summary>
        private void subSaveEmailsToMsgs()
        {
            try
            {
                // Cleared at the start, so a cancelled dialog still leaves colItems empty.
                mMain.colItems.Clear();
                if (lvEmails.CheckedItems.Count > 0)
                {
                    if (MyProject.Computer.FileSystem.DirectoryExists(mMain.objUISettings.FolderDestinationFolder))
                    {
                        FBD.SelectedPath = mMain.objUISettings.FolderDestinationFolder;
                    }

                    FBD.ShowNewFolderButton = true;
                    FBD.Description = "Choose a destination folder from your disk where the MSG files would be saved.";
                    if (FBD.ShowDialog() == DialogResult.OK)
                    {
                        mGlobal.strMsgDestinationFolder = FBD.SelectedPath;
                        mMain.objUISettings.FolderDestinationFolder = FBD.SelectedPath;
                        mMain.objUISettings.SaveUICommon();
                        mGlobal.WorkMode = mGlobal.eBatchMode.ExportSingleStore;

                        foreach (ListViewItem tmpItem in lvEmails.CheckedItems)
                        {
                            // Adding two checked items with the same Name would throw and stop the
                            // export before the progress form opens.
                            mMain.colItems.Add(tmpItem.Name, Conversions.ToString(tmpItem.Tag));
                        }
                        // Must be set before the progress form opens, which follows next, since
                        // that form runs with this path in mGlobal.
                        mGlobal.strCurrentPstPath = Conversions.ToString(lvEmails.Tag);

                        mMain.frmProgress = new fProgress();
                        mMain.frmProgress.ShowDialog(this);
                        mMain.frmProgress.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.SaveEmailsToPDFsToolStripMenuItem1_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cbVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                tblRight.Orientation = Orientation.Vertical;
                // Places the splitter at half the width, rounded. For example, a width of 801
                // gives 400.5, which Math.Round turns into 400 by rounding to even. The
                // orientation is set whenever this event fires, whether the box was checked or
                // cleared.
                tblRight.SplitterDistance = (int)Math.Round(tblRight.Width / 2d);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.cbKBVertical_CheckedChanged");
                ProjectData.ClearProjectError();
            }
        }

        private void cbHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                tblRight.Orientation = Orientation.Horizontal;
                // Same as the vertical case, using half the height.
                tblRight.SplitterDistance = (int)Math.Round(tblRight.Height / 2d);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.cbKBHorizontal_CheckedChanged");
                ProjectData.ClearProjectError();
            }
        }

        private void lvEmails_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // The list view is passed by ref through a local variable and then assigned back,
                // so any change the sort helper makes to the reference takes effect.
                // m_SortingColumn keeps the sort column state between clicks.
                ListView tmpListView = lvEmails;
                mListViewFunctions.lvwSortByColumn(ref tmpListView, ref m_SortingColumn, e.Column);
                lvEmails = tmpListView;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.lvEmails_ColumnClick");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Closes the store of the selected tree node and removes that store's whole subtree.
        /// Nothing happens when no node is selected or when mRedemption.objRdoSession is null.
        /// </summary>
        private void cmdClosePst_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode tmpNode = null;
                string StoreToClose = "";

                tmpNode = tvFolders.SelectedNode;
                if (tmpNode != null)
                {
                    if (mRedemption.objRdoSession != null)
                    {
                        // For a child node, the store key is taken from its Tag as a file path,
                        // and tmpNode moves up to the root so the whole store is removed. For a
                        // root node, its Name is the key.
                        if (tmpNode.Parent != null)
                        {
                            StoreToClose = mMain.GetPstFilePathFromTag(Conversions.ToString(tmpNode.Tag));
                            tmpNode = FindRootNode(tmpNode);
                        }
                        else
                        {
                            StoreToClose = tmpNode.Name;
                        }

                        // The session entry is removed only when a key was found. The tree node
                        // and the preview are cleared in either case.
                        if (Operators.CompareString(StoreToClose, "", false) != 0)
                        {
                            mRedemption.objRdoSession = null;
                            mRedemption.objRdoSessionCollection.Remove(StoreToClose);
                        }

                        // Clears the message list, the folder label, and the preview, because they
                        // may show content from the store just removed.
                        tmpNode.Remove();
                        lvEmails.Items.Clear();
                        lblFolderName.Text = "";
                        resetEmailPreview();
                    }
                }

                tmpNode = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "MSOffice.cmdClosePst_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cbCancelLoading_ButtonClick(object sender, EventArgs e)
        {
            // Only sets the shared cancel flag. Stopping depends on whatever code reads
            // blnCancelLoading.
            blnCancelLoading = true;
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var objLicense = new LorsaRix.Licensing.LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty) { TrialDays = _trialDays };
            // Checks the license before the about box is built, so AdditionalInfo shows the
            // current license state.
            objLicense.CheckLicense();
            var frmAboutBox = new Common.Gui.frmAbout(
                _productName,
                _formCaption,
                _companyName,
                _webSite,
                "info@pstconverter.example",
                "support@pstconverter.example",
                objLicense.AdditionalInfo
            );
            frmAboutBox.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // by hand.
            frmAboutBox.Dispose();
        }

        private void ProductWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mUrl.ProductUrl();
        }

        private void FAQsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mUrl.KnowledgeBaseUrl();
        }

        private void CheckSupportValidityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mLicense.subCheckSupportSubscription();
        }

        private void LicenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmAboutBox = new Common.Gui.frmRegistration(new LorsaRix.Licensing.LicensingLibrary(_productCode, _productName, _webSite, string.Empty, string.Empty) { TrialDays = _trialDays });
            frmAboutBox.ShowDialog(this);
        }

        private void HelpManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mMain.OpenHelpPDFFile();
        }

        private void cbFilterPst_Click(object sender, EventArgs e)
        {
            try
            {
                var frmFilterDialog = new frmFilters();
                frmFilterDialog.setCaptions();

                // Fills the dialog with the filter now in effect, so reopening it shows the last
                // settings.
                frmFilterDialog.tbKeywords.Text = mMain.enFilterData.fKeyword;
                frmFilterDialog.cmbIn.SelectedIndex = mMain.enFilterData.fIn;
                frmFilterDialog.tbFrom.Text = mMain.enFilterData.fFrom;
                frmFilterDialog.tbTo.Text = mMain.enFilterData.fTo;
                frmFilterDialog.cmbTime.Text = mMain.enFilterData.fTime;
                frmFilterDialog.cmbTimeValue.Text = mMain.enFilterData.fTimeValue;

                // A date is copied to a picker only if it is valid, so the picker keeps its own
                // default for an unset date. Setting a DateTimePicker value outside its allowed
                // range would throw.
                if (mFileHandling.IsValidDate(mMain.enFilterData.dteStartDate))
                {
                    frmFilterDialog.dtStart.Value = Conversions.ToDate(mFunctions.fNZ(mMain.enFilterData.dteStartDate, VariantType.Date));
                }
                if (mFileHandling.IsValidDate(mMain.enFilterData.dteEndDate))
                {
                    frmFilterDialog.dtEnd.Value = Conversions.ToDate(mFunctions.fNZ(mMain.enFilterData.dteEndDate, VariantType.Date));
                }

                switch (frmFilterDialog.ShowDialog())
                {
                    case DialogResult.OK:
                        {
                            // The struct is reset to its default before each field is filled in
                            // again, so no value from the previous filter survives.
                            mMain.enFilterData = default(mMain.structFilterData);

                            mMain.enFilterData.fKeyword = frmFilterDialog.tbKeywords.Text;
                            mMain.enFilterData.fIn = frmFilterDialog.cmbIn.SelectedIndex;
                            mMain.enFilterData.fFrom = frmFilterDialog.tbFrom.Text;
                            mMain.enFilterData.fTo = frmFilterDialog.tbTo.Text;
                            mMain.enFilterData.fTime = frmFilterDialog.cmbTime.Text;
                            mMain.enFilterData.fTimeValue = frmFilterDialog.cmbTimeValue.Text;
                            mMain.enFilterData.dteStartDate = frmFilterDialog.dtStart.Value;
                            mMain.enFilterData.dteEndDate = frmFilterDialog.dtEnd.Value;

                            // GetSQL is called only after enFilterData is filled, because the SQL
                            // is built from that struct. The tree is refreshed last, once Sql and
                            // the label are updated.
                            Sql = mFilter.GetSQL();
                            cbFilterPst.Image = il16.Images["filter_applied"];
                            lblFilter.Text = mGlobal.CONST_FILTER_APPLIED;

                            ApplyFilterToTreeView();
                            break;
                        }

                    // Abort from the dialog clears the filter. Cancel or any other result leaves
                    // the current filter as it is.
                    case DialogResult.Abort:
                        {
                            RemoveFilter();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmShellOptions.cbFilterPst_Click");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Used both by the dialog's Abort result and by the remove-filter button. It empties Sql,
        /// resets the filter struct, shows the no-filter label and icon, and then applies the now
        /// empty filter to the tree.
        /// </summary>
        private void RemoveFilter()
        {
            try
            {
                Sql = "";
                mMain.enFilterData = default(mMain.structFilterData);
                lblFilter.Text = mGlobal.CONST_NO_FILTER;
                cbFilterPst.Image = il16.Images["filter"];
                ApplyFilterToTreeView();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmShellOptions.cbRemoveFilter_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cbRemoveFilter_Click(object sender, EventArgs e)
        {
            RemoveFilter();
        }
    }
}
