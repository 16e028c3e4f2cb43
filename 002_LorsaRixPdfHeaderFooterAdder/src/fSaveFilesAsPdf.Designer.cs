using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LorsaRix.PdfHeaderFooterAdderLib;

namespace LorsaRix.PdfHeaderFooterAdder
{
    [DesignerGenerated]
    public class fSaveFilesAsPdf : Form
    {
        private IContainer components;
        [AccessedThroughProperty("cmdBrowse")]
        private Button _cmdBrowse;
        [AccessedThroughProperty("cmdConvert")]
        private Button _cmdConvert;
        [AccessedThroughProperty("chkAddFooterCaption")]
        private CheckBox _chkAddFooterCaption;
        [AccessedThroughProperty("chkAddPageNumber")]
        private CheckBox _chkAddPageNumber;

        public fSaveFilesAsPdf()
        {
            this.Load += new EventHandler(this.fSaveFilesAsPdf_Load);
            this.InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fSaveFilesAsPdf));
            this.Label2 = new Label();
            this.tbDestinationFolder = new TextBox();
            this.cmdBrowse = new Button();
            this.cmdConvert = new Button();
            this.lblWarning = new Label();
            this.FBD = new FolderBrowserDialog();
            this.cmdCancel = new Button();
            this.PictureBox1 = new PictureBox();
            this.gbHeader = new GroupBox();
            this.GroupBox1 = new GroupBox();
            this.optFileNameTop = new RadioButton();
            this.optFileNameBottom = new RadioButton();
            this.chkAddPageNumber = new CheckBox();
            this.tbFooterCaption = new TextBox();
            this.gbPageNumber = new GroupBox();
            this.optLeft = new RadioButton();
            this.optRight = new RadioButton();
            this.optBottom = new RadioButton();
            this.optTop = new RadioButton();
            this.chkPrintFileNameInHeader = new CheckBox();
            this.chkAddFooterCaption = new CheckBox();
            this.GroupBox4 = new GroupBox();
            this.chkIgnorePassword = new CheckBox();
            this.chkPDFGrayscale = new CheckBox();
            this.Label1 = new Label();
            this.optOriginalFile = new RadioButton();
            this.optBackUpFile = new RadioButton();
            this.optCustomFolder = new RadioButton();
            ((ISupportInitialize)this.PictureBox1).BeginInit();
            this.gbHeader.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.gbPageNumber.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            base.SuspendLayout();
            this.Label2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label2.Location = new Point(67, 22);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(703, 39);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Reprocess PDF files with the following header and footer information";
            this.tbDestinationFolder.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbDestinationFolder.Location = new Point(40, 409);
            this.tbDestinationFolder.Name = "tbDestinationFolder";
            this.tbDestinationFolder.Size = new Size(594, 23);
            this.tbDestinationFolder.TabIndex = 7;
            this.cmdBrowse.Image = (Image)resources.GetObject("cmdBrowse.Image");
            this.cmdBrowse.Location = new Point(640, 405);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new Size(128, 30);
            this.cmdBrowse.TabIndex = 8;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.TextAlign = ContentAlignment.MiddleRight;
            this.cmdBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdConvert.Image = (Image)resources.GetObject("cmdConvert.Image");
            this.cmdConvert.Location = new Point(484, 468);
            this.cmdConvert.Name = "cmdConvert";
            this.cmdConvert.Size = new Size(142, 35);
            this.cmdConvert.TabIndex = 10;
            this.cmdConvert.Text = "Reprocess";
            this.cmdConvert.TextAlign = ContentAlignment.MiddleRight;
            this.cmdConvert.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdConvert.UseVisualStyleBackColor = true;
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning.Location = new Point(16, 468);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(444, 40);
            this.lblWarning.TabIndex = 9;
            this.lblWarning.TextAlign = ContentAlignment.MiddleCenter;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(632, 468);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(142, 35);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.PictureBox1.BackColor = Color.Silver;
            this.PictureBox1.Location = new Point(4, 448);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(770, 1);
            this.PictureBox1.TabIndex = 41;
            this.PictureBox1.TabStop = false;
            this.gbHeader.Controls.Add(this.GroupBox1);
            this.gbHeader.Controls.Add(this.chkAddPageNumber);
            this.gbHeader.Controls.Add(this.tbFooterCaption);
            this.gbHeader.Controls.Add(this.gbPageNumber);
            this.gbHeader.Controls.Add(this.chkPrintFileNameInHeader);
            this.gbHeader.Controls.Add(this.chkAddFooterCaption);
            this.gbHeader.Location = new Point(17, 73);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(753, 182);
            this.gbHeader.TabIndex = 1;
            this.gbHeader.TabStop = false;
            this.gbHeader.Text = "Add PDF Header and Footer information";
            this.GroupBox1.Controls.Add(this.optFileNameTop);
            this.GroupBox1.Controls.Add(this.optFileNameBottom);
            this.GroupBox1.Location = new Point(25, 120);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(348, 49);
            this.GroupBox1.TabIndex = 5;
            this.GroupBox1.TabStop = false;
            this.optFileNameTop.AutoSize = true;
            this.optFileNameTop.Location = new Point(18, 19);
            this.optFileNameTop.Name = "optFileNameTop";
            this.optFileNameTop.Size = new Size(44, 17);
            this.optFileNameTop.TabIndex = 0;
            this.optFileNameTop.TabStop = true;
            this.optFileNameTop.Text = "Top";
            this.optFileNameTop.UseVisualStyleBackColor = true;
            this.optFileNameBottom.AutoSize = true;
            this.optFileNameBottom.Location = new Point(93, 19);
            this.optFileNameBottom.Name = "optFileNameBottom";
            this.optFileNameBottom.Size = new Size(58, 17);
            this.optFileNameBottom.TabIndex = 1;
            this.optFileNameBottom.TabStop = true;
            this.optFileNameBottom.Text = "Bottom";
            this.optFileNameBottom.UseVisualStyleBackColor = true;
            this.chkAddPageNumber.AutoSize = true;
            this.chkAddPageNumber.Location = new Point(15, 19);
            this.chkAddPageNumber.Name = "chkAddPageNumber";
            this.chkAddPageNumber.Size = new Size(113, 17);
            this.chkAddPageNumber.TabIndex = 0;
            this.chkAddPageNumber.Text = "Add Page Number";
            this.chkAddPageNumber.UseVisualStyleBackColor = true;
            this.tbFooterCaption.Location = new Point(400, 42);
            this.tbFooterCaption.Name = "tbFooterCaption";
            this.tbFooterCaption.Size = new Size(331, 20);
            this.tbFooterCaption.TabIndex = 3;
            this.gbPageNumber.Controls.Add(this.optLeft);
            this.gbPageNumber.Controls.Add(this.optRight);
            this.gbPageNumber.Controls.Add(this.optBottom);
            this.gbPageNumber.Controls.Add(this.optTop);
            this.gbPageNumber.Location = new Point(25, 42);
            this.gbPageNumber.Name = "gbPageNumber";
            this.gbPageNumber.Size = new Size(348, 49);
            this.gbPageNumber.TabIndex = 2;
            this.gbPageNumber.TabStop = false;
            this.optLeft.AutoSize = true;
            this.optLeft.Location = new Point(186, 19);
            this.optLeft.Name = "optLeft";
            this.optLeft.Size = new Size(43, 17);
            this.optLeft.TabIndex = 2;
            this.optLeft.TabStop = true;
            this.optLeft.Text = "Left";
            this.optLeft.UseVisualStyleBackColor = true;
            this.optRight.AutoSize = true;
            this.optRight.Location = new Point(274, 19);
            this.optRight.Name = "optRight";
            this.optRight.Size = new Size(50, 17);
            this.optRight.TabIndex = 3;
            this.optRight.TabStop = true;
            this.optRight.Text = "Right";
            this.optRight.UseVisualStyleBackColor = true;
            this.optBottom.AutoSize = true;
            this.optBottom.Location = new Point(93, 19);
            this.optBottom.Name = "optBottom";
            this.optBottom.Size = new Size(58, 17);
            this.optBottom.TabIndex = 1;
            this.optBottom.TabStop = true;
            this.optBottom.Text = "Bottom";
            this.optBottom.UseVisualStyleBackColor = true;
            this.optTop.AutoSize = true;
            this.optTop.Location = new Point(18, 19);
            this.optTop.Name = "optTop";
            this.optTop.Size = new Size(44, 17);
            this.optTop.TabIndex = 0;
            this.optTop.TabStop = true;
            this.optTop.Text = "Top";
            this.optTop.UseVisualStyleBackColor = true;
            this.chkPrintFileNameInHeader.AutoSize = true;
            this.chkPrintFileNameInHeader.Location = new Point(15, 97);
            this.chkPrintFileNameInHeader.Name = "chkPrintFileNameInHeader";
            this.chkPrintFileNameInHeader.Size = new Size(97, 17);
            this.chkPrintFileNameInHeader.TabIndex = 4;
            this.chkPrintFileNameInHeader.Text = "Print File Name";
            this.chkPrintFileNameInHeader.UseVisualStyleBackColor = true;
            this.chkAddFooterCaption.AutoSize = true;
            this.chkAddFooterCaption.Location = new Point(381, 19);
            this.chkAddFooterCaption.Name = "chkAddFooterCaption";
            this.chkAddFooterCaption.Size = new Size(226, 17);
            this.chkAddFooterCaption.TabIndex = 1;
            this.chkAddFooterCaption.Text = "Add Footer Caption (E.g., Company Name)";
            this.chkAddFooterCaption.UseVisualStyleBackColor = true;
            this.GroupBox4.Controls.Add(this.chkIgnorePassword);
            this.GroupBox4.Controls.Add(this.chkPDFGrayscale);
            this.GroupBox4.Location = new Point(17, 261);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new Size(753, 47);
            this.GroupBox4.TabIndex = 2;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Other Options";
            this.chkIgnorePassword.Location = new Point(243, 19);
            this.chkIgnorePassword.Name = "chkIgnorePassword";
            this.chkIgnorePassword.Size = new Size(264, 17);
            this.chkIgnorePassword.TabIndex = 1;
            this.chkIgnorePassword.Text = "Ignore password protected PDF files";
            this.chkIgnorePassword.UseVisualStyleBackColor = true;
            this.chkPDFGrayscale.AutoSize = true;
            this.chkPDFGrayscale.Location = new Point(15, 19);
            this.chkPDFGrayscale.Name = "chkPDFGrayscale";
            this.chkPDFGrayscale.Size = new Size(174, 17);
            this.chkPDFGrayscale.TabIndex = 0;
            this.chkPDFGrayscale.Text = "Render PDF to Grayscale Color";
            this.chkPDFGrayscale.UseVisualStyleBackColor = true;
            this.Label1.AutoSize = true;
            this.Label1.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.Label1.Location = new Point(14, 321);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(58, 13);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Output File";
            this.optOriginalFile.AutoSize = true;
            this.optOriginalFile.Location = new Point(28, 340);
            this.optOriginalFile.Name = "optOriginalFile";
            this.optOriginalFile.Size = new Size(142, 17);
            this.optOriginalFile.TabIndex = 4;
            this.optOriginalFile.TabStop = true;
            this.optOriginalFile.Text = "Overwrite the Original file";
            this.optOriginalFile.UseVisualStyleBackColor = true;
            this.optBackUpFile.AutoSize = true;
            this.optBackUpFile.Location = new Point(28, 363);
            this.optBackUpFile.Name = "optBackUpFile";
            this.optBackUpFile.Size = new Size(178, 17);
            this.optBackUpFile.TabIndex = 5;
            this.optBackUpFile.TabStop = true;
            this.optBackUpFile.Text = "Save Original file as .backup.pdf";
            this.optBackUpFile.UseVisualStyleBackColor = true;
            this.optCustomFolder.AutoSize = true;
            this.optCustomFolder.Location = new Point(28, 386);
            this.optCustomFolder.Name = "optCustomFolder";
            this.optCustomFolder.Size = new Size(152, 17);
            this.optCustomFolder.TabIndex = 6;
            this.optCustomFolder.TabStop = true;
            this.optCustomFolder.Text = "Save in the following folder";
            this.optCustomFolder.UseVisualStyleBackColor = true;
            base.AcceptButton = this.cmdConvert;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            base.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(784, 520);
            base.Controls.Add(this.optCustomFolder);
            base.Controls.Add(this.optBackUpFile);
            base.Controls.Add(this.optOriginalFile);
            base.Controls.Add(this.Label1);
            base.Controls.Add(this.GroupBox4);
            base.Controls.Add(this.gbHeader);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.PictureBox1);
            base.Controls.Add(this.lblWarning);
            base.Controls.Add(this.cmdConvert);
            base.Controls.Add(this.Label2);
            base.Controls.Add(this.cmdBrowse);
            base.Controls.Add(this.tbDestinationFolder);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "fSaveFilesAsPdf";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert information in Header and Footer of PDF files";
            ((ISupportInitialize)this.PictureBox1).EndInit();
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.gbPageNumber.ResumeLayout(false);
            this.gbPageNumber.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        internal Label Label2 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal TextBox tbDestinationFolder { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal Button cmdBrowse
        {
            get
            {
                return this._cmdBrowse;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.cmdBrowse_Click);
                Button cmdBrowse = this._cmdBrowse;
                if (cmdBrowse != null)
                {
                    cmdBrowse.Click -= value2;
                }
                this._cmdBrowse = value;
                cmdBrowse = this._cmdBrowse;
                if (cmdBrowse != null)
                {
                    cmdBrowse.Click += value2;
                }
            }
        }
        internal Button cmdConvert
        {
            get
            {
                return this._cmdConvert;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.cmdConvert_Click);
                Button cmdConvert = this._cmdConvert;
                if (cmdConvert != null)
                {
                    cmdConvert.Click -= value2;
                }
                this._cmdConvert = value;
                cmdConvert = this._cmdConvert;
                if (cmdConvert != null)
                {
                    cmdConvert.Click += value2;
                }
            }
        }
        internal FolderBrowserDialog FBD { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal Label lblWarning { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal Button cmdCancel { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal PictureBox PictureBox1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal GroupBox gbHeader { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal GroupBox GroupBox1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optFileNameTop { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optFileNameBottom { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal CheckBox chkPrintFileNameInHeader { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal TextBox tbFooterCaption { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal CheckBox chkAddFooterCaption
        {
            get
            {
                return this._chkAddFooterCaption;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.chkAddFooterCaption_CheckedChanged);
                CheckBox chkAddFooterCaption = this._chkAddFooterCaption;
                if (chkAddFooterCaption != null)
                {
                    chkAddFooterCaption.CheckedChanged -= value2;
                }
                this._chkAddFooterCaption = value;
                chkAddFooterCaption = this._chkAddFooterCaption;
                if (chkAddFooterCaption != null)
                {
                    chkAddFooterCaption.CheckedChanged += value2;
                }
            }
        }
        internal CheckBox chkAddPageNumber
        {
            get
            {
                return this._chkAddPageNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = new EventHandler(this.chkAddPageNumber_CheckedChanged);
                CheckBox chkAddPageNumber = this._chkAddPageNumber;
                if (chkAddPageNumber != null)
                {
                    chkAddPageNumber.CheckedChanged -= value2;
                }
                this._chkAddPageNumber = value;
                chkAddPageNumber = this._chkAddPageNumber;
                if (chkAddPageNumber != null)
                {
                    chkAddPageNumber.CheckedChanged += value2;
                }
            }
        }
        internal GroupBox gbPageNumber { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optLeft { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optRight { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optBottom { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optTop { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal GroupBox GroupBox4 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal CheckBox chkIgnorePassword { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal CheckBox chkPDFGrayscale { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal Label Label1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optOriginalFile { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optBackUpFile { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal RadioButton optCustomFolder { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            ProjectData.ClearProjectError();
            try
            {
                this.optCustomFolder.Checked = true;
                this.FBD.Description = "Choose the destination folder where the PDF files will be saved";
                if (this.FBD.ShowDialog() == DialogResult.OK)
                {
                    this.tbDestinationFolder.Text = this.FBD.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }
        private void cmdConvert_Click(object sender, EventArgs e)
        {
            ProjectData.ClearProjectError();
            try
            {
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
                    mGlobal.objGlobalSettings.intOutputChoice = 2;
                }
                mGlobal.objGlobalSettings.intPrintFileNameInHeader = 0 - (this.chkPrintFileNameInHeader.Checked ? 1 : 0);
                if (this.optFileNameTop.Checked)
                {
                    mGlobal.objGlobalSettings.intPrintFileNameLocation = 0;
                }
                else
                {
                    mGlobal.objGlobalSettings.intPrintFileNameLocation = 1;
                }
                mGlobal.objGlobalSettings.intIgnorePassword = 0 - (this.chkIgnorePassword.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.intAddPageNumber = 0 - (this.chkAddPageNumber.Checked ? 1 : 0);
                int intPageNumberLocation = 0;
                if (this.optTop.Checked)
                {
                    intPageNumberLocation = 0;
                }
                else if (this.optBottom.Checked)
                {
                    intPageNumberLocation = 1;
                }
                else if (this.optLeft.Checked)
                {
                    intPageNumberLocation = 2;
                }
                else if (this.optRight.Checked)
                {
                    intPageNumberLocation = 3;
                }
                mGlobal.objGlobalSettings.intPageNumberLocation = intPageNumberLocation;
                mGlobal.objGlobalSettings.intAddFooterCaption = 0 - (this.chkAddFooterCaption.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.strFooterCaption = this.tbFooterCaption.Text;
                mGlobal.objGlobalSettings.intPDFGrayscale = 0 - (this.chkPDFGrayscale.Checked ? 1 : 0);
                mGlobal.objGlobalSettings.FolderDestinationFolder = this.tbDestinationFolder.Text;
                mGlobal.objGlobalSettings.WriteSettings();
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "DocumentProcess.cmdBrowse_Click");
                ProjectData.ClearProjectError();
            }
        }
        private void fSaveFilesAsPdf_Load(object sender, EventArgs e)
        {
            this.subloadOtherOptions();
        }
        private void subloadOtherOptions()
        {
            ProjectData.ClearProjectError();
            try
            {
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
                this.chkPrintFileNameInHeader.Checked = (mGlobal.objGlobalSettings.intPrintFileNameInHeader != 0);
                if (mGlobal.objGlobalSettings.intPrintFileNameLocation == 0)
                {
                    this.optFileNameTop.Checked = true;
                }
                else
                {
                    this.optFileNameBottom.Checked = true;
                }
                this.chkIgnorePassword.Checked = (mGlobal.objGlobalSettings.intIgnorePassword != 0);
                this.chkAddPageNumber.Checked = (mGlobal.objGlobalSettings.intAddPageNumber != 0);
                switch (mGlobal.objGlobalSettings.intPageNumberLocation)
                {
                    case 0:
                        this.optTop.Checked = true;
                        break;
                    case 1:
                        this.optBottom.Checked = true;
                        break;
                    case 2:
                        this.optLeft.Checked = true;
                        break;
                    case 3:
                        this.optRight.Checked = true;
                        break;
                }
                this.chkAddFooterCaption.Checked = (mGlobal.objGlobalSettings.intAddFooterCaption != 0);
                this.tbFooterCaption.Text = mGlobal.objGlobalSettings.strFooterCaption;
                this.tbFooterCaption.Enabled = this.chkAddFooterCaption.Checked;
                this.gbPageNumber.Enabled = this.chkAddPageNumber.Checked;
                this.chkPDFGrayscale.Checked = (mGlobal.objGlobalSettings.intPDFGrayscale != 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmSettings.subloadOtherOptions");
                ProjectData.ClearProjectError();
            }
        }
        private void chkAddPageNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.gbPageNumber.Enabled = this.chkAddPageNumber.Checked;
        }
        private void chkAddFooterCaption_CheckedChanged(object sender, EventArgs e)
        {
            this.tbFooterCaption.Enabled = this.chkAddFooterCaption.Checked;
        }
    }
}
