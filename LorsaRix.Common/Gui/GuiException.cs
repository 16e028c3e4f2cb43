using System;
using System.Windows.Forms;

namespace LorsaRix.Common.Gui
{
    public static class GuiException
    {
        public static string ProgramName = "";

        /// <summary>Shows the error to the user under the program's name.</summary>
        public static void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message, ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
