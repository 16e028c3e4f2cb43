using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorsaRix.PdfStamperHelper
{
    /// <summary>Stamps a watermark on every page of a PDF file and writes the result to another file.</summary>
    public class PdfManipulation2
    {
        /// <summary>
        /// Writes the lines in the middle of each page, turned by fltRotation degrees, one under
        /// the other, in the given base font (such as "Helvetica"), size, colour and opacity (0 to 1).
        /// </summary>
        public void AddWatermarkText(string strSourcePdf, string strOutputPdf, string[] arrLines, string strFont, float fltFontSize, System.Drawing.Color objColor, float fltOpacity, float fltRotation)
        {
            BaseFont objFont = BaseFont.CreateFont(strFont, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            double dblAngle = fltRotation * Math.PI / 180.0;
            float fltLineHeight = fltFontSize * 1.2f;
            StampEveryPage(strSourcePdf, strOutputPdf, fltOpacity, (objContent, objPage) =>
            {
                float fltCenterX = (objPage.Left + objPage.Right) / 2;
                float fltCenterY = (objPage.Bottom + objPage.Top) / 2;
                objContent.BeginText();
                objContent.SetFontAndSize(objFont, fltFontSize);
                objContent.SetColorFill(new BaseColor(objColor));
                for (int i = 0; i < arrLines.Length; i++)
                {
                    // Each line is moved across the text's direction, so the block turns as one.
                    float fltOffset = ((arrLines.Length - 1) / 2f - i) * fltLineHeight - fltFontSize / 3;
                    float fltX = fltCenterX - (float)(fltOffset * Math.Sin(dblAngle));
                    float fltY = fltCenterY + (float)(fltOffset * Math.Cos(dblAngle));
                    objContent.ShowTextAligned(Element.ALIGN_CENTER, arrLines[i], fltX, fltY, fltRotation);
                }
                objContent.EndText();
            });
        }

        /// <summary>Puts the image in the middle of each page, shrunk to fit the page when larger.</summary>
        public void AddWatermarkImage(string strSourcePdf, string strOutputPdf, string strImagePath, float fltOpacity)
        {
            StampEveryPage(strSourcePdf, strOutputPdf, fltOpacity, (objContent, objPage) =>
            {
                Image objImage = Image.GetInstance(strImagePath);
                if (objImage.Width > objPage.Width || objImage.Height > objPage.Height)
                {
                    objImage.ScaleToFit(objPage.Width, objPage.Height);
                }
                objImage.SetAbsolutePosition(objPage.Left + (objPage.Width - objImage.ScaledWidth) / 2, objPage.Bottom + (objPage.Height - objImage.ScaledHeight) / 2);
                objContent.AddImage(objImage);
            });
        }

        private static void StampEveryPage(string strSourcePdf, string strOutputPdf, float fltOpacity, Action<PdfContentByte, Rectangle> actStamp)
        {
            PdfReader objReader = new PdfReader(strSourcePdf);
            try
            {
                using (FileStream objOutput = new FileStream(strOutputPdf, FileMode.Create))
                {
                    iTextSharp.text.pdf.PdfStamper objStamper = new iTextSharp.text.pdf.PdfStamper(objReader, objOutput);
                    PdfGState objState = new PdfGState { FillOpacity = fltOpacity, StrokeOpacity = fltOpacity };
                    for (int intPage = 1; intPage <= objReader.NumberOfPages; intPage++)
                    {
                        PdfContentByte objContent = objStamper.GetOverContent(intPage);
                        objContent.SaveState();
                        objContent.SetGState(objState);
                        actStamp(objContent, objReader.GetPageSizeWithRotation(intPage));
                        objContent.RestoreState();
                    }
                    objStamper.Close();
                }
            }
            catch
            {
                // A stamp that fails leaves no partial output to be taken for the result.
                File.Delete(strOutputPdf);
                throw;
            }
            finally
            {
                objReader.Close();
            }
        }
    }
}
