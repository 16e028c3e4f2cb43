/*
 * Checks the trial licence and the nag dialog built on it. A library with a 14-day trial is
 * created, and its trial start date sits as a yyyy-MM-dd line in a file under application data.
 * CheckLicense, TrialDaysLeft, AdditionalInfo and the nag label are then read back. The last test
 * checks that GuiException titles its message box with ProgramName.
 */
using System;
using System.IO;
using LorsaRix.Common.Gui;
using LorsaRix.Licensing;
using Xunit;

namespace LorsaRix.Tests.Common
{
    public class LicensingTests
    {
        /// <summary>
        /// Each test gets a new library with a 14-day trial; its first argument is the same name
        /// StartTrialDaysAgo uses for the trial file.
        /// </summary>
        static LicensingLibrary NewLibrary()
        {
            return new LicensingLibrary("PstToMsg-V1", "lorsaRix PstToMsg", "http://lorsarix.com/", string.Empty, string.Empty) { TrialDays = 14 };
        }

        /// <summary>
        /// Back-dates the trial start by writing today minus intDays; a negative value puts the
        /// start in the future.
        /// </summary>
        static void StartTrialDaysAgo(int intDays)
        {
            string strFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorsaRix", "Licensing", "PstToMsg-V1.trial");
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            File.WriteAllText(strFile, DateTime.Today.AddDays(-intDays).ToString("yyyy-MM-dd"));
        }

        [Fact]
        public void FirstCheckStartsTheTrialAndTheNagShowsTheDaysLeft()
        {
            TestAppData.UseNewFolder();
            LicensingLibrary objLibrary = NewLibrary();
            // Before the first CheckLicense no trial has started, so zero days are left.
            Assert.Equal(0, objLibrary.TrialDaysLeft);
            Assert.True(objLibrary.CheckLicense());
            Assert.False(objLibrary.LicensedUser);
            Assert.Equal(14, objLibrary.TrialDaysLeft);
            using (frmNag frmNag = new frmNag(objLibrary, "http://lorsarix.com"))
            {
                Assert.Contains("14 of 14 trial days are left", frmNag.lblTrial.Text);
            }
        }

        [Fact]
        public void TrialDaysCountDownAndTheTrialEndsAfterTrialDays()
        {
            TestAppData.UseNewFolder();
            StartTrialDaysAgo(3);
            LicensingLibrary objLibrary = NewLibrary();
            Assert.True(objLibrary.CheckLicense());
            // Started 3 days ago with 14 trial days: 14 - 3 = 11 left.
            Assert.Equal(11, objLibrary.TrialDaysLeft);
            Assert.Equal("Trial version: 11 of 14 days left", objLibrary.AdditionalInfo);

            // The same library object sees each rewritten file, so the start date is read again on
            // every check; a start 30 days ahead is refused and leaves 0 days.
            StartTrialDaysAgo(-30);
            Assert.False(objLibrary.CheckLicense());
            Assert.Equal(0, objLibrary.TrialDaysLeft);

            // Started exactly 14 days ago: 14 - 14 = 0 days left, so the trial is over and the nag
            // says so.
            StartTrialDaysAgo(14);
            Assert.False(objLibrary.CheckLicense());
            Assert.False(objLibrary.LicensedUser);
            using (frmNag frmNag = new frmNag(objLibrary, "http://lorsarix.com"))
            {
                Assert.Contains("trial of lorsaRix PstToMsg is over", frmNag.lblTrial.Text);
            }
        }

        [Fact]
        public void HandleExceptionShowsTheErrorUnderTheProgramName()
        {
            GuiException.ProgramName = "lorsaRix PstToMsg";
            string[] arrTitles = TestAppData.AnswerDialogs(() => GuiException.HandleException(new InvalidOperationException("broken")), "OK");
            Assert.Equal(new[] { "lorsaRix PstToMsg" }, arrTitles);
        }
    }
}
