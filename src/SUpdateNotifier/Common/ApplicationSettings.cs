/*
 * Reads the caption, build type, version and update channel from the app config on every access,
 * with nothing cached.
 */
using System;
using System.Configuration;

namespace VALSAFENOnlineBackup.Common
{
    public static class ApplicationSettings
    {
        public static string ApplicationCaption { get { return ConfigurationManager.AppSettings["ApplicationCaption"]; } }

        public static string BuildTypeString { get { return ConfigurationManager.AppSettings["BuildTypeString"]; } }

        /// <summary>
        /// Throws if the Version key is missing or is not a valid version string.
        /// </summary>
        public static Version Version { get { return new Version(ConfigurationManager.AppSettings["Version"]); } }

        public static string UrlUpdateChannel { get { return ConfigurationManager.AppSettings["UrlUpdateChannel"]; } }
    }
}
