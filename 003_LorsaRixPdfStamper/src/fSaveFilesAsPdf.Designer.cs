namespace LorsaRix.PdfStamper
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class fSaveFilesAsPdf : Form
    {
        private System.ComponentModel.IContainer components;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("cmdBrowse")]
        private Button _cmdBrowse;
        [AccessedThroughProperty("cmdConvert"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button _cmdConvert;
        [AccessedThroughProperty("cbRemoveWatermark"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button _cbRemoveWatermark;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("cbNewWatermark")]
        private Button _cbNewWatermark;
        [AccessedThroughProperty("cbEditWatermark"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button _cbEditWatermark;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("Label2")]
        private Label _Label2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("tbDestinationFolder")]
        private TextBox _tbDestinationFolder;
        [AccessedThroughProperty("FBD"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FolderBrowserDialog _FBD;
        [AccessedThroughProperty("lblWarning"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Label _lblWarning;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("cmdCancel")]
        private Button _cmdCancel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("PictureBox1")]
        private PictureBox _PictureBox1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("GroupBox4")]
        private GroupBox _GroupBox4;
        [AccessedThroughProperty("chkIgnorePassword"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CheckBox _chkIgnorePassword;
        [AccessedThroughProperty("chkPDFGrayscale"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CheckBox _chkPDFGrayscale;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("Label1")]
        private Label _Label1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("optOriginalFile")]
        private RadioButton _optOriginalFile;
        [AccessedThroughProperty("optBackUpFile"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RadioButton _optBackUpFile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("optCustomFolder")]
        private RadioButton _optCustomFolder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("Label15")]
        private Label _Label15;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lbTemplatesWatermark")]
        private ListBox _lbTemplatesWatermark;
        [AccessedThroughProperty("il17"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImageList _il17;

        internal Label Label2
        {
            get { return this._Label2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._Label2 = value; }
        }

        internal TextBox tbDestinationFolder
        {
            get { return this._tbDestinationFolder; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._tbDestinationFolder = value; }
        }

        internal Button cmdBrowse
        {
            get { return this._cmdBrowse; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.cmdBrowse_Click);
                if (this._cmdBrowse != null)
                {
                    this._cmdBrowse.Click -= handler;
                }
                this._cmdBrowse = value;
                if (this._cmdBrowse != null)
                {
                    this._cmdBrowse.Click += handler;
                }
            }
        }

        internal Button cmdConvert
        {
            get { return this._cmdConvert; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.cmdConvert_Click);
                if (this._cmdConvert != null)
                {
                    this._cmdConvert.Click -= handler;
                }
                this._cmdConvert = value;
                if (this._cmdConvert != null)
                {
                    this._cmdConvert.Click += handler;
                }
            }
        }

        internal FolderBrowserDialog FBD
        {
            get { return this._FBD; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._FBD = value; }
        }

        internal Label lblWarning
        {
            get { return this._lblWarning; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._lblWarning = value; }
        }

        internal Button cmdCancel
        {
            get { return this._cmdCancel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._cmdCancel = value; }
        }

        internal PictureBox PictureBox1
        {
            get { return this._PictureBox1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._PictureBox1 = value; }
        }

        internal GroupBox GroupBox4
        {
            get { return this._GroupBox4; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._GroupBox4 = value; }
        }

        internal CheckBox chkIgnorePassword
        {
            get { return this._chkIgnorePassword; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._chkIgnorePassword = value; }
        }

        internal CheckBox chkPDFGrayscale
        {
            get { return this._chkPDFGrayscale; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._chkPDFGrayscale = value; }
        }

        internal Label Label1
        {
            get { return this._Label1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._Label1 = value; }
        }

        internal RadioButton optOriginalFile
        {
            get { return this._optOriginalFile; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._optOriginalFile = value; }
        }

        internal RadioButton optBackUpFile
        {
            get { return this._optBackUpFile; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._optBackUpFile = value; }
        }

        internal RadioButton optCustomFolder
        {
            get { return this._optCustomFolder; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._optCustomFolder = value; }
        }

        internal Label Label15
        {
            get { return this._Label15; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._Label15 = value; }
        }

        internal Button cbRemoveWatermark
        {
            get { return this._cbRemoveWatermark; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.cbRemoveWatermark_Click);
                if (this._cbRemoveWatermark != null)
                {
                    this._cbRemoveWatermark.Click -= handler;
                }
                this._cbRemoveWatermark = value;
                if (this._cbRemoveWatermark != null)
                {
                    this._cbRemoveWatermark.Click += handler;
                }
            }
        }

        internal Button cbNewWatermark
        {
            get { return this._cbNewWatermark; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.cbNewWatermark_Click);
                if (this._cbNewWatermark != null)
                {
                    this._cbNewWatermark.Click -= handler;
                }
                this._cbNewWatermark = value;
                if (this._cbNewWatermark != null)
                {
                    this._cbNewWatermark.Click += handler;
                }
            }
        }

        internal Button cbEditWatermark
        {
            get { return this._cbEditWatermark; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.cbEditWatermark_Click);
                if (this._cbEditWatermark != null)
                {
                    this._cbEditWatermark.Click -= handler;
                }
                this._cbEditWatermark = value;
                if (this._cbEditWatermark != null)
                {
                    this._cbEditWatermark.Click += handler;
                }
            }
        }

        internal ListBox lbTemplatesWatermark
        {
            get { return this._lbTemplatesWatermark; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._lbTemplatesWatermark = value; }
        }

        internal ImageList il17
        {
            get { return this._il17; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this._il17 = value; }
        }

        public fSaveFilesAsPdf()
        {
            base.Load += new EventHandler(this.fSaveFilesAsPdf_Load);
            this.InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSaveFilesAsPdf));
            this.Label2 = new Label();
            this.tbDestinationFolder = new TextBox();
            this.cmdBrowse = new Button();
            this.cmdConvert = new Button();
            this.lblWarning = new Label();
            this.FBD = new FolderBrowserDialog();
            this.cmdCancel = new Button();
            this.PictureBox1 = new PictureBox();
            this.GroupBox4 = new GroupBox();
            this.chkIgnorePassword = new CheckBox();
            this.chkPDFGrayscale = new CheckBox();
            this.Label1 = new Label();
            this.optOriginalFile = new RadioButton();
            this.optBackUpFile = new RadioButton();
            this.optCustomFolder = new RadioButton();
            this.Label15 = new Label();
            this.cbRemoveWatermark = new Button();
            this.cbNewWatermark = new Button();
            this.cbEditWatermark = new Button();
            this.lbTemplatesWatermark = new ListBox();
            this.il17 = new ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize) this.PictureBox1).BeginInit();
            this.GroupBox4.SuspendLayout();
            base.SuspendLayout();
            this.Label2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label2.Location = new Point(0x43, 0x16);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(0x2bf, 0x27);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Reprocess PDF files with the following options";
            this.tbDestinationFolder.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbDestinationFolder.Location = new Point(40, 0x199);
            this.tbDestinationFolder.Name = "tbDestinationFolder";
            this.tbDestinationFolder.Size = new Size(0x252, 0x17);
            this.tbDestinationFolder.TabIndex = 11;
            this.cmdBrowse.Image = (Image) resources.GetObject("cmdBrowse.Image");
            this.cmdBrowse.Location = new Point(640, 0x195);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new Size(0x80, 30);
            this.cmdBrowse.TabIndex = 12;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.TextAlign = ContentAlignment.MiddleRight;
            this.cmdBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdConvert.Image = (Image) resources.GetObject("cmdConvert.Image");
            this.cmdConvert.Location = new Point(0x1e4, 0x1d4);
            this.cmdConvert.Name = "cmdConvert";
            this.cmdConvert.Size = new Size(0x8e, 0x23);
            this.cmdConvert.TabIndex = 14;
            this.cmdConvert.Text = "Reprocess";
            this.cmdConvert.TextAlign = ContentAlignment.MiddleRight;
            this.cmdConvert.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdConvert.UseVisualStyleBackColor = true;
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning.Location = new Point(0x10, 0x1d4);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(0x1bc, 40);
            this.lblWarning.TabIndex = 13;
            this.lblWarning.TextAlign = ContentAlignment.MiddleCenter;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(0x278, 0x1d4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x8e, 0x23);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.PictureBox1.BackColor = Color.Silver;
            this.PictureBox1.Location = new Point(4, 0x1c0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(770, 1);
            this.PictureBox1.TabIndex = 0x29;
            this.PictureBox1.TabStop = false;
            this.GroupBox4.Controls.Add(this.chkIgnorePassword);
            this.GroupBox4.Controls.Add(this.chkPDFGrayscale);
            this.GroupBox4.Location = new Point(0x11, 0x105);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new Size(0x2f1, 0x2f);
            this.GroupBox4.TabIndex = 6;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Other Options";
            this.chkIgnorePassword.Location = new Point(0xf3, 0x13);
            this.chkIgnorePassword.Name = "chkIgnorePassword";
            this.chkIgnorePassword.Size = new Size(0x108, 0x11);
            this.chkIgnorePassword.TabIndex = 1;
            this.chkIgnorePassword.Text = "Ignore password protected PDF files";
            this.chkIgnorePassword.UseVisualStyleBackColor = true;
            this.chkPDFGrayscale.AutoSize = true;
            this.chkPDFGrayscale.Location = new Point(15, 0x13);
            this.chkPDFGrayscale.Name = "chkPDFGrayscale";
            this.chkPDFGrayscale.Size = new Size(0xae, 0x11);
            this.chkPDFGrayscale.TabIndex = 0;
            this.chkPDFGrayscale.Text = "Render PDF to Grayscale Color";
            this.chkPDFGrayscale.UseVisualStyleBackColor = true;
            this.Label1.AutoSize = true;
            this.Label1.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.Label1.Location = new Point(14, 0x141);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(0x3a, 13);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "Output File";
            this.optOriginalFile.AutoSize = true;
            this.optOriginalFile.Location = new Point(0x1c, 340);
            this.optOriginalFile.Name = "optOriginalFile";
            this.optOriginalFile.Size = new Size(0x8e, 0x11);
            this.optOriginalFile.TabIndex = 8;
            this.optOriginalFile.TabStop = true;
            this.optOriginalFile.Text = "Overwrite the Original file";
            this.optOriginalFile.UseVisualStyleBackColor = true;
            this.optBackUpFile.AutoSize = true;
            this.optBackUpFile.Location = new Point(0x1c, 0x16b);
            this.optBackUpFile.Name = "optBackUpFile";
            this.optBackUpFile.Size = new Size(0xb2, 0x11);
            this.optBackUpFile.TabIndex = 9;
            this.optBackUpFile.TabStop = true;
            this.optBackUpFile.Text = "Save Original file as .backup.pdf";
            this.optBackUpFile.UseVisualStyleBackColor = true;
            this.optCustomFolder.AutoSize = true;
            this.optCustomFolder.Location = new Point(0x1c, 0x182);
            this.optCustomFolder.Name = "optCustomFolder";
            this.optCustomFolder.Size = new Size(0x98, 0x11);
            this.optCustomFolder.TabIndex = 10;
            this.optCustomFolder.TabStop = true;
            this.optCustomFolder.Text = "Save in the following folder";
            this.optCustomFolder.UseVisualStyleBackColor = true;
            this.Label15.BackColor = SystemColors.InactiveCaption;
            this.Label15.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label15.Location = new Point(0x19, 0x4a);
            this.Label15.Name = "Label15";
            this.Label15.Size = new Size(0x2f7, 15);
            this.Label15.TabIndex = 1;
            this.Label15.Text = "Available Profiles";
            this.cbRemoveWatermark.ImageAlign = ContentAlignment.MiddleRight;
            this.cbRemoveWatermark.ImageKey = "delete";
            this.cbRemoveWatermark.ImageList = this.il17;
            this.cbRemoveWatermark.Location = new Point(0x1bd, 0xa1);
            this.cbRemoveWatermark.Name = "cbRemoveWatermark";
            this.cbRemoveWatermark.Size = new Size(0x60, 0x18);
            this.cbRemoveWatermark.TabIndex = 5;
            this.cbRemoveWatermark.Text = "Delete";
            this.cbRemoveWatermark.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cbRemoveWatermark.UseVisualStyleBackColor = true;
            this.cbNewWatermark.ImageAlign = ContentAlignment.MiddleRight;
            this.cbNewWatermark.ImageKey = "new";
            this.cbNewWatermark.ImageList = this.il17;
            this.cbNewWatermark.Location = new Point(0x1bd, 0x83);
            this.cbNewWatermark.Name = "cbNewWatermark";
            this.cbNewWatermark.Size = new Size(0x60, 0x18);
            this.cbNewWatermark.TabIndex = 4;
            this.cbNewWatermark.Text = "New";
            this.cbNewWatermark.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cbNewWatermark.UseVisualStyleBackColor = true;
            this.cbEditWatermark.ImageAlign = ContentAlignment.MiddleRight;
            this.cbEditWatermark.ImageKey = "edit";
            this.cbEditWatermark.ImageList = this.il17;
            this.cbEditWatermark.Location = new Point(0x1bd, 0x65);
            this.cbEditWatermark.Name = "cbEditWatermark";
            this.cbEditWatermark.Size = new Size(0x60, 0x18);
            this.cbEditWatermark.TabIndex = 3;
            this.cbEditWatermark.Text = "Edit";
            this.cbEditWatermark.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cbEditWatermark.UseVisualStyleBackColor = true;
            this.lbTemplatesWatermark.FormattingEnabled = true;
            this.lbTemplatesWatermark.Location = new Point(0x19, 0x5c);
            this.lbTemplatesWatermark.Name = "lbTemplatesWatermark";
            this.lbTemplatesWatermark.Size = new Size(0x195, 160);
            this.lbTemplatesWatermark.TabIndex = 2;
            this.il17.ImageStream = (ImageListStreamer) resources.GetObject("il17.ImageStream");
            this.il17.TransparentColor = Color.Transparent;
            this.il17.Images.SetKeyName(0, "save");
            this.il17.Images.SetKeyName(1, "new");
            this.il17.Images.SetKeyName(2, "delete");
            this.il17.Images.SetKeyName(3, "image");
            this.il17.Images.SetKeyName(4, "edit");
            base.AcceptButton = this.cmdConvert;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
            base.BackgroundImageLayout = ImageLayout.None;
            base.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(0x310, 0x208);
            base.Controls.Add(this.Label15);
            base.Controls.Add(this.cbRemoveWatermark);
            base.Controls.Add(this.cbNewWatermark);
            base.Controls.Add(this.cbEditWatermark);
            base.Controls.Add(this.lbTemplatesWatermark);
            base.Controls.Add(this.optCustomFolder);
            base.Controls.Add(this.optBackUpFile);
            base.Controls.Add(this.optOriginalFile);
            base.Controls.Add(this.Label1);
            base.Controls.Add(this.GroupBox4);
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
            ((System.ComponentModel.ISupportInitialize) this.PictureBox1).EndInit();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
