/*
 * Checks, with xunit, the folder paths that the static AppPaths class builds from AppName,
 * AppDataName, SettingsName and rootPathOverride, and what its Clean methods do on disk. Each test
 * starts from the state the constructor sets, changes one setting, and compares results with
 * folders built from the OS special folders or from a private temp folder. Tests that touch the
 * disk point rootPathOverride at that temp folder, and Dispose deletes it with everything inside.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ValdaRix.Common.AppPaths.Tests
{
    // One class: every test here sets the static state of AppPaths, so xunit runs them one at a time.
    public class AppPathsTests : IDisposable
    {
        /// <summary>
        /// Directory.CreateTempSubdirectory makes a new, uniquely named folder on disk for each
        /// test instance, so tests never share files.
        /// </summary>
        private readonly string _temp = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// xunit builds a new instance for every test, so this reset runs before each one. Without
        /// it, a name or override left by an earlier test would shift the paths later tests expect.
        /// </summary>
        public AppPathsTests()
        {
            AppPaths.AppName = "Viewer";
            AppPaths.AppDataName = "Temp";
            // An empty override is expected to mean no override: the Roots_WithoutOverride test
            // expects OS folders with this value.
            AppPaths.rootPathOverride = "";
            // The settings test expects this constant to produce the folder name "_settings".
            AppPaths.SettingsName = AppPaths.STRING_USERSETTINGS;
        }

        public void Dispose()
        {
            // The recursive delete also removes any folders and files that Clean and the temp-name
            // tests wrote under the override.
            Directory.Delete(_temp, true);
        }

        /// <summary>
        /// This is the expected company root with no override: the machine-wide application data
        /// folder plus ValdaRix.
        /// </summary>
        private static string Common => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ValdaRix");

        /// <summary>
        /// The user counterpart uses the local, non-roaming application data folder.
        /// </summary>
        private static string User => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValdaRix");

        [Fact]
        public void AppName_SetNameIsUsed_BlankOrNullFallsBackToModuleName()
        {
            Assert.Equal(Path.Combine(Common, "Viewer"), AppPaths.GetCommonAppDataRoot());

            // The module here ("testhost" or "dotnet") has no dot, so it is taken whole.
            string module = Process.GetCurrentProcess().MainModule.ModuleName;
            // Both empty and null AppName are expected to fall back to the module name.
            AppPaths.AppName = "";
            Assert.Equal(Path.Combine(Common, module), AppPaths.GetCommonAppDataRoot());
            AppPaths.AppName = null;
            Assert.Equal(Path.Combine(User, module), AppPaths.GetUserAppDataRoot());
            // The log folders are expected to use the same fallback name, for example
            // User/Logs/testhost/DicomObjects.
            Assert.Equal(Path.Combine(User, "Logs", module, "DicomObjects"), AppPaths.GetUserAppDataDicomLogPath());
        }

        [Fact]
        public void Roots_WithoutOverride_AreUnderCommonAndUserFolders()
        {
            Assert.Equal(Common, AppPaths.GetCommonCompanyRoot());
            Assert.Equal(User, AppPaths.GetUserCompanyRoot());
            Assert.Equal(Path.Combine(Common, "Viewer"), AppPaths.GetCommonAppDataRoot());
            Assert.Equal(Path.Combine(User, "Viewer"), AppPaths.GetUserAppDataRoot());
        }

        [Theory]
        [InlineData("")]
        [InlineData("/")]
        public void Roots_WithOverride_AreFoldersInsideIt(string trailing)
        {
            // The test runs once without and once with a trailing slash. The expected values are
            // identical, so the slash must not change any result.
            AppPaths.rootPathOverride = _temp + trailing;
            Assert.Equal(Path.Combine(_temp, "ValdaRix"), AppPaths.GetCommonCompanyRoot());
            Assert.Equal(Path.Combine(_temp, "ValdaRix"), AppPaths.GetUserCompanyRoot());
            Assert.Equal(Path.Combine(_temp, "Viewer"), AppPaths.GetCommonAppDataRoot());
            // With an override, the common app root sits directly in it (_temp/Viewer), but the
            // user app root stays under the company folder (_temp/ValdaRix/Viewer).
            Assert.Equal(Path.Combine(_temp, "ValdaRix", "Viewer"), AppPaths.GetUserAppDataRoot());
        }

        [Fact]
        public void DataPaths_AndTempNames_AreInsideTheDataFolder_AndMakeNoFile()
        {
            AppPaths.AppDataName = "Data";
            // AppDataName is appended to the app root, giving Common/Viewer/Data.
            Assert.Equal(Path.Combine(Common, "Viewer", "Data"), AppPaths.GetCommonAppDataPath());
            Assert.Equal(Path.Combine(User, "Viewer", "Data"), AppPaths.GetUserAppDataPath());

            AppPaths.rootPathOverride = _temp;
            string name = AppPaths.GetTempFileName();
            Assert.Equal(AppPaths.GetCommonAppDataPath(), Path.GetDirectoryName(name));
            // Consecutive calls must give different names.
            Assert.NotEqual(name, AppPaths.GetTempFileName());
            Assert.Equal(AppPaths.GetUserAppDataPath(), Path.GetDirectoryName(AppPaths.GetUserTempFileName()));
            Assert.False(File.Exists(name));
        }

        [Fact]
        public void Clean_EmptiesAnExistingFolder_WithTrue_AndRemovesIt_WithFalse()
        {
            AppPaths.rootPathOverride = _temp;
            string common = AppPaths.GetCommonAppDataPath();
            string user = AppPaths.GetUserAppDataPath();

            // True is expected even before anything was written. The folder must also exist
            // afterwards, because File.WriteAllText below needs it.
            Assert.True(AppPaths.CleanCommonAppDataPath(true));
            Assert.True(AppPaths.CleanUserAppDataPath(true));
            File.WriteAllText(AppPaths.GetTempFileName(), "x");
            File.WriteAllText(AppPaths.GetUserTempFileName(), "x");

            // With files inside, true removes the contents but keeps the folder.
            Assert.True(AppPaths.CleanCommonAppDataPath(true));
            Assert.True(AppPaths.CleanUserAppDataPath(true));
            Assert.Empty(Directory.GetFileSystemEntries(common));
            Assert.Empty(Directory.GetFileSystemEntries(user));

            // False removes the folder itself and still reports true.
            Assert.True(AppPaths.CleanCommonAppDataPath(false));
            Assert.True(AppPaths.CleanUserAppDataPath(false));
            Assert.False(Directory.Exists(common));
            Assert.False(Directory.Exists(user));
        }

        [Fact]
        public void Clean_ReturnsFalse_WhenAFileStandsWhereTheFolderGoes()
        {
            AppPaths.rootPathOverride = _temp;
            // The app roots are created so that a file can take the exact path of each data
            // folder.
            Directory.CreateDirectory(AppPaths.GetCommonAppDataRoot());
            Directory.CreateDirectory(AppPaths.GetUserAppDataRoot());
            File.WriteAllText(AppPaths.GetCommonAppDataPath(), "x");
            File.WriteAllText(AppPaths.GetUserAppDataPath(), "x");

            // The blocked folder is expected to make Clean return false rather than throw.
            Assert.False(AppPaths.CleanCommonAppDataPath(true));
            Assert.False(AppPaths.CleanUserAppDataPath(true));
        }

        [Fact]
        public void LogPaths_AreTheAppFolderUnderEachLogRoot()
        {
            // The log root sits in the company folder, not in the app folder. The app name and
            // then DicomObjects follow below it.
            Assert.Equal(Path.Combine(Common, "Logs"), AppPaths.GetCommonAppLogRoot());
            Assert.Equal(Path.Combine(User, "Logs"), AppPaths.GetUserAppLogRoot());
            Assert.Equal(Path.Combine(Common, "Logs", "Viewer"), AppPaths.GetCommonAppDataLogPath());
            Assert.Equal(Path.Combine(User, "Logs", "Viewer"), AppPaths.GetUserAppDataLogPath());
            Assert.Equal(Path.Combine(Common, "Logs", "Viewer", "DicomObjects"), AppPaths.GetCommonAppDataDicomLogPath());
            // This ties the user Dicom path to GetUserAppDataLogPath instead of a literal path.
            Assert.Equal(Path.Combine(AppPaths.GetUserAppDataLogPath(), "DicomObjects"), AppPaths.GetUserAppDataDicomLogPath());

            // With an override, both log roots collapse to _temp/Logs, with no ValdaRix level.
            AppPaths.rootPathOverride = _temp;
            Assert.Equal(Path.Combine(_temp, "Logs"), AppPaths.GetCommonAppLogRoot());
            Assert.Equal(Path.Combine(_temp, "Logs"), AppPaths.GetUserAppLogRoot());
        }

        [Fact]
        public void SettingsPaths_AreSettingsNameUnderEachAppDataRoot()
        {
            // Settings go in the app root, beside the data folder rather than inside it.
            Assert.Equal(Path.Combine(Common, "Viewer", "_settings"), AppPaths.GetCommonAppDataSettingsPath());
            // Only the name changes; the user path keeps the same placement.
            AppPaths.SettingsName = "Prefs";
            Assert.Equal(Path.Combine(User, "Viewer", "Prefs"), AppPaths.GetUserAppDataSettingsPath());
        }
    }
}
