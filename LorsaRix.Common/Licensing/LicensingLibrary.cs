using System;
using System.Globalization;
using System.IO;

namespace LorsaRix.Licensing
{
    /// <summary>
    /// The licence and trial state of one product. The trial starts on the first check and its
    /// start date is kept per product code in the user's application-data folder. A licence is
    /// issued only by the maker's licence server, which cannot be reached from here, so no copy
    /// is ever licensed: CheckLicense is true only while the trial runs.
    /// </summary>
    public class LicensingLibrary
    {
        private readonly string m_ProductCode;
        private readonly string m_ProductName;
        private readonly string m_WebSite;

        public int TrialDays { get; set; } = 14;
        public bool LicensedUser { get; private set; }

        public LicensingLibrary(string productCode, string productName, string webSite, string licenseKey, string userName)
        {
            m_ProductCode = productCode;
            m_ProductName = productName;
            m_WebSite = webSite;
        }

        public string ProductName => m_ProductName;
        public string WebSite => m_WebSite;

        private string TrialFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "Licensing", m_ProductCode + ".trial");

        /// <summary>Days left of the trial, from the start date stored on the first check; 0 when that date is after today.</summary>
        public int TrialDaysLeft
        {
            get
            {
                DateTime dteStart;
                if (!File.Exists(TrialFile) || !DateTime.TryParseExact(File.ReadAllText(TrialFile).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteStart))
                {
                    return 0;
                }
                if (dteStart > DateTime.Today)
                {
                    return 0;
                }
                return Math.Max(0, TrialDays - (int)(DateTime.Today - dteStart).TotalDays);
            }
        }

        /// <summary>True while the copy is licensed or its trial runs; the first call starts the trial.</summary>
        public bool CheckLicense()
        {
            if (!File.Exists(TrialFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(TrialFile));
                File.WriteAllText(TrialFile, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            LicensedUser = false;
            return LicensedUser || TrialDaysLeft > 0;
        }

        /// <summary>A line on the licence state for the about box.</summary>
        public string AdditionalInfo => LicensedUser ? "Licensed copy" : TrialDaysLeft > 0 ? "Trial version: " + TrialDaysLeft + " of " + TrialDays + " days left" : "Trial version: the " + TrialDays + "-day trial is over";
    }
}
