using System;
using System.IO;
using System.Text.RegularExpressions;
using Redemption;

namespace LorsaRix.PstToMsgHelper
{
    public static class mPreviewEmail
    {
        /// <summary>
        /// Saves the message's attachments into a new temporary folder, handed back through
        /// strTempFolder, and returns the HTML body with each "cid:" reference pointing at its
        /// saved file.
        /// </summary>
        public static string getPreviewEmailHtml(RDOMail objMail, ref string strTempFolder)
        {
            strTempFolder = Path.Combine(Path.GetTempPath(), "PstToMsgPreview", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strTempFolder);
            string strHtml = objMail.HTMLBody;
            int intIndex = 0;
            foreach (RDOAttachment objAttachment in objMail.Attachments)
            {
                intIndex++;
                string strName = intIndex + "_" + string.Join("_", objAttachment.FileName.Split(Path.GetInvalidFileNameChars()));
                string strFile = Path.Combine(strTempFolder, strName);
                objAttachment.SaveAsFile(strFile);
                if (objAttachment.ContentID != "")
                {
                    strHtml = Regex.Replace(strHtml, "cid:" + Regex.Escape(objAttachment.ContentID), new Uri(strFile).AbsoluteUri.Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            return strHtml;
        }
    }
}
