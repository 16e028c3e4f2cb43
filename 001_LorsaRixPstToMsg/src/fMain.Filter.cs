using System;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsg
{
    public partial class fMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// For each top-level node (one per store), makes the store's session the shared current
        /// session, then relabels that node's folder subtree. The progress bar's maximum is the
        /// top-level node count, and it advances one step per store.
        /// </summary>
        private void ApplyFilterToTreeView()
        {
            try
            {
                string strStorePath = "";
                int intCounter = default(int);

                pbLoadingFolder.Maximum = tvFolders.Nodes.Count;
                pbLoadingFolder.Visible = true;

                if (tvFolders.Nodes.Count > 0)
                {
                    foreach (System.Windows.Forms.TreeNode tn in tvFolders.Nodes)
                    {
                        intCounter += 1;
                        pbLoadingFolder.Value = intCounter;
                        strStorePath = tn.Name;

                        // Must happen before the child walk, because ApplyFilterToTreeViewChild
                        // resolves folder paths through this shared session. Each node's Name is
                        // the key into the session collection.
                        LorsaRix.PstToMsgHelper.mRedemption.objRdoSession = (Redemption.RDOSession)LorsaRix.PstToMsgHelper.mRedemption.objRdoSessionCollection[strStorePath];

                        if (tn.Nodes.Count > 0)
                        {
                            ApplyFilterToTreeViewChild(tn);
                        }
                    }
                }

                // Re-lists the selected folder's emails so the list view reflects the new filter
                // as well as the relabelled tree.
                if (tvFolders.SelectedNode != null)
                {
                    ListEmailsInLV(tvFolders.SelectedNode);
                }

                // The tree's background signals filter state: white when Sql is empty, honeydew
                // when a filter is active.
                if (Operators.CompareString(Sql, "", false) == 0)
                {
                    tvFolders.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    tvFolders.BackColor = System.Drawing.Color.Honeydew;
                }

                pbLoadingFolder.Visible = false;
            }
            catch (Exception ex)
            {
                // Errors are reported to the global handler with description, number and error
                // line, then swallowed, so the progress bar can stay visible after a failure.
                ProjectData.SetProjectError(ex);
                LorsaRix.PstToMsgHelper.mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmShellOptions.ApplyFilterToTreeView");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Recursively relabels every descendant node with its folder name and item counts.
        /// </summary>
        private void ApplyFilterToTreeViewChild(System.Windows.Forms.TreeNode objNodeParent)
        {
            try
            {
                string strFolderPath = "";
                Redemption.RDOFolder rdoFolder = null;
                Redemption.RDOItems rdoItems = null;
                int iCnt = default(int);
                int iCntFolder = default(int);

                foreach (System.Windows.Forms.TreeNode tn in objNodeParent.Nodes)
                {
                    // Each node's Tag holds an encoding that GetPstFolderPathFromTag turns into a
                    // folder path inside the current store.
                    strFolderPath = mMain.GetPstFolderPathFromTag(Conversions.ToString(tn.Tag));
                    rdoFolder = LorsaRix.PstToMsgHelper.mRedemption.objRdoSession.GetFolderFromPath(strFolderPath);

                    // If the folder cannot be resolved, the node keeps its old text, but its
                    // children are still visited below.
                    if (!object.ReferenceEquals(rdoFolder, null))
                    {
                        iCntFolder = rdoFolder.Items.Count;
                        // With a filter, the label reads matches/total, so a folder of 40 items
                        // with 12 matching shows "Name (12/40)". Without a filter it reads "Name
                        // (40)".
                        if (Operators.CompareString(Sql, "", false) != 0)
                        {
                            rdoItems = rdoFolder.Items.Restrict(Sql);
                            iCnt = rdoItems.Count;
                            tn.Text = rdoFolder.Name + " (" + Conversions.ToString(iCnt) + "/" + Conversions.ToString(iCntFolder) + ")";
                        }
                        else
                        {
                            tn.Text = rdoFolder.Name + " (" + Conversions.ToString(iCntFolder) + ")";
                        }
                    }

                    rdoFolder = null;
                    if (tn.Nodes.Count > 0)
                    {
                        // Depth-first recursion, so nested folders are labelled before the next
                        // sibling.
                        ApplyFilterToTreeViewChild(tn);
                    }

                }

                rdoFolder = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Each recursion level catches its own errors. A failure skips the remaining
                // siblings at that level only, and the caller's loop carries on.
                LorsaRix.PstToMsgHelper.mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmShellOptions.ApplyFilterToTreeViewChild");
                ProjectData.ClearProjectError();
            }
        }
        private void lvEmails_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the print dialog for whatever the preview browser currently shows.
                wbPreview.ShowPrintDialog();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                LorsaRix.PstToMsgHelper.mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "cmdPrint_Click");
                ProjectData.ClearProjectError();
            }
        }
    }
}
