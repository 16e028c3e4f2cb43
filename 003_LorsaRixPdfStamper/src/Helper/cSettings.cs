/*
 * Keeps the stamper's options as public fields and stores them by reflection in Settings.ini under
 * GetAppDataFolder. ReadSettings matches each line's name to a field and converts its text to that
 * field's type. WriteSettings writes each public field back. The same folder also holds the trial
 * file and the Templates folder.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PdfStamperHelper
{
    /// <summary>
    /// The stamper's options. Each public field is one "name=value" line of a plain settings file
    /// in the user's application-data folder; a missing file or line keeps the default.
    /// </summary>
    public class cSettings
    {
        public string strLicenseXML = "";
        public string FolderDestinationFolder = "";
        public int intOutputChoice = 0;
        public string DefaultTemplateWatermark1 = "";
        public int intIgnorePassword = 0;
        public int intPDFGrayscale = 0;

        /// <summary>
        /// It is public and static because the trial and template code build their own paths from
        /// it.
        /// </summary>
        public static string GetAppDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "PdfStamper");
        }

        public void ReadSettings()
        {
            string strFile = Path.Combine(GetAppDataFolder(), "Settings.ini");
            if (!File.Exists(strFile))
            {
                return;
            }
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int intPos = strLine.IndexOf('=');
                // The split is at the first '=', so values may contain '='. Lines with no name, or
                // a name that is no public field, are skipped.
                FieldInfo objField = intPos > 0 ? GetType().GetField(strLine.Substring(0, intPos)) : null;
                if (objField != null)
                {
                    // Text that cannot be converted throws, and earlier lines stay set.
                    objField.SetValue(this, Conversions.ChangeType(strLine.Substring(intPos + 1), objField.FieldType));
                }
            }
        }

        public void WriteSettings()
        {
            Directory.CreateDirectory(GetAppDataFolder());
            // Creates or overwrites the file, so fields not written are gone from it.
            using (StreamWriter objWriter = new StreamWriter(Path.Combine(GetAppDataFolder(), "Settings.ini")))
            {
                foreach (FieldInfo objField in GetType().GetFields())
                {
                    objWriter.WriteLine(objField.Name + "=" + Convert.ToString(objField.GetValue(this)));
                }
            }
        }
    }
}
