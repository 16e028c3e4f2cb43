/*
 * Makes the inputs the stamper tests need and reads the stamped PDFs back. MakePdf writes A4 pages
 * of red text with iTextSharp, optionally encrypted, and MakePng draws a small blue picture with
 * System.Drawing. TextProfile and SaveProfile build watermark profiles and store them in the
 * templates folder. PageContents returns each page's raw content stream as text, so tests can
 * search it for PDF operators.
 */
using System.Drawing;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorsaRix.PdfStamperHelper;

namespace LorsaRix.Tests.PdfStamper
{
    /// <summary>PDFs, images and profiles that the stamper tests make, and reading the results back.</summary>
    public static class StamperTestFiles
    {
        public static string MakePdf(string strFolder, string strName, int intPages, string strUserPassword = null)
        {
            string strPath = Path.Combine(strFolder, strName);
            Document objDocument = new Document(PageSize.A4);
            PdfWriter objWriter = PdfWriter.GetInstance(objDocument, new FileStream(strPath, FileMode.Create));
            // Encryption is set before Open; printing is the only permission granted, and the
            // owner password is fixed.
            if (strUserPassword != null)
            {
                objWriter.SetEncryption(Encoding.ASCII.GetBytes(strUserPassword), Encoding.ASCII.GetBytes("owner"), PdfWriter.AllowPrinting, PdfWriter.STRENGTH128BITS);
            }
            objDocument.Open();
            for (int i = 1; i <= intPages; i++)
            {
                // Red 200,0,0 text puts an rg fill on each page, which the grayscale test looks
                // for.
                objDocument.Add(new Paragraph(new Chunk("Page " + i, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.NORMAL, new BaseColor(200, 0, 0)))));
                // iText skips a new page that is still empty, so the file ends with exactly
                // intPages pages.
                objDocument.NewPage();
            }
            objDocument.Close();
            return strPath;
        }

        public static string MakePng(string strFolder)
        {
            // The name is always logo.png, so a second call replaces the picture in the same
            // folder.
            string strPath = Path.Combine(strFolder, "logo.png");
            using (Bitmap objBitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(objBitmap)) g.Clear(System.Drawing.Color.Blue);
                objBitmap.Save(strPath, System.Drawing.Imaging.ImageFormat.Png);
            }
            return strPath;
        }

        public static mSecurityWatermark.sPDFWatermark TextProfile(params string[] arrLines)
        {
            // Blue at 45 degrees gives the 0 0 1 rg fill and the 0.70711 matrix the text test
            // checks for.
            return new mSecurityWatermark.sPDFWatermark
            {
                WatermarkType = mSecurityWatermark.enWatermarkType.eWatermarkText,
                watermarkText = arrLines,
                Font = "Helvetica-Bold",
                watermarkFontSize = 40,
                watermarkFontColor = System.Drawing.Color.FromArgb(0, 0, 255),
                watermarkFontOpacity = 40,
                watermarkRotation = 45
            };
        }

        public static void SaveProfile(string strName, mSecurityWatermark.sPDFWatermark objProfile)
        {
            mTemplatesWatermark.SaveTemplateWatermark(Path.Combine(mSecurityWatermark.GetTemplatesFolder(), strName + ".wprofile"), objProfile);
        }

        /// <summary>Each page's content stream as text.</summary>
        public static string[] PageContents(string strPdf)
        {
            PdfReader objReader = new PdfReader(strPdf);
            // iText numbers pages from 1, hence the i - 1 index below.
            string[] arrPages = new string[objReader.NumberOfPages];
            for (int i = 1; i <= objReader.NumberOfPages; i++)
            {
                // A single-byte code page turns each byte into one character, so operators and
                // string operands can be searched as plain text.
                arrPages[i - 1] = Encoding.GetEncoding(1252).GetString(objReader.GetPageContent(i));
            }
            objReader.Close();
            return arrPages;
        }
    }
}
