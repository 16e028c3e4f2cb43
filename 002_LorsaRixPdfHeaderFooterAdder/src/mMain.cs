/*
 * Creates the shared settings and reads the stored values before showing the options window
 * modally, so code run from it finds them set.
 */
using System;
using System.Windows.Forms;
using LorsaRix.PdfHeaderFooterAdderLib;

namespace LorsaRix.PdfHeaderFooterAdder
{
    public static class mMain
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            mGlobal.objGlobalSettings = new cSettings();
            mGlobal.objGlobalSettings.ReadSettings();
            new fSaveFilesAsPdf().ShowDialog();
        }
    }
}
