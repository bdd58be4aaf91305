/*
 * Holds a newer version number with its download address, and Run opens that address with the
 * shell's default handler.
 */
using System;
using System.Diagnostics;
using VALSAFENOnlineBackup.Common;

namespace VALSAFEN.UpdateNotifier
{
    public class Update
    {
        private readonly Version version;
        private readonly string url;

        public Update(Version version, string url)
        {
            // A null or empty address is rejected here, so Run never sees one.
            if (string.IsNullOrEmpty(url))
                throw new ArgumentNullException("url");
            this.version = version;
            this.url = url;
        }

        public Version Version { get { return version; } }

        public void Run()
        {
            try
            {
                Uri uri;
                // Only absolute http or https addresses are opened. Anything else throws, and the
                // catch below logs it, so Run never lets an exception reach the click handler.
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) ||
                    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                    throw new InvalidOperationException("Download url must be an absolute http or https address.");
                Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                SysLog.Error(ex, "Trying to start process with url=[{0}]", url);
            }
        }
    }
}
