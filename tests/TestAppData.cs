using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorsaRix.Tests
{
    /// <summary>Points the user's application-data folder (Mono reads XDG_CONFIG_HOME) at a new empty folder.</summary>
    public static class TestAppData
    {
        public static string UseNewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "lorsarix-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strFolder);
            return strFolder;
        }

        /// <summary>While action runs, clicks the button named buttonText on the first other form that opens.</summary>
        public static void AnswerDialog(string buttonText, Action action)
        {
            Form[] objBefore = Application.OpenForms.Cast<Form>().ToArray();
            Timer objTimer = new Timer { Interval = 200 };
            objTimer.Tick += (s, e) =>
            {
                Form objDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !objBefore.Contains(f) && f.Visible);
                Button objButton = objDialog == null ? null : FindButton(objDialog, buttonText);
                if (objButton != null)
                {
                    objTimer.Stop();
                    objButton.PerformClick();
                }
            };
            objTimer.Start();
            try { action(); } finally { objTimer.Stop(); }
        }

        static Button FindButton(Control objParent, string buttonText)
        {
            foreach (Control objControl in objParent.Controls)
            {
                if (objControl is Button objButton && objButton.Text.Replace("&", "") == buttonText) return objButton;
                Button objFound = FindButton(objControl, buttonText);
                if (objFound != null) return objFound;
            }
            return null;
        }
    }
}
