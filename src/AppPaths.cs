using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;

namespace ValdaRix.Common.AppPaths
{
    public class AppPaths
    {
        /// <summary>
        /// Default folder name for settings under each app data root.
        /// </summary>
        public const string STRING_USERSETTINGS = "_settings";

        //Application name..used as primary folder name under Company.
        //If blank then the application name is assumed to be the executable name.
        private static string _AppName = "";
        public static string AppName
        {
            get { return AppPaths._AppName; }
            set { AppPaths._AppName = value; }
        }

        //the folder within the application root this is a general temp folder usually
        //but also can be used to store other data or settings type files too
        private static string _appDataName = "Temp";
        public static string AppDataName
        {
            get { return AppPaths._appDataName; }
            set { AppPaths._appDataName = value; }
        }

        private static string _rootPathOverride = "";
        /// <summary>
        /// If using other user setting path style.   This overrides the primary folder location
        /// currently used to store data.
        /// </summary>
        public static string rootPathOverride
        {
              get { return AppPaths._rootPathOverride; }
              set { AppPaths._rootPathOverride = value; }
        }

        private static string _settingsName = AppPaths.STRING_USERSETTINGS;
        public static string SettingsName
        {
            get { return AppPaths._settingsName; }
            set { AppPaths._settingsName = value; }
        }


        #region private methods

        /// <summary>
        /// Returns _AppName when set, otherwise the executable's module name cut at its first dot,
        /// so "Viewer.exe" gives "Viewer" and "My.Tool.exe" gives "My". The result names folders in
        /// every path below, so it must stay stable for the life of the data.
        /// </summary>
        private static string MyAppName()
        {
            string _myAppName = string.Empty;

            // An empty or null _AppName falls back to the module name.
            if (!string.IsNullOrEmpty(_AppName)) _myAppName = _AppName;
            else
            {
                _myAppName = Process.GetCurrentProcess().MainModule.ModuleName;

                // A module name with no dot is taken whole.
                int i = _myAppName.IndexOf('.');
                if (i >= 0) _myAppName = _myAppName.Substring(0, i);
            }

            return _myAppName;
        }

        #endregion private methods
        #region public methods

        public static string GetCommonCompanyRoot()
        {
            string path = string.Empty;

            // The override replaces the whole base folder.
            if (_rootPathOverride == string.Empty)
            {
                path = Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.CommonApplicationData)
                            , "ValdaRix");

            }
            else path = Path.Combine(_rootPathOverride, "ValdaRix");

            return path;
        }

        public static string GetUserCompanyRoot()
        {
            string path = string.Empty;

            if (_rootPathOverride == string.Empty)
            {
                path = Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.LocalApplicationData)
                            , "ValdaRix");

            }
            else path = Path.Combine(_rootPathOverride, "ValdaRix");

            return path;
        }

        /// <summary>
        /// With the override set, the app folder sits directly under the override instead of under
        /// its ValdaRix folder. With override "D:\Data" and AppName "Viewer" this gives
        /// "D:\Data\Viewer". Without it, the result is the CommonApplicationData folder plus
        /// "ValdaRix\Viewer".
        /// </summary>
        public static string GetCommonAppDataRoot()
        {
            string path = string.Empty;

            if (_rootPathOverride == string.Empty)
            {
                path = Path.Combine(
                    GetCommonCompanyRoot()
                        , MyAppName());
            }
            else path = Path.Combine(_rootPathOverride, MyAppName());

            return path;
        }

        /// <summary>
        /// With an override, common and user log roots are the same "override\Logs" folder.
        /// </summary>
        public static string GetCommonAppLogRoot()
        {
            string path = string.Empty;

            if (_rootPathOverride == string.Empty)
            {
                path = Path.Combine(
                    GetCommonCompanyRoot()
                        , "Logs");
            }
            else path = Path.Combine(_rootPathOverride, "Logs");

            return path;
        }

        public static string GetUserAppLogRoot()
        {
            string path = string.Empty;

            if (_rootPathOverride == string.Empty)
            {
                path = Path.Combine(
                    GetUserCompanyRoot()
                        , "Logs");
            }
            else path = Path.Combine(_rootPathOverride, "Logs");

            return path;
        }


        /// <summary>
        /// This root always goes through GetUserCompanyRoot, so with an override it is
        /// "override\ValdaRix\App". That is not the same folder as the common root's "override\App".
        /// </summary>
        public static string GetUserAppDataRoot()
        {
            string path = Path.Combine(GetUserCompanyRoot(), MyAppName());
            return path;
        }


        /// <summary>
        /// Only builds a random name inside the data folder. No file is created, and the folder may
        /// not exist yet.
        /// </summary>
        public static string GetTempFileName()
        {
            return Path.Combine(GetCommonAppDataPath(), Path.GetRandomFileName());
        }

        public static string GetUserTempFileName()
        {
            return Path.Combine(GetUserAppDataPath(), Path.GetRandomFileName());
        }

        public static string GetCommonAppDataPath()
        {
            string path = Path.Combine(GetCommonAppDataRoot(), _appDataName); return path;
        }

        public static string GetUserAppDataPath()
        {

            string path = Path.Combine(GetUserAppDataRoot(), _appDataName);
            return path;
        }

        /// <summary>
        /// An existing folder is deleted with all its contents. With createIfnotexists true the
        /// folder is then created, empty, whether or not it existed before. Any
        /// exception, such as a file in use, makes it return false, and a failed delete may leave
        /// part of the contents behind.
        /// </summary>
        public static bool CleanCommonAppDataPath(bool createIfnotexists)
        {
            bool RetVal = true;

            try
            {
                if (Directory.Exists(GetCommonAppDataPath()))
                {
                    Directory.Delete(GetCommonAppDataPath(), true);
                }
                if (createIfnotexists)
                {
                    Directory.CreateDirectory(GetCommonAppDataPath());
                }
            }
            catch (Exception)
            {
                RetVal = false;
            }

            return RetVal;
        }

        public static bool CleanUserAppDataPath(bool createIfnotexists)
        {
            bool RetVal = true;

            try
            {
                if (Directory.Exists(GetUserAppDataPath()))
                {
                    Directory.Delete(GetUserAppDataPath(), true);
                }
                if (createIfnotexists)
                {
                    Directory.CreateDirectory(GetUserAppDataPath());
                }
            }
            catch (Exception)
            {
                RetVal = false;
            }

            return RetVal;
        }


        public static string GetCommonAppDataLogPath()
        {
            string path = Path.Combine(GetCommonAppLogRoot(), MyAppName());
            return path;
        }

        public static string GetUserAppDataLogPath()
        {
            string path = Path.Combine(GetUserAppLogRoot(), MyAppName());
            return path;
        }

        public static string GetCommonAppDataDicomLogPath()
        {
            string path = Path.Combine(GetCommonAppLogRoot(), MyAppName(), "DicomObjects");
            return path;
        }

        public static string GetUserAppDataDicomLogPath()
        {
            string path = Path.Combine(GetUserAppLogRoot(), MyAppName(), "DicomObjects");
            return path;
        }

        public static string GetCommonAppDataSettingsPath()
        {
            string path = Path.Combine(GetCommonAppDataRoot(), _settingsName); return path;
        }

        public static string GetUserAppDataSettingsPath()
        {
            string path = Path.Combine(GetUserAppDataRoot(), _settingsName); return path;
        }

        #endregion public methods
    }
}
