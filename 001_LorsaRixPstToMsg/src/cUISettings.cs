using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsg
{
    /// <summary>
    /// The main window's layout and last folders. Each public field is one "name=value" line of a
    /// plain settings file in the user's application-data folder; a missing file or line keeps the
    /// default, which the form accepts.
    /// </summary>
    public class cUISettings
    {
        public string strPSTFolder = "";
        public string FolderDestinationFolder = "";
        public string EmailDestinationFolder = "";
        public string SortingColumnName = "";
        public string SortingColumnOrder = "";
        public bool blnVerticalPreview = false;
        public int intSplitterPST = 250;
        public int intSplitterPreview = 200;
        public int WindowState = 0;
        public int Form_Width = 1000;
        public int Form_Height = 700;
        public int Col_Subject = 0;
        public int Col_From = 0;
        public int Col_To = 0;
        public int Col_Received = 0;
        public int Col_Size = 0;
        public int Col_Attachments = 0;
        public int Col_MessageClass = 0;

        public static string GetSettingsFile()
        {
            // ApplicationData is the per-user roaming folder, so each Windows user keeps separate
            // settings.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "PstToMsg", "UISettings.ini");
        }

        public void ReadUICommon()
        {
            if (!File.Exists(GetSettingsFile()))
            {
                return;
            }
            foreach (string strLine in File.ReadAllLines(GetSettingsFile()))
            {
                int intPos = strLine.IndexOf('=');
                // The text before the first "=" must match a public field name exactly, case
                // included. Unknown names, lines with no "=" and lines starting with "=" are
                // skipped. The value may itself contain "=".
                FieldInfo objField = intPos > 0 ? GetType().GetField(strLine.Substring(0, intPos)) : null;
                if (objField != null)
                {
                    // A repeated name is applied again, so the last line wins. A value that can't
                    // convert to the field's type throws here, and the rest of the file is not
                    // read.
                    objField.SetValue(this, Conversions.ChangeType(strLine.Substring(intPos + 1), objField.FieldType));
                }
            }
        }

        public void SaveUICommon()
        {
            // Creates the LorsaRix\PstToMsg folders on the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(GetSettingsFile()));
            // The file is rewritten in full each time, so it holds exactly the current fields.
            using (StreamWriter objWriter = new StreamWriter(GetSettingsFile()))
            {
                foreach (FieldInfo objField in GetType().GetFields())
                {
                    // A bool is written as True or False, which ReadUICommon converts back.
                    objWriter.WriteLine(objField.Name + "=" + Convert.ToString(objField.GetValue(this)));
                }
            }
        }
    }
}
