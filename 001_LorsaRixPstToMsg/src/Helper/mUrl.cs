using System.Diagnostics;

namespace LorsaRix.PstToMsgHelper
{
    public static class mUrl
    {
        public const string CONST_PRODUCT_URL = "http://lorsarix.com/";
        public const string CONST_KNOWLEDGE_BASE_URL = "http://lorsarix.com/faq";

        /// <summary>Opens the product's web site in the browser.</summary>
        public static void ProductUrl()
        {
            OpenUrl(CONST_PRODUCT_URL);
        }

        /// <summary>Opens the product's FAQ page in the browser.</summary>
        public static void KnowledgeBaseUrl()
        {
            OpenUrl(CONST_KNOWLEDGE_BASE_URL);
        }

        /// <summary>Opens an address or a file with the program the system has for it.</summary>
        public static void OpenUrl(string strUrl)
        {
            try
            {
                // Where Mono runs on Linux, xdg-open hands the address to the browser.
                if (System.IO.Path.DirectorySeparatorChar == '/')
                {
                    Process.Start("xdg-open", "\"" + strUrl + "\"");
                }
                else
                {
                    Process.Start(strUrl);
                }
            }
            catch (System.Exception ex)
            {
                mErrorHandling.subGlobalErrorHandler(ex.Message, 0, 0, "mUrl.OpenUrl");
            }
        }
    }
}
