/*
 * Reads and writes one watermark profile as name=value lines. Loading fills only the keys it finds
 * and gathers the watermarkText lines, in file order, into the text array. Saving writes the fixed
 * fields first and then one watermarkText line per text line, in the layout loading reads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using static LorsaRix.PdfStamperHelper.mSecurityWatermark;

namespace LorsaRix.PdfStamperHelper
{
    /// <summary>
    /// A .wprofile file holds one watermark as "name=value" lines, one watermarkText line for
    /// each line of the text.
    /// </summary>
    public static class mTemplatesWatermark
    {
        public static sPDFWatermark LoadTemplateWatermark(string strFile)
        {
            // Missing keys keep the struct defaults: text type, null image path and font, empty
            // colour, and zero size, opacity and rotation.
            sPDFWatermark objWatermark = new sPDFWatermark();
            List<string> lstText = new List<string>();
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int intPos = strLine.IndexOf('=');
                // Lines with no '=' are skipped. Unknown names match no case and are ignored.
                if (intPos < 0)
                {
                    continue;
                }
                string strValue = strLine.Substring(intPos + 1);
                switch (strLine.Substring(0, intPos))
                {
                    case "WatermarkType":
                        // int.Parse throws on text that is not a whole number, so one bad number
                        // stops the whole load.
                        objWatermark.WatermarkType = (enWatermarkType)int.Parse(strValue);
                        break;
                    case "WatermarkImagePath":
                        objWatermark.WatermarkImagePath = strValue;
                        break;
                    case "watermarkText":
                        lstText.Add(strValue);
                        break;
                    case "Font":
                        objWatermark.Font = strValue;
                        break;
                    case "watermarkFontSize":
                        // The invariant culture matches the save, so 12.5 reads back as 12.5
                        // whatever the system's decimal separator.
                        objWatermark.watermarkFontSize = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "watermarkFontColor":
                        // The colour is one ARGB integer as ToArgb writes it; for example -65536
                        // is opaque red.
                        objWatermark.watermarkFontColor = Color.FromArgb(int.Parse(strValue));
                        break;
                    case "watermarkFontOpacity":
                        objWatermark.watermarkFontOpacity = int.Parse(strValue);
                        break;
                    case "watermarkRotation":
                        objWatermark.watermarkRotation = int.Parse(strValue);
                        break;
                }
            }
            // This is an empty array, not null, when the file has no text lines.
            objWatermark.watermarkText = lstText.ToArray();
            return objWatermark;
        }

        public static void SaveTemplateWatermark(string strFile, sPDFWatermark objWatermark)
        {
            List<string> lstLines = new List<string>
            {
                "WatermarkType=" + (int)objWatermark.WatermarkType,
                "WatermarkImagePath=" + objWatermark.WatermarkImagePath,
                "Font=" + objWatermark.Font,
                "watermarkFontSize=" + objWatermark.watermarkFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                "watermarkFontColor=" + objWatermark.watermarkFontColor.ToArgb(),
                "watermarkFontOpacity=" + objWatermark.watermarkFontOpacity,
                "watermarkRotation=" + objWatermark.watermarkRotation
            };
            // A null text array saves no text lines and loads back as an empty array.
            foreach (string strLine in objWatermark.watermarkText ?? new string[0])
            {
                lstLines.Add("watermarkText=" + strLine);
            }
            // Creates the file or overwrites an existing one.
            File.WriteAllLines(strFile, lstLines);
        }
    }
}
