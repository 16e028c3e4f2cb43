using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LorsaRix.PdfStamper.My;
using LorsaRix.PdfStamperHelper;
using static LorsaRix.PdfStamperHelper.mSecurityWatermark;

namespace LorsaRix.PdfStamper
{
    /// <summary>
    /// The watermark profile editor: loads TemplateNameToEdit when its file exists, and Save
    /// writes "&lt;templates folder&gt;\&lt;name&gt;.wprofile" and closes with OK.
    /// </summary>
    public class frmWatermark : Form
    {
        public string TemplateNameToEdit = "";
        internal RadioButton optText;
        internal RadioButton optImage;
        internal TextBox tbText;
        internal ComboBox cmbFont;
        internal NumericUpDown nudFontSize;
        internal Button cmdColor;
        internal NumericUpDown nudOpacity;
        internal NumericUpDown nudRotation;
        internal TextBox tbImagePath;
        internal Button cmdBrowseImage;
        internal Label lblWarning;
        internal Button cmdSave;
        internal Button cmdCancel;

        public frmWatermark()
        {
            this.optText = new RadioButton { Location = new Point(12, 10), Size = new Size(120, 20), Text = "Text", Checked = true };
            this.optImage = new RadioButton { Location = new Point(140, 10), Size = new Size(120, 20), Text = "Image" };
            this.tbText = new TextBox { Location = new Point(12, 36), Size = new Size(400, 70), Multiline = true, ScrollBars = ScrollBars.Vertical };
            this.cmbFont = new ComboBox { Location = new Point(90, 114), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbFont.Items.AddRange(new object[] { "Helvetica", "Helvetica-Bold", "Times-Roman", "Times-Bold", "Courier", "Courier-Bold" });
            this.nudFontSize = new NumericUpDown { Location = new Point(320, 114), Size = new Size(92, 20), Minimum = 4, Maximum = 400 };
            this.cmdColor = new Button { Location = new Point(90, 142), Size = new Size(150, 24), Text = "Colour..." };
            this.nudOpacity = new NumericUpDown { Location = new Point(90, 174), Size = new Size(70, 20), Minimum = 0, Maximum = 100 };
            this.nudRotation = new NumericUpDown { Location = new Point(320, 174), Size = new Size(92, 20), Minimum = -360, Maximum = 360 };
            this.tbImagePath = new TextBox { Location = new Point(90, 204), Size = new Size(222, 20) };
            this.cmdBrowseImage = new Button { Location = new Point(320, 202), Size = new Size(92, 24), Text = "Browse..." };
            this.lblWarning = new Label { Location = new Point(12, 236), Size = new Size(400, 20), ForeColor = Color.Red };
            this.cmdSave = new Button { Location = new Point(210, 262), Size = new Size(96, 28), Text = "&Save" };
            this.cmdCancel = new Button { Location = new Point(316, 262), Size = new Size(96, 28), Text = "&Cancel", DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] {
                this.optText, this.optImage, this.tbText,
                new Label { Location = new Point(12, 117), Size = new Size(76, 18), Text = "Font" }, this.cmbFont,
                new Label { Location = new Point(250, 117), Size = new Size(68, 18), Text = "Size" }, this.nudFontSize,
                new Label { Location = new Point(12, 147), Size = new Size(76, 18), Text = "Colour" }, this.cmdColor,
                new Label { Location = new Point(12, 177), Size = new Size(76, 18), Text = "Opacity %" }, this.nudOpacity,
                new Label { Location = new Point(250, 177), Size = new Size(68, 18), Text = "Rotation" }, this.nudRotation,
                new Label { Location = new Point(12, 207), Size = new Size(76, 18), Text = "Image" }, this.tbImagePath, this.cmdBrowseImage,
                this.lblWarning, this.cmdSave, this.cmdCancel });
            this.ClientSize = new Size(424, 302);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.cmdSave;
            this.CancelButton = this.cmdCancel;
            this.Load += new EventHandler(this.frmWatermark_Load);
            this.cmdColor.Click += new EventHandler(this.cmdColor_Click);
            this.cmdBrowseImage.Click += new EventHandler(this.cmdBrowseImage_Click);
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
        }

        private string GetTemplateFile()
        {
            return mFileHandling.fncClearEndSlash(GetTemplatesFolder()) + "\\" + this.TemplateNameToEdit + ".wprofile";
        }

        private void frmWatermark_Load(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                this.Text = "Watermark profile: " + this.TemplateNameToEdit;
                sPDFWatermark objWatermark = new sPDFWatermark { WatermarkType = enWatermarkType.eWatermarkText, Font = "Helvetica", watermarkFontSize = 48, watermarkFontColor = Color.Gray, watermarkFontOpacity = 50, watermarkRotation = 45 };
                if (MyProject.Computer.FileSystem.FileExists(GetTemplateFile()))
                {
                    objWatermark = mTemplatesWatermark.LoadTemplateWatermark(GetTemplateFile());
                }
                this.optImage.Checked = objWatermark.WatermarkType == enWatermarkType.eWatermarkImage;
                this.optText.Checked = !this.optImage.Checked;
                this.tbText.Lines = objWatermark.watermarkText ?? new string[0];
                this.cmbFont.SelectedItem = objWatermark.Font;
                this.nudFontSize.Value = Math.Max(this.nudFontSize.Minimum, Math.Min(this.nudFontSize.Maximum, (decimal)objWatermark.watermarkFontSize));
                this.cmdColor.BackColor = objWatermark.watermarkFontColor;
                this.nudOpacity.Value = Math.Max(0, Math.Min(100, objWatermark.watermarkFontOpacity));
                this.nudRotation.Value = Math.Max(-360, Math.Min(360, objWatermark.watermarkRotation));
                this.tbImagePath.Text = objWatermark.WatermarkImagePath;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmWatermark.frmWatermark_Load");
                ProjectData.ClearProjectError();
            }
        }

        private void cmdColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog objDialog = new ColorDialog { Color = this.cmdColor.BackColor })
            {
                if (objDialog.ShowDialog() == DialogResult.OK)
                {
                    this.cmdColor.BackColor = objDialog.Color;
                }
            }
        }

        private void cmdBrowseImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog objDialog = new OpenFileDialog { Filter = "Images (*.png;*.jpg;*.jpeg;*.gif;*.bmp)|*.png;*.jpg;*.jpeg;*.gif;*.bmp" })
            {
                if (objDialog.ShowDialog() == DialogResult.OK)
                {
                    this.tbImagePath.Text = objDialog.FileName;
                    this.optImage.Checked = true;
                }
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                if (Operators.CompareString(Strings.Trim(this.TemplateNameToEdit), "", false) == 0)
                {
                    this.lblWarning.Text = "The profile has no name.";
                    return;
                }
                sPDFWatermark objWatermark = new sPDFWatermark
                {
                    WatermarkType = this.optImage.Checked ? enWatermarkType.eWatermarkImage : enWatermarkType.eWatermarkText,
                    WatermarkImagePath = this.tbImagePath.Text,
                    watermarkText = this.tbText.Lines,
                    Font = Conversions.ToString(this.cmbFont.SelectedItem ?? "Helvetica"),
                    watermarkFontSize = (float)this.nudFontSize.Value,
                    watermarkFontColor = this.cmdColor.BackColor,
                    watermarkFontOpacity = (int)this.nudOpacity.Value,
                    watermarkRotation = (int)this.nudRotation.Value
                };
                mTemplatesWatermark.SaveTemplateWatermark(GetTemplateFile(), objWatermark);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                mErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmWatermark.cmdSave_Click");
                ProjectData.ClearProjectError();
            }
        }
    }
}
