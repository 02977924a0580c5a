// Example: prints the folders AppPaths gives. Arguments: [AppName] [rootPathOverride]
using System;
using ValdaRix.Common.AppPaths;

// The optional arguments set the static AppName and rootPathOverride before the first getter runs,
// so every path printed below is built with them. With no arguments, both keep their defaults.
if (args.Length > 0) AppPaths.AppName = args[0];
if (args.Length > 1) AppPaths.rootPathOverride = args[1];

// Each line prints a label and the returned path. The calls go in common/user pairs, from the
// company roots through the app-data, log and settings paths.
Console.WriteLine("GetCommonCompanyRoot: " + AppPaths.GetCommonCompanyRoot());
Console.WriteLine("GetUserCompanyRoot: " + AppPaths.GetUserCompanyRoot());
Console.WriteLine("GetCommonAppDataRoot: " + AppPaths.GetCommonAppDataRoot());
Console.WriteLine("GetUserAppDataRoot: " + AppPaths.GetUserAppDataRoot());
Console.WriteLine("GetCommonAppDataPath: " + AppPaths.GetCommonAppDataPath());
Console.WriteLine("GetUserAppDataPath: " + AppPaths.GetUserAppDataPath());
Console.WriteLine("GetCommonAppLogRoot: " + AppPaths.GetCommonAppLogRoot());
Console.WriteLine("GetUserAppLogRoot: " + AppPaths.GetUserAppLogRoot());
Console.WriteLine("GetCommonAppDataLogPath: " + AppPaths.GetCommonAppDataLogPath());
Console.WriteLine("GetUserAppDataLogPath: " + AppPaths.GetUserAppDataLogPath());
Console.WriteLine("GetCommonAppDataDicomLogPath: " + AppPaths.GetCommonAppDataDicomLogPath());
Console.WriteLine("GetUserAppDataDicomLogPath: " + AppPaths.GetUserAppDataDicomLogPath());
Console.WriteLine("GetCommonAppDataSettingsPath: " + AppPaths.GetCommonAppDataSettingsPath());
Console.WriteLine("GetUserAppDataSettingsPath: " + AppPaths.GetUserAppDataSettingsPath());

// Unlike the getters, these two calls change the disk. Per the tests, true empties each data
// folder and leaves it in place. The printed value is the bool result.
Console.WriteLine("CleanCommonAppDataPath(true): " + AppPaths.CleanCommonAppDataPath(true));
Console.WriteLine("CleanUserAppDataPath(true): " + AppPaths.CleanUserAppDataPath(true));
// Per the tests, this returns a new name inside the common data folder and creates no file.
Console.WriteLine("GetTempFileName: " + AppPaths.GetTempFileName());
