/*
 * Lets the user pick a watermark profile, an output mode and two flags for reprocessing PDF files,
 * and saves the choices into the shared mGlobal.objGlobalSettings object. Profiles are the
 * ".wprofile" files in the templates folder. The list box is rebuilt from that folder on load and
 * after a profile is created or deleted. On Load, subloadOtherOptions fills the list and restores
 * the controls from the settings. cmdConvert_Click validates the choices, writes them back,
 * persists them with WriteSettings and hides the form with DialogResult OK. Every handler routes
 * exceptions to mErrorHandling.subGlobalErrorHandler instead of letting them escape.
 */
namespace LorsaRix.PdfStamper
{
    using LorsaRix.PdfStamper.My;
    using LorsaRix.PdfStamperHelper;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Windows.Forms;

    public partial class fSaveFilesAsPdf : Form
    {
        /// <summary>
        /// Opens the profile editor for the selected profile name. The list is not reloaded
        /// afterwards, because editing keeps the same file name.
        /// </summary>
        private void cbEditWatermark_Click(object sender, EventArgs e)
        {
            frmWatermark watermark = null;
            try
            {
                ProjectData.ClearProjectError();
                string strTemplateName = "";
                strTemplateName = Conversions.ToString(this.lbTemplatesWatermark.SelectedItem);
                // Visual Basic string comparison treats a null as equal to "", so having no
                // selection returns here as well.
                if (Operators.CompareString(strTemplateName, "", false) == 0)
                {
                    return;
                }
                watermark = new frmWatermark {
                    TemplateNameToEdit = strTemplateName
                };
                watermark.ShowDialog();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbEditWatermark_Click");
                ProjectData.ClearProjectError();
                return;
            }
            // The editor is closed in its own try block, and any failure is ignored. The early
            // returns above skip this step, so Close is never reached while watermark is still
            // null.
            try
            {
                watermark.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for a new profile name, defaulting to "Profile1", and opens the editor with that
        /// name.
        /// </summary>
        private void cbNewWatermark_Click(object sender, EventArgs e)
        {
            frmWatermark watermark = null;
            try
            {
                ProjectData.ClearProjectError();
                string strTemplateName = "";
                // InputBox returns an empty string when the user cancels; then no editor opens.
                strTemplateName = Interaction.InputBox("Enter a name for the Profile", "New Profile", "Profile1", -1, -1);
                // InputBox returns "" when the user cancels, so no editor opens.
                if (Operators.CompareString(strTemplateName, "", false) == 0)
                {
                    return;
                }
                watermark = new frmWatermark {
                    TemplateNameToEdit = strTemplateName
                };
                // The list is rebuilt only when the editor reports OK. The reload first stores the
                // current selection and then restores it, so the previous choice stays selected,
                // not the new profile.
                if (watermark.ShowDialog() == DialogResult.OK)
                {
                    this.LoadTemplatesToComboBox(true);
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbNewWatermark_Click");
                ProjectData.ClearProjectError();
                return;
            }
            try
            {
                watermark.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the selected profile's file without asking for confirmation.
        /// </summary>
        private void cbRemoveWatermark_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                string strTemplateName = "";
                string strTemplateFile = "";
                strTemplateName = Conversions.ToString(this.lbTemplatesWatermark.SelectedItem);
                if (Operators.CompareString(strTemplateName, "", false) != 0)
                {
                    // The path is the templates folder plus a backslash, the profile name and
                    // ".wprofile". This matches the extension test that LoadTemplatesToComboBox
                    // uses to list profiles.
                    strTemplateFile = mFileHandling.fncClearEndSlash(mSecurityWatermark.GetTemplatesFolder()) + @"\" + strTemplateName + ".wprofile";
                    // If the file is already gone, nothing is deleted, but the list is still
                    // rebuilt. This removes a stale entry.
                    if (MyProject.Computer.FileSystem.FileExists(strTemplateFile))
                    {
                        MyProject.Computer.FileSystem.DeleteFile(strTemplateFile);
                    }
                    this.LoadTemplatesToComboBox(true);
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.cbRemoveWatermark_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                // Custom-folder output is selected as soon as Browse is clicked, even if the user
                // then cancels the folder dialog.
                this.optCustomFolder.Checked = true;
                this.FBD.Description = "Choose the destination folder where the PDF files will be saved";
                if (this.FBD.ShowDialog() == DialogResult.OK)
                {
                    this.tbDestinationFolder.Text = this.FBD.SelectedPath;
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void cmdConvert_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                // The checks run in order, and only the first failing one sets lblWarning. Each
                // failure returns and leaves the form open.
                if (this.lbTemplatesWatermark.Items.Count == 0)
                {
                    this.lblWarning.Text = "You need to define at least one watermark logo or text to continue. Click 'New' button to create one";
                    return;
                }
                if (Operators.CompareString(this.lbTemplatesWatermark.Text, "", false) == 0)
                {
                    this.lblWarning.Text = "You need to choose a watermark profile from the list above to continue.";
                    return;
                }
                // The settings object is changed in memory before validation ends. Only
                // WriteSettings at the end persists the changes, and it is skipped on any failed
                // check.
                mGlobal.objGlobalSettings.FolderDestinationFolder = this.tbDestinationFolder.Text;
                if (this.optOriginalFile.Checked)
                {
                    mGlobal.objGlobalSettings.intOutputChoice = 0;
                }
                else if (this.optBackUpFile.Checked)
                {
                    mGlobal.objGlobalSettings.intOutputChoice = 1;
                }
                else
                {
                    // If no radio button is checked, the code falls through to this branch, so the
                    // custom folder is used, and the folder then becomes required.
                    mGlobal.objGlobalSettings.intOutputChoice = 2;
                    if (Operators.CompareString(this.tbDestinationFolder.Text, "", false) == 0)
                    {
                        this.lblWarning.Text = "Please choose a destination folder where the processed PDF files will be saved. Click 'Browse' to continue.";
                        return;
                    }
                    // DirectoryExists is false for "" too, but an empty box gets its own message
                    // from the check above.
                    if (!MyProject.Computer.FileSystem.DirectoryExists(this.tbDestinationFolder.Text))
                    {
                        this.lblWarning.Text = "The folder you had entered is not valid. Click 'Browse' to continue.";
                        return;
                    }
                }
                mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = this.lbTemplatesWatermark.Text;
                // The flags are stored in the Visual Basic style: checked gives 0 - 1 = -1, and
                // unchecked gives 0. subloadOtherOptions reads them back with != 0, so any
                // non-zero stored value counts as checked.
                mGlobal.objGlobalSettings.intIgnorePassword = 0 - (this.chkIgnorePassword.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.intPDFGrayscale = 0 - (this.chkPDFGrayscale.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.WriteSettings();
                // The form is hidden, not disposed, so the caller can read DialogResult OK and
                // reuse the instance.
                base.DialogResult = DialogResult.OK;
                this.Hide();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }

        private void fSaveFilesAsPdf_Load(object sender, EventArgs e)
        {
            this.subloadOtherOptions();
        }

        /// <summary>
        /// Refills the profile list from the templates folder. With blnReload true, it first saves
        /// the current selection into DefaultTemplateWatermark1, because Items.Clear drops it.
        /// </summary>
        private void LoadTemplatesToComboBox(bool blnReload = false)
        {
            try
            {
                ProjectData.ClearProjectError();
                if (blnReload)
                {
                    this.RememberChosenTemplateComboBoxesValues();
                }
                this.lbTemplatesWatermark.Items.Clear();
                string strTemplatesFolder = Conversions.ToString(mFunctions.fNZ(mSecurityWatermark.GetTemplatesFolder(), VariantType.Char));
                // When there is no templates folder, the list stays empty and the return skips the
                // selection restore below.
                if (Operators.CompareString(strTemplatesFolder, "", false) == 0)
                {
                    return;
                }
                foreach (string strFile in MyProject.Computer.FileSystem.GetFiles(strTemplatesFolder))
                {
                    string strTemplateName = mFileHandling.GetFileNameWithoutExtension(strFile);
                    // Only the file's last nine characters are compared, in lower case. For
                    // example, "Office.WProfile" ends in ".WProfile", which becomes ".wprofile",
                    // so "Office" is added, while "Office.txt" is skipped.
                    if (Operators.CompareString(Strings.LCase(Strings.Right(strFile, Strings.Len(".wprofile"))), ".wprofile", false) == 0)
                    {
                        this.lbTemplatesWatermark.Items.Add(strTemplateName);
                    }
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmSettings.LoadTemplatesToComboBox");
                ProjectData.ClearProjectError();
                // Returning here skips the selection restore after a failed scan.
                return;
            }
            try
            {
                // The stored default is reapplied only if it is not blank after trimming. Failures
                // while setting Text are ignored, so the list simply keeps no selection.
                if (Operators.CompareString(Strings.Trim(mGlobal.objGlobalSettings.DefaultTemplateWatermark1), "", false) != 0)
                {
                    this.lbTemplatesWatermark.Text = mGlobal.objGlobalSettings.DefaultTemplateWatermark1;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the list's current text into the settings, so a reload can reselect it.
        /// </summary>
        private void RememberChosenTemplateComboBoxesValues()
        {
            try
            {
                ProjectData.ClearProjectError();
                mGlobal.objGlobalSettings.DefaultTemplateWatermark1 = this.lbTemplatesWatermark.Text;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fSettings.RememberChosenTemplateComboBoxesValues");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs once on Load. It calls LoadTemplatesToComboBox without remembering, so the stored
        /// default profile is what gets selected.
        /// </summary>
        private void subloadOtherOptions()
        {
            try
            {
                ProjectData.ClearProjectError();
                this.LoadTemplatesToComboBox(false);
                // Only the values 0, 1 and 2 check a radio button. A stored 5 leaves all three
                // unchecked, and Reprocess would then treat that as custom-folder output.
                switch (mGlobal.objGlobalSettings.intOutputChoice)
                {
                    case 0:
                        this.optOriginalFile.Checked = true;
                        break;

                    case 1:
                        this.optBackUpFile.Checked = true;
                        break;

                    case 2:
                        this.optCustomFolder.Checked = true;
                        break;
                }
                this.tbDestinationFolder.Text = mGlobal.objGlobalSettings.FolderDestinationFolder;
                this.chkIgnorePassword.Checked = mGlobal.objGlobalSettings.intIgnorePassword != 0;
                this.chkPDFGrayscale.Checked = mGlobal.objGlobalSettings.intPDFGrayscale != 0;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmSettings.subloadOtherOptions");
                ProjectData.ClearProjectError();
            }
        }
    }
}
