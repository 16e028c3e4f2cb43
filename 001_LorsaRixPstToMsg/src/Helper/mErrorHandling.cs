using System.Windows.Forms;

namespace LorsaRix.PstToMsgHelper
{
    public static class mErrorHandling
    {
        /// <summary>
        /// Tells the user of a handled error and where it happened.
        /// </summary>
        public static void subGlobalErrorHandler(string strDescription, long lngNumber, int intLine, string strSource)
        {
            MessageBox.Show("An error occurred in " + strSource + " (line " + intLine + ", error " + lngNumber + "):\r\n" + strDescription, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
