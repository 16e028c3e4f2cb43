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

        /// <summary>
        /// Puts an xdg-open first on PATH that appends what it is asked to open to the returned
        /// log file; the caller puts strOldPath back.
        /// </summary>
        public static string UseFakeXdgOpen(string strFolder, out string strOldPath)
        {
            string strLog = Path.Combine(strFolder, "opened.txt");
            File.WriteAllText(Path.Combine(strFolder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + strLog + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(strFolder, "xdg-open")).WaitForExit();
            strOldPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", strFolder + ":" + strOldPath);
            return strLog;
        }

        /// <summary>
        /// While action runs, each form that opens is answered in turn by clicking the next of
        /// buttonTexts; returns the titles of the forms answered.
        /// </summary>
        public static string[] AnswerDialogs(Action action, params string[] buttonTexts)
        {
            return AnswerDialogs(action, null, buttonTexts);
        }

        /// <summary>As AnswerDialogs, with fill run on each form before its button is clicked.</summary>
        public static string[] AnswerDialogs(Action action, Action<Form> fill, params string[] buttonTexts)
        {
            var lstTitles = new System.Collections.Generic.List<string>();
            var objAnswered = new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>());
            int intNext = 0;
            Timer objTimer = new Timer { Interval = 200 };
            objTimer.Tick += (s, e) =>
            {
                Form objDialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !objAnswered.Contains(f) && f.Visible);
                Button objButton = objDialog == null || intNext >= buttonTexts.Length ? null : FindButton(objDialog, buttonTexts[intNext]);
                if (objButton != null)
                {
                    objAnswered.Add(objDialog);
                    lstTitles.Add(objDialog.Text);
                    fill?.Invoke(objDialog);
                    intNext++;
                    objButton.PerformClick();
                }
            };
            objTimer.Start();
            try { action(); } finally { objTimer.Stop(); }
            return lstTitles.ToArray();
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
