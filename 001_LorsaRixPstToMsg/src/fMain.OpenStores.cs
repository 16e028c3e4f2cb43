/*
 * Opens PST files the user picks, logs each one into a Redemption session and builds a folder tree
 * for it under tvFolders, showing item counts that can be narrowed by the Sql restriction.
 * cmdOpen_Click passes each existing file to LoadPST. LoadPST skips paths already in
 * objRdoSessionCollection, logs on to the store, adds a root node and one node per top-level
 * folder, and ScanFolders then recurses depth-first into subfolders. Each folder node's Tag
 * carries the PST path, folder name, folder path and store ID, separated by pipes. Selecting any
 * node hands it to ListEmailsInLV. Errors in the loading methods go to
 * mErrorHandling.subGlobalErrorHandler instead of propagating.
 */
using LorsaRix.PstToMsgHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Redemption;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LorsaRix.PstToMsg
{
	public partial class fMain : Form
	{
		private void cmdOpen_Click(object sender, EventArgs e)
		{
		    try
		    {
		        // A null result and an empty array both end the handler with nothing loaded.
		        string[] files = OpenFileFromDisk("PST File (*.pst)|*.pst");
		        if (files == null)
		        {
		            return;
		        }
		        if (files.Count() == 0)
		        {
		            return;
		        }
		        foreach (string file in files)
		        {
		            // Paths that no longer exist on disk are skipped without any message.
		            if (My.MyProject.Computer.FileSystem.FileExists(file))
		            {
		                LoadPST(file);
		            }
		        }

		    }
		    catch (Exception exception)
		    {
		        ProjectData.SetProjectError(exception);
		        mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.cmdOpen_Click");
		        ProjectData.ClearProjectError();
		    }
		}

        private void LoadPST(string strPSTFilePath)
        {
            try
            {
                // The session collection is keyed by the PST path, so opening the same file again
                // returns here and adds no second tree node.
                if (mRedemption.objRdoSessionCollection.Contains(strPSTFilePath))
                    return;
                // The shared session field is cleared first, so the logon below uses whatever
                // session StartRdoSession leaves in it.
                mRedemption.objRdoSession = null;
                if (!(My.MyProject.Computer.FileSystem.FileExists(strPSTFilePath) == true))
                    return;
                RDOStore objRdoStore = null;
                mRedemption.StartRdoSession();
                try
                {
                    // Missing.Value fills the optional COM parameters. A failed logon is caught
                    // and turned into null, so an unreadable PST returns quietly and the global
                    // error handler is not called.
                    objRdoStore = mRedemption.objRdoSession.LogonPstStore(strPSTFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch
                {
                    objRdoStore = null;
                }
                if (objRdoStore == null)
                    return;
                Information.Err().Clear();
                // The session is registered only after a successful logon, so a file that failed
                // to open is not blocked by the check at the top on a later attempt.
                mRedemption.objRdoSessionCollection.Add(mRedemption.objRdoSession, strPSTFilePath);
                RDOFolder objRdoRootFolder = null;
                objRdoRootFolder = objRdoStore.IPMRootFolder;
                TreeNode objTreeNode = null;
                TreeNode objFolderNode = null;
                int intItemCount = 0;
                string strFolderText = "";
                int intRestrictedCount = 0;
                RDOItems objRestrictedItems = null;
                // The root node's key is the full path, which is the same key the session
                // collection uses. Its Tag holds only the file name, while folder nodes hold the
                // longer pipe-separated form.
                objTreeNode = tvFolders.Nodes.Add(strPSTFilePath, (mFileHandling.fncGetFileName(strPSTFilePath) + " (" + mFileHandling.fncGetFolderPath(strPSTFilePath) + ")"), "pst");
                objTreeNode.Tag = mFileHandling.fncGetFileName(strPSTFilePath);
                // New nodes copy the current checked state of lblFoldersList.
                objTreeNode.Checked = lblFoldersList.Checked;
                string strFolderPath = "";
                string strFolderIcon = "";
                int intFolderCounter = 0;
                int intFolderCount = 0;
                intFolderCount = objRdoRootFolder.Folders.Count;
                // The progress bar counts only top-level folders. Subfolders walked by ScanFolders
                // do not move it.
                pbLoadingFolder.Maximum = intFolderCount;
                lblLoadingFolder.Visible = true;
                cbCancelLoading.Visible = true;
                pbLoadingFolder.Visible = true;
                foreach (RDOFolder2 objRdoFolder in objRdoRootFolder.Folders)
                {
                    intFolderCounter += 1;
                    pbLoadingFolder.Value = intFolderCounter;
                    strFolderIcon = getIconForMapiItemType(objRdoFolder.DefaultItemType);
                    strFolderPath = "";
                    // Reading FolderPath is tried up to three times and the errors are cleared
                    // each time. If every attempt fails, strFolderPath stays empty and the folder and
                    // its subfolders are left out of the tree.
                    try
                    {
                        strFolderPath = objRdoFolder.FolderPath;
                    }
                    catch
                    {
                        Information.Err().Clear();
                        try
                        {
                            strFolderPath = objRdoFolder.FolderPath;
                        }
                        catch
                        {
                            Information.Err().Clear();
                            try
                            {
                                strFolderPath = objRdoFolder.FolderPath;
                            }
                            catch
                            {
                            }
                            Information.Err().Clear();
                        }
                    }
                    // A folder whose path could not be read gets no node, and none of its
                    // subfolders are scanned.
                    if (!string.IsNullOrEmpty(strFolderPath))
                    {
                        intItemCount = objRdoFolder.Items.Count;
                        // With a restriction set, the label shows matches over total. For example,
                        // 12 matching items out of 40 in Inbox gives "Inbox (12/40)". Without a
                        // restriction it gives "Inbox (40)".
                        if (!string.IsNullOrEmpty(Sql))
                        {
                            objRestrictedItems = objRdoFolder.Items.Restrict(Sql);
                            intRestrictedCount = objRestrictedItems.Count;
                            strFolderText = objRdoFolder.Name + " (" + intRestrictedCount + "/" + intItemCount + ")";
                        }
                        else
                        {
                            strFolderText = objRdoFolder.Name + " (" + intItemCount + ")";
                        }
                        // Folder nodes are keyed by the folder's EntryID and use the icon key
                        // chosen from its default item type.
                        objFolderNode = objTreeNode.Nodes.Add(objRdoFolder.EntryID, strFolderText, strFolderIcon);
                        // Tag layout is path|name|folderpath|storeid| and it ends with a trailing
                        // pipe. Any code that splits it depends on this field order.
                        objFolderNode.Tag = strPSTFilePath + "|" + objRdoFolder.Name + "|" + strFolderPath + "|" + objRdoFolder.StoreID + "|";
                        objFolderNode.Checked = lblFoldersList.Checked;
                        if (objRdoFolder.Folders.Count > 0)
                            ScanFolders(ref objFolderNode, objRdoFolder, strPSTFilePath);
                    }
                    // The restricted collection is reset to null after each pass, so a folder with
                    // no restriction, or one that was skipped, passes null here rather than
                    // releasing the previous folder's collection again.
                    object objRdoItems = objRestrictedItems;
                    mRedemption.ReleaseCOM(ref objRdoItems, true);
                    objRestrictedItems = null;
                }
                lblLoadingFolder.Visible = false;
                cbCancelLoading.Visible = false;
                pbLoadingFolder.Visible = false;
                // The whole new tree is expanded. This includes subfolders added recursively, not
                // just the top level.
                objTreeNode.ExpandAll();
                objTreeNode = null;
                int intPstCount = 0;
                // One root node exists per loaded PST, so counting root nodes gives the number of
                // open PSTs.
                foreach (TreeNode objRootNode in tvFolders.Nodes)
                {
                    intPstCount += 1;
                }
                lblPSTsOpened.Text = "PSTs Opened: " + Conversions.ToString(intPstCount);
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.LoadPST");
                ProjectData.ClearProjectError();
            }
        }

		/// <summary>
		/// Adds a child node under objFolderNode for each subfolder of objFolder, with the same
		/// label, icon, Tag and checked rules as LoadPST, and recurses into any folder that has
		/// subfolders. Unlike LoadPST, it reads FolderPath once with no retry. Because the try
		/// surrounds the whole loop, an exception stops the remaining siblings at this level, and
		/// the error is reported as "FileOI.ScanFolders".
		/// </summary>
		private void ScanFolders(ref TreeNode objFolderNode, RDOFolder objFolder, string strPSTFilePath)
		    {
                try
                {
                    string strFolderIconFolder = "";
                    string strFolderText = "";
                    int intItemCount = 0;
                    int intRestrictedCount = 0;
                    RDOItems objRestrictedItems = null;
                    foreach (RDOFolder2 objRdoFolder in objFolder.Folders)
                    {
                        intItemCount = objRdoFolder.Items.Count;
                        if (!string.IsNullOrEmpty(Sql))
                        {
                            objRestrictedItems = objRdoFolder.Items.Restrict(Sql);
                            intRestrictedCount = objRestrictedItems.Count;
                            strFolderText = objRdoFolder.Name + " (" + intRestrictedCount + "/" + intItemCount + ")";
                        }
                        else
                        {
                            strFolderText = objRdoFolder.Name + " (" + intItemCount + ")";
                        }
                        strFolderIconFolder = getIconForMapiItemType(objRdoFolder.DefaultItemType);
                        TreeNode addNode = objFolderNode.Nodes.Add(objRdoFolder.EntryID, strFolderText, strFolderIconFolder);
                        addNode.Tag = strPSTFilePath + "|" + objRdoFolder.Name + "|" + objRdoFolder.FolderPath + "|" + objRdoFolder.StoreID + "|";
                        addNode.Checked = lblFoldersList.Checked;
                        if (objRdoFolder.Folders.Count > 0)
                        {
                            // The local addNode is passed by reference so the recursive call
                            // attaches children to the node just created.
                            ScanFolders(ref addNode, objRdoFolder, strPSTFilePath);
                        }
                        // The restricted collection is released on every pass, as in LoadPST.
                        object objRdoItems = objRestrictedItems;
                        mRedemption.ReleaseCOM(ref objRdoItems, true);
                        objRestrictedItems = null;
                    }

                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.ScanFolders");
                    ProjectData.ClearProjectError();
                }
		    }

		private string getIconForMapiItemType(int intType)
		    {
		        try
		        {
		            string strIcon = "";
		            // Maps a folder's default item type to an image key in the tree's image list.
		            // Values 1 to 4 get their own icons, and 0 or any other value falls back to
		            // "folder".
		            switch (intType)
		            {
		            case 0:
		                strIcon = "folder";
		                break;
		            case 1:
		                strIcon = "appointment";
		                break;
		            case 2:
		                strIcon = "contact";
		                break;
		            case 3:
		                strIcon = "task";
		                break;
		            case 4:
		                strIcon = "journal";
		                break;
		            default:
		                strIcon = "folder";
		                break;
		            }
		            return strIcon;
		        }
		        catch (Exception exception1)
		        {
		            ProjectData.SetProjectError(exception1);
		            mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.getIconForMapiItemType");
		            ProjectData.ClearProjectError();
		            // Returns null after an error, which callers then use as the node's image key.
		            return null;
		        }
		    }

		private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
		{
		    // Every selection, including a PST root node, is passed straight to ListEmailsInLV.
		    ListEmailsInLV(e.Node);
		}
	}
}
