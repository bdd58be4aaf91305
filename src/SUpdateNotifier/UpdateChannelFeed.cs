/*
 * Loads the XML update channel and finds the first Product whose Type matches the build type. It
 * returns an Update only when that product's Version is newer than the running one.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using VALSAFENOnlineBackup.Common;

namespace VALSAFEN.UpdateNotifier
{
    public class UpdateChannelFeed
    {
        public Update GetUpdate(string buildType, Version buildVersion)
        {
            Update update = null;
            string url = string.Empty;
            try 
            {
                url = ApplicationSettings.UrlUpdateChannel;
                XElement xml = XElement.Load(url);
                // A Product without a Type child throws here, which ends the search through the
                // catch below.
                var product = xml.Descendants("Product").FirstOrDefault(x => x.Element("Type").Value == buildType);
                if (product != null)
                {
                    var version = new Version(product.Element("Version").Value);
                    var updateUrl = product.Element("Url").Value;
                    // For example, 2.1 against 2.0.5 yields an Update, while an equal version
                    // leaves null.
                    if (version > buildVersion)
                        update = new Update(version, updateUrl);
                }
            }
            catch(Exception ex)
            {
                // A failed load or a missing or malformed field is logged and returns null, the
                // same result as having no update.
                SysLog.Error(ex, "while reading UpdateChannelFeed from [{0}]", url);
            }

            return update;
        }
    }
}
