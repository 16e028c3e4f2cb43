using System.Drawing;
using System.IO;

namespace LorsaRix.PdfStamperHelper
{
    public static class mSecurityWatermark
    {
        /// <summary>Text comes first, so a new sPDFWatermark, with no text, is an empty watermark.</summary>
        public enum enWatermarkType
        {
            eWatermarkText = 0,
            eWatermarkImage = 1
        }

        /// <summary>One watermark profile. The opacity is a percentage; the rotation is in degrees.</summary>
        public struct sPDFWatermark
        {
            public enWatermarkType WatermarkType;
            public string WatermarkImagePath;
            public string[] watermarkText;
            public string Font;
            public float watermarkFontSize;
            public Color watermarkFontColor;
            public int watermarkFontOpacity;
            public int watermarkRotation;
        }

        /// <summary>The folder of the *.wprofile watermark profiles, created when missing.</summary>
        public static string GetTemplatesFolder()
        {
            string strFolder = Path.Combine(cSettings.GetAppDataFolder(), "Templates");
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }
    }
}
