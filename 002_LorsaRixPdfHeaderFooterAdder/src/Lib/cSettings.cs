/*
 * Keeps the header and footer options as public fields and stores them by reflection. ReadSettings
 * matches each line's name to a field and converts the text to that field's type. WriteSettings
 * writes each public field back. Both use GetSettingsFile, so they share one path.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PdfHeaderFooterAdderLib
{
    /// <summary>
    /// The header and footer options. Each public field is one "name=value" line of a plain
    /// settings file in the user's application-data folder; a missing file or line keeps the default.
    /// </summary>
    public class cSettings
    {
        /// <summary>
        /// These values stay when the file lacks a line. Lines are matched by field name, so
        /// renaming a field drops its stored value.
        /// </summary>
        public int intOutputChoice = 0;
        public int intPrintFileNameInHeader = 0;
        public int intPrintFileNameLocation = 0;
        public int intIgnorePassword = 0;
        public int intAddPageNumber = 0;
        public int intPageNumberLocation = 0;
        public int intAddFooterCaption = 0;
        public string strFooterCaption = "";
        public int intPDFGrayscale = 0;
        public string FolderDestinationFolder = "";

        public static string GetSettingsFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "PdfHeaderFooterAdder", "Settings.ini");
        }

        public void ReadSettings()
        {
            string strFile = GetSettingsFile();
            if (!File.Exists(strFile))
            {
                return;
            }
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int intPos = strLine.IndexOf('=');
                // The split is at the first '=', so a value may itself contain '='. A line with no
                // '=', one starting with '=', or one naming no public field is skipped.
                FieldInfo objField = intPos > 0 ? GetType().GetField(strLine.Substring(0, intPos)) : null;
                if (objField != null)
                {
                    // For example "intAddPageNumber=1" sets the int field to 1. Text that cannot
                    // be converted to the field's type makes ReadSettings throw, and earlier lines
                    // stay applied.
                    objField.SetValue(this, Conversions.ChangeType(strLine.Substring(intPos + 1), objField.FieldType));
                }
            }
        }

        public void WriteSettings()
        {
            string strFile = GetSettingsFile();
            // StreamWriter needs the folder to exist, and it then replaces any earlier file whole.
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            using (StreamWriter objWriter = new StreamWriter(strFile))
            {
                foreach (FieldInfo objField in GetType().GetFields())
                {
                    objWriter.WriteLine(objField.Name + "=" + Convert.ToString(objField.GetValue(this)));
                }
            }
        }
    }
}
