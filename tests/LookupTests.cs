/*
 * Runs MXQuery against a private dnsmasq server reached through the DNS_SERVER variable. It also
 * checks the RTF-to-HTML, Base64 and host-name helpers on a hosted AxcEmail.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using AxEasy_Email_ActiveX;
using Xunit;

namespace EasyEmail.Tests
{
    public class LookupTests
    {
        [Fact]
        public void MXQueryGivesTheExchangeOfLowestPreference()
        {
            int port = Support.FreePort();
            // dnsmasq answers for .test from its own records only: two MX records for mail.test
            // with preferences 20 and 10, and nomx.test with an address but no MX.
            Process dnsmasq = Process.Start(new ProcessStartInfo("dnsmasq", "--no-daemon --conf-file=/dev/null --pid-file= --no-resolv --no-hosts --bind-interfaces --listen-address=127.0.0.1 --port=" + port
                + " --local=/test/ --mx-host=mail.test,backup.mail.test,20 --mx-host=mail.test,primary.mail.test,10 --host-record=nomx.test,127.0.0.2") { UseShellExecute = false });
            Environment.SetEnvironmentVariable("DNS_SERVER", "127.0.0.1:" + port);
            try
            {
                // Gives dnsmasq time to bind its port before the first query.
                System.Threading.Thread.Sleep(500);
                using (AxcEmail control = Support.Hosted())
                {
                    string domain = "mail.test";
                    // MXQuery orders the records by preference, so primary at 10 beats backup at
                    // 20.
                    Assert.Equal("primary.mail.test", control.MXQuery(ref domain));
                    control.Recipient = "someone@mail.test";
                    // With no domain given, MXQuery takes what follows the @ of the first
                    // Recipient, here mail.test.
                    Assert.Equal("primary.mail.test", control.MXQuery());
                    domain = "nomx.test";
                    // A domain with no MX answer gives an empty string.
                    Assert.Equal("", control.MXQuery(ref domain));
                }
            }
            finally
            {
                // Cleared so that later MXQuery calls use the system resolver again.
                Environment.SetEnvironmentVariable("DNS_SERVER", null);
                dnsmasq.Kill();
            }
        }

        [Fact]
        public void ConversionsAndHostName()
        {
            using (AxcEmail control = Support.Hosted())
            {
                string rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 plain {\b bold words}\par}", options = "keep";
                Assert.Contains("<strong>bold words</strong>", control.crtf2html(ref rtf));
                // The options argument is ignored and comes back unchanged.
                Assert.Contains("<strong>bold words</strong>", control.crtf2html(ref rtf, ref options));
                Assert.Equal("keep", options);

                Assert.Equal("decoded text", control.DecodeBase64String(Convert.ToBase64String(Encoding.Default.GetBytes("decoded text"))));
                // Input that is not Base64 raises a FormatException inside, which becomes an empty
                // string.
                Assert.Equal("", control.DecodeBase64String("not base64 at all!"));

                // The two names may differ only in case.
                Assert.Equal(Environment.MachineName, control.GetIPHost(), StringComparer.OrdinalIgnoreCase);
            }
        }
    }
}
