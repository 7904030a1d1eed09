/*
 * xUnit tests for Manager.EmailCleaner and the Globals helpers. The verification tests pass a
 * loopback port with nothing listening. They expect an unresolvable domain to be rejected as a
 * hard bounce and an address at localhost to be kept. Text and CSV modes treat a malformed address
 * differently.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace List_Verify_Jeet.Tests
{
    public class EmailCleanerTests
    {
        /// <summary>
        /// Only SMTP verification is on, so nothing else removes an address in these tests.
        /// </summary>
        private static readonly Manager.EmailCleaner.CleanOptions VerifyOnly = new Manager.EmailCleaner.CleanOptions { VerifyEmail = true };

        internal static int ClosedPort()
        {
            // Binding to port 0 lets the system choose a free port; once the listener stops,
            // nothing listens there and connections are refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void CleanAndWait(Manager.EmailCleaner cleaner)
        {
            ManualResetEventSlim finished = new ManualResetEventSlim();
            // Subscribing before Clean means a Finished raised at once is not missed.
            cleaner.Finished += finished.Set;
            cleaner.Clean();
            // Fails after 30 seconds rather than hanging if Finished never comes.
            Assert.True(finished.Wait(30000));
        }

        [Fact]
        public void VerifyText_UnknownDomainBounces_MalformedIsAnError_LocalhostIsKept()
        {
            var cleaner = new Manager.EmailCleaner(new List<string> { "someone@nosuch.invalid", "not an address", "first.last@localhost" }, VerifyOnly, ClosedPort());

            CleanAndWait(cleaner);

            Assert.Equal(new[] { "first.last@localhost" }, cleaner.Result);
            Assert.Equal(new Dictionary<string, string> { { "someone@nosuch.invalid", "Hard bounce" } }, cleaner.GetRejectedMaal());
            // In text mode a malformed line is reported as an error, not a rejection.
            Assert.Equal(new[] { "not an address" }, cleaner.GetErrors());
        }

        [Fact]
        public void VerifyCsv_UnknownDomainAndMalformedBounce_LocalhostIsKept()
        {
            var rows = new List<List<string>>
            {
                new List<string> { "A", "someone@nosuch.invalid" },
                new List<string> { "B", " not an address " },
                new List<string> { "C", "first.last@localhost" }
            };
            var cleaner = new Manager.EmailCleaner(rows, VerifyOnly, 1, ClosedPort());

            CleanAndWait(cleaner);

            Assert.Equal(new[] { "C" }, cleaner.ResultCSV.Select(r => r[0]));
            // The CSV cell is trimmed before it is checked, and a malformed address counts as a
            // hard bounce here, not as an error.
            Assert.Equal(new Dictionary<string, string> { { "someone@nosuch.invalid", "Hard bounce" }, { "not an address", "Hard bounce" } }, cleaner.GetRejectedMaal());
            Assert.Empty(cleaner.GetErrors());
        }

        [Fact]
        public void GetEmailsFromText_SplitsCrLfLinesAndDropsBlankOnes()
        {
            // Both "\r\n" and "\n" end a line; empty and whitespace-only lines and the trailing
            // newline give no entries.
            Assert.Equal(new[] { "a@x.com", "b@y.com" }, Manager.EmailCleaner.GetEmailsFromText("a@x.com\r\n\r\n  \r\nb@y.com\n"));
        }

        [Fact]
        public void IsValidEmail_EachRuleRejects()
        {
            var cleaner = new Manager.EmailCleaner();

            Assert.True(cleaner.IsValidEmail("a@b.co"));
            Assert.False(cleaner.IsValidEmail("a@b."));
            Assert.False(cleaner.IsValidEmail("abcd@efgh"));
            Assert.False(cleaner.IsValidEmail("abcd.efgh"));
            Assert.False(cleaner.IsValidEmail("abc.d@e"));
        }
    }

    public class GlobalsTests
    {
        [Fact]
        public void CsvEscape_DoublesQuotes_AndWrapsOnlyForCommaQuoteOrNewline()
        {
            Assert.Equal("plain", Globals.Csv.Escape("plain"));
            Assert.Equal("\"a\"\"b\"", Globals.Csv.Escape("a\"b"));
            Assert.Equal("\"a,b\"", Globals.Csv.Escape("a,b"));
            // A quote is doubled, and a comma, quote or "\n" causes wrapping; a lone "\r" is left
            // bare.
            Assert.Equal("\"a\nb\"", Globals.Csv.Escape("a\nb"));
            Assert.Equal("a\rb", Globals.Csv.Escape("a\rb"));
        }

        [Fact]
        public void CsvUnescape_ReversesOnlyQuotedValues()
        {
            Assert.Equal("a\"b", Globals.Csv.Unescape("\"a\"\"b\""));
            // An unquoted value comes back unchanged, doubled quotes included.
            Assert.Equal("a\"\"b", Globals.Csv.Unescape("a\"\"b"));
        }

        [Fact]
        public void ShortenNums_EachRangeRoundsToEven()
        {
            Assert.Equal("999", Globals.ShortenNums(999));
            // Halves round to even: 2500 gives "2K", and 3500000 gives "4M".
            Assert.Equal("2K", Globals.ShortenNums(2500));
            Assert.Equal("4M", Globals.ShortenNums(3500000));
        }

        [Fact]
        public void GetFilename_TakesWhatFollowsTheLastBackslash()
        {
            Assert.Equal("list.txt", Globals.GetFilename(@"C:\lists\list.txt"));
            // A path with no backslash is returned whole.
            Assert.Equal("list.txt", Globals.GetFilename("list.txt"));
        }
    }
}
