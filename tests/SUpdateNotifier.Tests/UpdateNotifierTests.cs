/*
 * Tests the update feed and the update runner by writing a feed file to the configured channel
 * location, calling the code under test, and checking its results or the console error text. xUnit
 * builds a new instance for each test, so each test gets its own error writer and feed.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using VALSAFENOnlineBackup.Common;
using Xunit;

namespace VALSAFEN.UpdateNotifier.Tests
{
    public class UpdateNotifierTests
    {
        private readonly StringWriter error = new StringWriter();
        private readonly UpdateChannelFeed feed = new UpdateChannelFeed();
        private readonly Version installed = new Version(1, 0, 0, 0);

        public UpdateNotifierTests()
        {
            // Console.Error is process-wide, and redirecting it here lets the assertions read what
            // SysLog writes.
            Console.SetError(error);
        }

        private static void WriteFeed(string products)
        {
            // Uses the channel setting as a file path, so the test configuration must point it at
            // a writable file.
            File.WriteAllText(ApplicationSettings.UrlUpdateChannel, string.Format("<UpdateChannel>{0}</UpdateChannel>", products));
        }

        private static string Product(string type, string version, string url)
        {
            return string.Format("<Product><Type>{0}</Type><Version>{1}</Version><Url>{2}</Url></Product>", type, version, url);
        }

        [Fact]
        public void GetUpdateGivesOnlyANewerVersionOfTheCallersType()
        {
            WriteFeed(Product("Professional", "2.1.0.0", "http://localhost/Pro.exe") + Product("Standard", "1.2.0.0", "http://localhost/Setup.exe"));

            Assert.Equal(new Version(1, 2, 0, 0), feed.GetUpdate("Standard", installed).Version);
            Assert.Null(feed.GetUpdate("Standard", new Version(1, 2, 0, 0)));
            Assert.Null(feed.GetUpdate("Enterprise", installed));
        }

        [Fact]
        public void GetUpdateLogsAnUnreadableFeedAndGivesNull()
        {
            WriteFeed("<Product>");
            Assert.Null(feed.GetUpdate("Standard", installed));
            WriteFeed(Product("Standard", "1.2.0.0", ""));
            Assert.Null(feed.GetUpdate("Standard", installed));

            // Each of the two bad feeds above is expected to log exactly once.
            Assert.Equal(2, Regex.Matches(error.ToString(), "ERROR while reading UpdateChannelFeed").Count);
        }

        [Fact]
        public void RunStartsNothingForAUrlThatIsNotHttp()
        {
            new Update(installed, "ftp://localhost/Setup.exe").Run();

            Assert.Contains("Download url must be an absolute http or https address.", error.ToString());
        }
    }
}
