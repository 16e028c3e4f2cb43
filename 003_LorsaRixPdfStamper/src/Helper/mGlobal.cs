using System.Collections.Generic;

namespace LorsaRix.PdfStamperHelper
{
    public static class mGlobal
    {
        public static cSettings objGlobalSettings = null;
        public static mSecurityWatermark.sPDFWatermark PDFWatermark = new mSecurityWatermark.sPDFWatermark();

        /// <summary>One PDF of the batch: the file to stamp and the temporary name the stamped copy is written to.</summary>
        public class cFileInfo
        {
            public string SourceFile = "";
            public string OutputFile = "";
        }

        public static class PDFParameters
        {
            public static Dictionary<string, cFileInfo> dicFiles = new Dictionary<string, cFileInfo>();
        }
    }
}
