using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace LorsaRix.PdfStamperHelper
{
    /// <summary>
    /// The trial: it starts on the first run, recorded in the user's application-data folder, and
    /// ends after TrialDays. A licence is an XML that only the maker can issue and check; none can
    /// be checked here, so no copy is ever registered.
    /// </summary>
    public static class mLicense
    {
        public const int TrialDays = 14;
        public static bool blnRegistered = false;

        private static string GetTrialFile()
        {
            return Path.Combine(cSettings.GetAppDataFolder(), "Trial.dat");
        }

        /// <summary>Records the first run, once; with blnShowMessage the user is told the days left.</summary>
        public static void subMarkItem(bool blnShowMessage)
        {
            if (!File.Exists(GetTrialFile()))
            {
                Directory.CreateDirectory(cSettings.GetAppDataFolder());
                File.WriteAllText(GetTrialFile(), DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            if (blnShowMessage)
            {
                MessageBox.Show("Trial version: " + GetTrialDaysLeft() + " days left.", "PDF Stamper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void subGetLicense()
        {
            // strLicenseXML cannot be verified without the maker's licence service: it never registers the copy.
            blnRegistered = false;
        }

        /// <summary>Days left of the trial; 0 when it is over, was never started or starts after today.</summary>
        public static int GetTrialDaysLeft()
        {
            DateTime dteStart;
            if (!File.Exists(GetTrialFile()) || !DateTime.TryParseExact(File.ReadAllText(GetTrialFile()).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteStart))
            {
                return 0;
            }
            if (dteStart > DateTime.Today)
            {
                return 0;
            }
            return Math.Max(0, TrialDays - (int)(DateTime.Today - dteStart).TotalDays);
        }

        public static bool IsTrialOver()
        {
            return !blnRegistered && GetTrialDaysLeft() == 0;
        }
    }
}
