/*
 * Drives the email preview pane of the main form: when a list item is selected it loads the
 * message from the Redemption session for the current PST and fills the browser and header boxes,
 * and when deselected it clears them. Attachment collections are walked as COM objects, and each
 * item and the collection are handed to mRedemption.ReleaseCOM as soon as they have been read. The
 * temporary folder written by the HTML preview path is kept in strTempSubFolder and deleted on the
 * next selection change. A save-dialog helper picks a .msg destination and remembers its folder in
 * the UI settings. Every method catches its own exceptions, records them through ProjectData so
 * Information.Err can report them to mErrorHandling, and then returns a default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using LorsaRix.PstToMsgHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Interaction = Microsoft.VisualBasic.Interaction;
using Conversion = Microsoft.VisualBasic.Conversion;
using Information = Microsoft.VisualBasic.Information;

namespace LorsaRix.PstToMsg
{
    public partial class fMain : System.Windows.Forms.Form
    {

        /// <summary>
        /// Walks up the Parent links until a node with no parent is reached and returns it; a node
        /// that is already a root is returned as is. A null argument throws inside the try, is
        /// reported, and gives null.
        /// </summary>
        private TreeNode FindRootNode(TreeNode treeNode)
        {
            try
            {

                while (treeNode.Parent != null)
                {
                    treeNode = treeNode.Parent;
                }

                return treeNode;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.FindRootNode");
                ProjectData.ClearProjectError();
            }
            return null;

        }



        /// <summary>
        /// Counts attachments by enumerating the collection rather than reading a count property,
        /// releasing each attachment COM object as it is visited. An exception is reported and
        /// yields 0, so a failure cannot be told apart from a message with no attachments.
        /// </summary>
        private int GetAttachmentsCount(Redemption.RDOMail objEmail)
        {
            try
            {
                int intCounter = 0;

                object objAttachments = objEmail.Attachments;

                foreach (Redemption.RDOAttachment objAttach in (IEnumerable)objAttachments)
                {
                    intCounter = intCounter + 1;

                    object objCom = objAttach;
                    mRedemption.ReleaseCOM(ref objCom, true);
                    objCom = null;
                }

                mRedemption.ReleaseCOM(ref objAttachments, true);

                objAttachments = null;

                return intCounter;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.GetAttachmentsCount");
                ProjectData.ClearProjectError();
            }
            return 0;
        }


        /// <summary>
        /// Returns true as soon as the first attachment of any kind is seen, without checking
        /// whether it is an image; a message with no attachments gives false.
        /// </summary>
        private bool hasEmbeddedImage(Redemption.RDOMail objEmail)
        {
            try
            {
                bool result = false;

                object objAttachments = objEmail.Attachments;

                foreach (Redemption.RDOAttachment objAttach in (IEnumerable)objAttachments)
                {
                    // any attachment counts
                    result = true;

                    object objCom = objAttach;
                    mRedemption.ReleaseCOM(ref objCom, true);
                    objCom = null;

                    // The collection is released inside the loop as well, because the break that
                    // follows skips straight to the release after the loop.
                    mRedemption.ReleaseCOM(ref objAttachments, true);
                    objAttachments = null;

                    // if one is enough, then exit
                    break;
                }

                mRedemption.ReleaseCOM(ref objAttachments, true);

                objAttachments = null;

                return result;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.hasEmbeddedImage");
                ProjectData.ClearProjectError();
            }
            return false;
        }


        /// <summary>
        /// Turns a count into list-view text: 3 gives "3", while 0 or a negative count gives an
        /// empty string so the column stays blank.
        /// </summary>
        private string GetAttachmentsInfoListView(int intAttachmentsCount)
        {
            try
            {

                string strAttachmentsInfo = "";

                if (intAttachmentsCount > 0)
                {
                    strAttachmentsInfo = intAttachmentsCount + "";
                }

                return strAttachmentsInfo;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.GetAttachmentsInfoListView");
                ProjectData.ClearProjectError();
            }
            return null;

        }




        /// <summary>
        /// Runs for both selection and deselection events, so the cleanup of the previous email and
        /// its temp folder happens before the event kind is checked.
        /// </summary>
        private void lvEmails_ItemSelectionChanged(System.Object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // release the previous one
                object objPrevious = objSelectedEmail;
                // The previous email is released before the field is cleared; resetEmailPreview
                // only nulls the field and does not release it.
                mRedemption.ReleaseCOM(ref objPrevious, true);
                objSelectedEmail = null;


                // delete the temporary folder if the folder is not empty
                if (!string.IsNullOrEmpty(strTempSubFolder))
                {
                    // The folder is deleted permanently without going to the recycle bin, and only
                    // error dialogs are shown to the user.
                    if (My.MyProject.Computer.FileSystem.DirectoryExists(strTempSubFolder))
                    {
                        // delete the temporary folder
                        My.MyProject.Computer.FileSystem.DeleteDirectory(strTempSubFolder, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently);
                    }

                    // reset to empty
                    strTempSubFolder = "";

                }

                // A deselected item is not loaded again; the preview stays empty until an item
                // is selected.
                if (!e.IsSelected)
                {
                    // resetEmailPreview empties the browser and header boxes so nothing from the
                    // previous message stays visible.
                    resetEmailPreview();
                    return;
                }


                // make sure the session variable is initialized properly for this folder - if not, then use this one instead
                if (!string.IsNullOrEmpty(mGlobal.strCurrentPstPath))
                {
                    // Switches the shared session to the one opened for the current PST path when
                    // the collection has it; otherwise the session already in
                    // mRedemption.objRdoSession is used unchanged.
                    if (mRedemption.objRdoSessionCollection != null)
                    {
                        if (mRedemption.objRdoSessionCollection.Count > 0)
                        {
                            if (mRedemption.objRdoSessionCollection.Contains(mGlobal.strCurrentPstPath))
                            {
                                mRedemption.objRdoSession = (Redemption.RDOSession)mRedemption.objRdoSessionCollection[mGlobal.strCurrentPstPath];
                            }
                        }
                    }
                }



                if (mRedemption.objRdoSession != null)
                {
                    // The list item's Name is passed as the message entry ID and its Tag as the
                    // store entry ID, so list items must be filled with both values.
                    objSelectedEmail = mRedemption.objRdoSession.GetMessageFromID(e.Item.Name, e.Item.Tag, Missing.Value);

                    if (objSelectedEmail != null)
                    {

                        Redemption.RDOAttachments objAttach = null;

                        // check for embedded image... if no, don't get the attachments since it will show large attachments that were actually deleted
                        objAttach = objSelectedEmail.Attachments;

                        // if attachment is an image or task, need to preview email in temporary folder w/ normal rendering
                        if (hasEmbeddedImage(objSelectedEmail) || Strings.UCase(objSelectedEmail.MessageClass) == "IPM.TASK" && objAttach.Count > 0)
                        {

                            // Because && binds tighter than ||, this branch runs for any message
                            // that has an attachment, or for a task that has attachments; for
                            // example, a task with no attachments falls through to the plain HTML
                            // body. getPreviewEmailHtml may set strTempSubFolder by reference, and
                            // the next selection change deletes that folder.
                            wbPreview.DocumentText = mPreviewEmail.getPreviewEmailHtml(objSelectedEmail, ref strTempSubFolder);
                        }
                        // otherwise show the normal body
                        else
                        {
                            // render the email body
                            wbPreview.DocumentText = objSelectedEmail.HTMLBody;
                        }

                        // save this so we can reference the current email later
                        wbPreview.Tag = objSelectedEmail.EntryID;




                        // ReceivedTime is formatted with the Visual Basic conversion rules, so the
                        // date text follows the current culture.
                        tbFrom.Text = "From: " + objSelectedEmail.SenderName + " <" + objSelectedEmail.SenderEmailAddress + "> on " + Conversions.ToString(objSelectedEmail.ReceivedTime);
                        tbSubject.Text = objSelectedEmail.Subject;
                        tbTo.Text = "To: " + objSelectedEmail.To;

                        // show names of attachments too
                        tbAttachments.Text = GetAttachmentsText(objSelectedEmail);



                        // Only the collection fetched at the start of this block is released here;
                        // the helpers called above fetch and release their own copies.
                        object objCom = objAttach;
                        mRedemption.ReleaseCOM(ref objCom, true);
                        objAttach = null;

                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.lvEmails_ItemSelectionChanged");
                ProjectData.ClearProjectError();
            }
        }


        /// <summary>
        /// Empties the preview and header boxes and drops the reference to the selected email
        /// without releasing its COM object.
        /// </summary>
        private void resetEmailPreview()
        {
            try
            {

                // clear the web browser
                wbPreview.DocumentText = "";
                // reset this tag - we want to show something empty
                wbPreview.Tag = "";

                tbFrom.Text = "";
                tbSubject.Text = "";
                tbTo.Text = "";
                tbAttachments.Text = "";

                // unset this because there is no email selected anymore
                objSelectedEmail = null;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.resetEmailPreview");
                ProjectData.ClearProjectError();
            }
        }


        /// <summary>
        /// Builds a comma-separated list of "name (size)" entries, with each size formatted by
        /// mFileHandling.GetSizeReadable; for example, two attachments give "a.pdf (size), b.png
        /// (size)". It returns null rather than an empty string when the message has no attachments
        /// or an error occurs.
        /// </summary>
        private string GetAttachmentsText(Redemption.RDOMail objSelectedEmail)
        {
            try
            {
                string strAttachmentsText = "";

                // exit the function if there are no attachments
                object objAttachments = objSelectedEmail.Attachments;
                // Count is read late-bound on the collection object and compared to 0 with Visual
                // Basic object comparison.
                if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(objAttachments, null, "Count", new object[] { }, null, null, null), 0, false))
                {

                    mRedemption.ReleaseCOM(ref objAttachments, true);

                    objAttachments = null;

                    return null;
                }

                // get the filesize for all attachments
                foreach (Redemption.RDOAttachment objAttach in (IEnumerable)objAttachments)
                {

                    // The first entry has no leading separator; every later one is added after ",
                    // ".
                    if (strAttachmentsText == "")
                    {
                        strAttachmentsText = objAttach.DisplayName + " (" + mFileHandling.GetSizeReadable(objAttach.FileSize) + ")";
                    }
                    else
                    {
                        strAttachmentsText = strAttachmentsText + ", " + objAttach.DisplayName + " (" + mFileHandling.GetSizeReadable(objAttach.FileSize) + ")";
                    }

                    object objCom = objAttach;
                    mRedemption.ReleaseCOM(ref objCom, true);
                    objCom = null;
                }

                mRedemption.ReleaseCOM(ref objAttachments, true);

                objAttachments = null;

                return strAttachmentsText;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.GetAttachmentsText");
                ProjectData.ClearProjectError();
            }

            return null;
        }


        public string AskForFilePathToSave(string filename = "")
        {
            try
            {

                string result = "";


                // Asks only for .msg files; an empty string comes back when the dialog is
                // cancelled, and null comes back on errors.
                result = SaveFileToDisk("Outlook Message Format (*.msg)|*.msg", filename);


                return result;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.OpenFileFromDisk");
                ProjectData.ClearProjectError();
            }
            return null;

        }


        /// <summary>
        /// Shows the save dialog again in a loop until it is cancelled, a path is read, or the
        /// retry limit for too-long paths is reached. The start folder is set only if the saved
        /// destination folder still exists, so otherwise the dialog keeps whatever folder it had
        /// before.
        /// </summary>
        public string SaveFileToDisk(string strFilter, string filename = "")
        {
            string strFilename = "";
            int intTries = 0;

            try
            {
                while (true)
                {
                    // make sure the destination folder exists before allowing save as
                    // if it isnt, then use the last opened
                    if (My.MyProject.Computer.FileSystem.DirectoryExists(mMain.objUISettings.EmailDestinationFolder))
                    {
                        SaveFileDialog1.InitialDirectory = mMain.objUISettings.EmailDestinationFolder;
                    }

                    SaveFileDialog1.Filter = strFilter;
                    SaveFileDialog1.FileName = filename;

                    // clear the error number
                    Information.Err().Clear();

                    if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // If successful, save the directory for next time
                        try
                        {
                            // Failures while storing or saving the folder setting are recorded but
                            // do not stop the save; the Err.Clear below discards them.
                            mMain.objUISettings.EmailDestinationFolder = mFileHandling.fncGetFolderPath(SaveFileDialog1.FileName);
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                        }
                        try
                        {
                            mMain.objUISettings.SaveUICommon();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                        }

                        // clear the error number
                        Information.Err().Clear();

                        try
                        {
                            strFilename = SaveFileDialog1.FileName;
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                        }

                        // Trace of the retries: each too-long path raises intTries from 0 to 1, 2
                        // and then 3 with a warning each time; the next failure finds intTries at
                        // 3, which is greater than 2, shows the critical message and returns null.
                        if (Information.Err().Number == 5) // if the file name is too long
                        {
                            if (intTries > 2)
                            {
                                Interaction.MsgBox("Cannot Output because of the following error:\r\n" + Information.Err().Description, MsgBoxStyle.Critical);

                                // clear the error number
                                Information.Err().Clear();

                                return null;
                            }
                            else
                            {
                                // clear the error number
                                Information.Err().Clear();

                                intTries += 1;
                                // The warning names the filename argument, and the dialog is shown
                                // again starting from that same suggested name.
                                Interaction.MsgBox(filename + "\r\n\r\nPath is too long. Try with a shorter name.", MsgBoxStyle.Exclamation);
                                continue;
                            }
                        }
                        else if (Information.Err().Number != 0)
                        {
                            mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.SaveFileToDisk");
                            ProjectData.ClearProjectError();

                            return null;
                        }
                    }

                    // clear the error number
                    Information.Err().Clear();

                    // A cancelled dialog also reaches this return, with strFilename still an empty
                    // string.
                    return strFilename;
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "FileOI.SaveFileToDisk");
                ProjectData.ClearProjectError();
            }

            return null;
        }
    }
}
