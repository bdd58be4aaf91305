/*
 * Loads the application icon once from an embedded resource and shares that single instance.
 */
using System.Drawing;

namespace VALSAFENOnlineBackup.Common
{
    public static class ImageResource
    {
        private static readonly Icon applicationIcon = new Icon(typeof(ImageResource), "ApplicationIcon.ico");

        public static Icon ApplicationIcon { get { return applicationIcon; } }
    }
}
