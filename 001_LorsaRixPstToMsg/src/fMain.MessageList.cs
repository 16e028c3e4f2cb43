using System;
using LorsaRix.PstToMsgHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsg
{
    public partial class fMain : System.Windows.Forms.Form
    {
        private void ListEmailsInLV(System.Windows.Forms.TreeNode objSelectedNode)
        {
            int intAttachmentsCount = 0;
            string strIconKey = null;
            string strSearchFolderOrStore = null;
            string strFolderName = null;
            int lngItemCount = 0;
            Redemption.RDOItems objRdoItems = null;
            int lngCounter = 0;
            object objRdoFolder = null;
            try
            {
                lblActiveFolder.Text = "Active Folder:";
                blnCancelLoading = false;
                objSelectedNode.SelectedImageKey = objSelectedNode.ImageKey;
                strSearchFolderOrStore = "";
                // A node whose Name is an existing file path is a store node, so only the active
                // session is switched. The list is not cleared or reloaded for it.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(objSelectedNode.Name))
                {
                    strSearchFolderOrStore = objSelectedNode.Name;
                    mRedemption.objRdoSession = (Redemption.RDOSession)mRedemption.objRdoSessionCollection[strSearchFolderOrStore];
                    return;
                }

                lvEmails.Items.Clear();
                string strStoreID = "";
                System.Windows.Forms.TreeNode objRootNode = null;
                // Folder nodes carry an entry ID in Name. The root node's Name is the file path
                // that keys mRedemption.objRdoSessionCollection.
                objRootNode = FindRootNode(objSelectedNode);
                if (objRootNode == null)
                {
                    return;
                }

                strSearchFolderOrStore = objRootNode.Name;
                if (!Microsoft.VisualBasic.FileIO.FileSystem.FileExists(strSearchFolderOrStore))
                {
                    return;
                }

                mRedemption.objRdoSession = (Redemption.RDOSession)mRedemption.objRdoSessionCollection[strSearchFolderOrStore];
                // The list's Tag records which store file the listed items came from.
                lvEmails.Tag = strSearchFolderOrStore;
                strFolderName = "";
                strFolderName = mMain.GetPstFolderPathFromTag(Conversions.ToString(objSelectedNode.Tag));
                strStoreID = mMain.GetPstFolderStoreIDFromTag(Conversions.ToString(objSelectedNode.Tag));
                lngItemCount = 0;
                try
                {
                    // A lookup failure is swallowed. It leaves objRdoFolder null, and the method
                    // returns below with the list already cleared.
                    objRdoFolder = mRedemption.objRdoSession.GetFolderFromID(objSelectedNode.Name, strStoreID);
                }
                catch (Exception)
                {
                }

                // Clears the VB Err state that the swallowed exception may have set.
                Information.Err().Clear();
                if (objRdoFolder == null)
                {
                    mRedemption.ReleaseCOM(ref objRdoFolder, true);
                    objRdoFolder = null;
                    return;
                }

                resetEmailPreview();
                lblFolderName.Text = objSelectedNode.Text;
                // On the first load the prefix comes from the saved settings and is the inverse of
                // the saved order: ">" gives "< " and "<" gives "> ". Any other saved value gives
                // no prefix.
                if (m_SortingColumn == null)
                {
                    if (lvEmails.Columns.ContainsKey(mMain.objUISettings.SortingColumnName))
                    {
                        m_SortingColumn = lvEmails.Columns[mMain.objUISettings.SortingColumnName];
                        if (m_SortingColumn is object)
                        {
                            string strSortingPrefix = "";
                            if (Operators.CompareString(Strings.Trim(mMain.objUISettings.SortingColumnOrder), ">", false) == 0)
                            {
                                strSortingPrefix = "< ";
                            }
                            else if (Operators.CompareString(Strings.Trim(mMain.objUISettings.SortingColumnOrder), "<", false) == 0)
                            {
                                strSortingPrefix = "> ";
                            }

                            m_SortingColumn.Text = strSortingPrefix + m_SortingColumn.Text;
                        }
                    }
                }
                else
                {
                    // On later loads the existing prefix is swapped each time. The column text
                    // then goes into lvwSortByColumn further down.
                    if (m_SortingColumn.Text.StartsWith("> "))
                    {
                        m_SortingColumn.Text = Strings.Replace(m_SortingColumn.Text, "> ", "< ");
                    }
                    else if (m_SortingColumn.Text.StartsWith("< "))
                    {
                        m_SortingColumn.Text = Strings.Replace(m_SortingColumn.Text, "< ", "> ");
                    }
                }

                objRdoItems = null;
                // A non-empty Sql filters the folder through Restrict. An empty one lists every
                // item.
                if (Operators.CompareString(Sql, "", false) != 0)
                {
                    objRdoItems = ((Redemption.RDOFolder)objRdoFolder).Items.Restrict(Sql);
                }
                else
                {
                    objRdoItems = ((Redemption.RDOFolder)objRdoFolder).Items;
                }

                lngItemCount = objRdoItems.Count;
                // With zero items the progress controls stay hidden, but sorting and the
                // active-folder label still update.
                if (lngItemCount > 0)
                {
                    pbLoadingFolder.Maximum = lngItemCount;
                    pbLoadingFolder.Visible = true;
                    lblLoadingFolder.Visible = true;
                    cbCancelLoading.Visible = true;
                    System.Windows.Forms.ListViewItem objItemX = null;
                    lngCounter = 0;
                    string strMessageClass = "";
                    var enumerator = objRdoItems.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        var objRdoMail = (Redemption.RDOMail)enumerator.Current;
                        // Cancel is checked before the counter moves. This keeps
                        // pbLoadingFolder.Value within the Maximum set from Count.
                        if (blnCancelLoading)
                        {
                            break;
                        }

                        lngCounter = checked(lngCounter + 1);
                        pbLoadingFolder.Value = lngCounter;
                        // Lets the form process input during the loop. This is how a click on
                        // cbCancelLoading can set blnCancelLoading.
                        System.Windows.Forms.Application.DoEvents();
                        strMessageClass = objRdoMail.MessageClass;
                        intAttachmentsCount = GetAttachmentsCount(objRdoMail);
                        // Items with attachments get the "_attach" variant of the same icon key.
                        if (intAttachmentsCount == 0)
                        {
                            strIconKey = getIconForItemMessageClass(Strings.UCase(strMessageClass));
                        }
                        else
                        {
                            strIconKey = getIconATTForItemMessageClass(Strings.UCase(strMessageClass));
                        }

                        // The key is the item's EntryID, and Tag holds the store ID, so the item
                        // can be found again from the row.
                        objItemX = lvEmails.Items.Add(objRdoMail.EntryID, objRdoMail.Subject, strIconKey);
                        // New rows take their checked state from the folder-name checkbox.
                        objItemX.Checked = lblFolderName.Checked;
                        objItemX.Tag = strStoreID;
                        objItemX.SubItems.Add(objRdoMail.SenderName);
                        objItemX.SubItems.Add(objRdoMail.To);
                        objItemX.SubItems.Add(Conversions.ToString(objRdoMail.ReceivedTime));
                        objItemX.SubItems.Add(mFileHandling.GetSizeReadable(objRdoMail.Size));
                        objItemX.SubItems.Add(GetAttachmentsInfoListView(intAttachmentsCount));
                        objItemX.SubItems.Add(strMessageClass);
                        object argobjRdoMail = objRdoMail;
                        // Each mail is released inside the loop, so COM references are not held
                        // for the whole folder.
                        mRedemption.ReleaseCOM(ref argobjRdoMail, true);
                        objRdoMail = null;
                    }

                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }

                    pbLoadingFolder.Visible = false;
                    lblLoadingFolder.Visible = false;
                    cbCancelLoading.Visible = false;
                    object argobjRdoItems = objRdoItems;
                    mRedemption.ReleaseCOM(ref argobjRdoItems, true);
                    objRdoItems = null;
                }

                if (m_SortingColumn is object)
                {
                    var argobjListView = lvEmails;
                    mListViewFunctions.lvwSortByColumn(ref argobjListView, ref m_SortingColumn, m_SortingColumn.Index);
                    lvEmails = argobjListView;
                }

                lblActiveFolder.Text = "Active Folder: " + strFolderName;
                mRedemption.ReleaseCOM(ref objRdoFolder, true);
                objRdoFolder = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.tvFolders_NodeMouseClick");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Maps a message class to an image key. InStr with Binary compare is case-sensitive, so
        /// callers pass the class upper-cased. Matching is by substring, so a class such as
        /// "IPM.NOTE.X" still maps to "mail". Unknown classes also fall back to "mail". After an
        /// error the result is null.
        /// </summary>
        private string getIconForItemMessageClass(string strMessageClass)
        {
            try
            {
                string strTemp = "";
                // Order matters. A class containing several of these markers takes the first
                // match.
                if (Strings.InStr(strMessageClass, "IPM.NOTE", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "mail";
                }
                else if (Strings.InStr(strMessageClass, "IPM.APPOINTMENT", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Strings.InStr(strMessageClass, "IPM.MEETING", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "appointment";
                }
                else if (Strings.InStr(strMessageClass, "IPM.TASK", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "task";
                }
                else if (Strings.InStr(strMessageClass, "IPM.CONTACT", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "contact";
                }
                else if (Strings.InStr(strMessageClass, "IPM.ACTIVITY", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "journal";
                }
                else
                {
                    strTemp = "mail";
                }

                return strTemp;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.getIconForItemMessageClass");
                ProjectData.ClearProjectError();
            }

            return default;
        }

        /// <summary>
        /// Same mapping as getIconForItemMessageClass with an "_attach" suffix. Both lists must
        /// stay parallel and match the image keys in the list's image list.
        /// </summary>
        private string getIconATTForItemMessageClass(string strMessageClass)
        {
            try
            {
                string strTemp = "";
                if (Strings.InStr(strMessageClass, "IPM.NOTE", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "mail_attach";
                }
                else if (Strings.InStr(strMessageClass, "IPM.APPOINTMENT", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Strings.InStr(strMessageClass, "IPM.MEETING", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "appointment_attach";
                }
                else if (Strings.InStr(strMessageClass, "IPM.TASK", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "task_attach";
                }
                else if (Strings.InStr(strMessageClass, "IPM.CONTACT", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "contact_attach";
                }
                else if (Strings.InStr(strMessageClass, "IPM.ACTIVITY", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                {
                    strTemp = "journal_attach";
                }
                else
                {
                    strTemp = "mail_attach";
                }

                return strTemp;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.getIconATTForItemMessageClass");
                ProjectData.ClearProjectError();
            }

            return default;
        }
    }
}
