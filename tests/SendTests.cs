/*
 * Exercises the email control end to end against a local netDumbster SMTP server. A composed
 * message must arrive intact, a send to a port with no listener must raise the failure event, and
 * Connect, Disconnect and shutdown must manage a single connection. The standalone checks (address
 * syntax, content type, ping, address lookup) must also answer correctly. Each test builds its
 * control with Compose and subscribes a log with Record before acting. The log is read straight
 * after each call returns, so the assertions rely on the control raising its events during that
 * call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AxEasy_Email_ActiveX;
using Easy_Email_ActiveX;
using netDumbster.smtp;
using Xunit;

namespace EasyEmail.Tests
{
    public class SendTests
    {
        /// <summary>
        /// Records the control's events in order: "status", "progress N", "sent" or "failed: why".
        /// </summary>
        private static List<string> Record(AxcEmail control)
        {
            // The handlers below fill this list as the control raises events, so the caller gets a
            // live log that grows with each later call.
            List<string> events = new List<string>();
            control.Status += (s, e) => events.Add("status " + e.status);
            control.Progress += (s, e) => events.Add("progress " + e.percentComplete);
            control.SendSuccesful += (s, e) => events.Add("sent");
            control.SendFailed += (s, e) => events.Add("failed: " + e.explanation);
            return events;
        }

        /// <summary>
        /// The port comes from the caller so the same message can go to a running server or to a
        /// port nobody listens on.
        /// </summary>
        private static AxcEmail Compose(int port)
        {
            AxcEmail control = Support.Hosted();
            Support.SetSmtpHost(control, "127.0.0.1");
            control.SMTPPort = port;
            control.from = "me@example.org";
            // Two recipients in one semicolon-separated string, so delivery must reach both.
            control.Recipient = "a@example.org;b@example.org";
            control.Subject = "Greetings";
            control.Message = "The body text";
            return control;
        }

        [Fact]
        public void SendDeliversTheMessageWithItsAttachment()
        {
            string file = Path.Combine(Path.GetTempPath(), "attached-note.txt");
            File.WriteAllText(file, "attached content");
            using (SimpleSmtpServer server = Support.SmtpServer())
            using (AxcEmail control = Compose(server.Configuration.Port))
            {
                List<string> events = Record(control);
                control.BccRecipient = "hidden@example.org";
                control.Attachment = file;
                control.send();

                // The last event is "sent" and the one before it is "progress 100", so success is
                // reported only after progress completes.
                Assert.Equal("sent", events.Last());
                Assert.Contains("status Message sent", events);
                Assert.Equal("progress 100", events[events.Count - 2]);
                SmtpMessage mail = Assert.Single(server.ReceivedEmail);
                Assert.Equal("me@example.org", mail.FromAddress.Address);
                // To and Bcc are joined and deduplicated, so the hidden recipient counts wherever
                // the server files it. The three addresses must come out once each, in this order.
                Assert.Equal(new[] { "a@example.org", "b@example.org", "hidden@example.org" }, mail.ToAddresses.Concat(mail.BccAddresses).Select(a => a.Address).Distinct());
                Assert.Equal("Greetings", mail.Subject);
                // The body text is expected in the first message part.
                Assert.Contains("The body text", mail.MessageParts[0].BodyData);
                // The attachment is found by its file name in the part headers, and Single
                // requires exactly one such part.
                SmtpMessagePart attached = mail.MessageParts.Single(p => p.HeaderData.Contains("attached-note.txt"));
                Assert.Contains("text/plain", attached.HeaderData);
                Assert.Equal("attached content", attached.BodyData);
                // Checks the raw message text as well as the parsed part.
                Assert.Contains("YXR0YWNoZWQgY29udGVudA==", mail.Data);
            }
        }

        [Fact]
        public void SendFailsWithTheReason()
        {
            // FreePort returns a port with no listener, so this send cannot connect.
            using (AxcEmail control = Compose(Support.FreePort()))
            {
                List<string> events = Record(control);
                control.send();
                Assert.StartsWith("failed: ", events.Last());
                // DoesNotContain compares whole entries, so a failure explanation that contains
                // the word still passes.
                Assert.DoesNotContain("sent", events);

                // Cleared so the next assertion sees only the events of the second send.
                events.Clear();
                control.EmailAddressValidation = VALIDATE_METHOD.VALIDATE_SYNTAX;
                control.Recipient = "a@example.org;not an address";
                control.send();
                // With syntax validation on, the second address stops the send after "progress 0"
                // with no status events. The failure names the bad address as written.
                Assert.Equal(new[] { "progress 0", "failed: Invalid e-mail address: not an address" }, events);
            }
        }

        [Fact]
        public void ConnectOpensAndDisconnectCloses()
        {
            using (SimpleSmtpServer server = Support.SmtpServer())
            using (AxcEmail control = Compose(server.Configuration.Port))
            {
                List<string> events = Record(control);
                Assert.True(control.Connect());
                // A second Connect on an open connection still returns true but must not raise
                // another "Connecting" status.
                Assert.True(control.Connect());
                Assert.Single(events, e => e.StartsWith("status Connecting"));
                control.shutdown();
                // After shutdown, Connect opens a new connection, which brings the count to two.
                Assert.True(control.Connect());
                Assert.Equal(2, events.Count(e => e.StartsWith("status Connecting")));
                control.Disconnect();
                // After Disconnect the port is switched to one with no listener, so the next
                // Connect must fail and report it in a status event.
                control.SMTPPort = Support.FreePort();
                Assert.False(control.Connect());
                Assert.StartsWith("status Connect failed: ", events.Last());
            }
        }

        [Fact]
        public void ChecksAnswerGoodAndBadInput()
        {
            using (AxcEmail control = Support.Hosted())
            {
                foreach (string good in new[] { "someone@example.org", "a.b@mail.example.co.uk" })
                {
                    // Copied to a local because the method takes its argument by ref, and a
                    // foreach variable cannot be passed by ref.
                    string address = good;
                    Assert.True((bool) control.IsValidEmailAddress(ref address));
                }
                // Each bad case breaks one rule: no @, a space, two @, no dot in the domain, and a
                // trailing dot.
                foreach (string bad in new[] { "someone", "some one@example.org", "a@b@example.org", "a@example", "a@example." })
                {
                    string address = bad;
                    Assert.False((bool) control.IsValidEmailAddress(ref address));
                }

                string fallback = "text/x-fallback";
                Assert.Equal("application/pdf", control.GetContentType("report.pdf"));
                // An unknown extension yields application/octet-stream unless a default is passed
                // by ref, as on the next line.
                Assert.Equal("application/octet-stream", control.GetContentType("data.zzz"));
                Assert.Equal("text/x-fallback", control.GetContentType("data.zzz", ref fallback));

                // Ping fills time, size and match through its ref parameters.
                string host = "127.0.0.1", time = "", size = "";
                bool match = false;
                Assert.True(control.Ping(ref host, ref time, ref size, ref match));
                Assert.True(int.Parse(time) >= 0);
                Assert.Equal("32", size);
                Assert.True(match);
                // The .invalid top-level name is reserved, so resolving this host cannot succeed.
                host = "no-such-host.invalid";
                Assert.False(control.Ping(ref host));

                host = "localhost";
                Assert.Equal("127.0.0.1", control.GetIPAddress(ref host));
            }
        }
    }
}
