// Stand-in for the mail-sending ActiveX control (a Windows binary that can't be had here). It
// implements _cEmail and raises __cEmail through its one connection point; sending goes to
// MailKit, MX look-ups to DnsClient and RTF conversion to RtfPipe. Init grants no licence: every
// key is refused and the control stays in its trial mode.
namespace Easy_Email_ActiveX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Text;
    using System.Text.RegularExpressions;
    using DnsClient;
    using MailKit.Net.Pop3;
    using MailKit.Net.Smtp;
    using MailKit.Security;
    using Microsoft.VisualBasic;
    using MimeKit;

    [Guid("da2d0531-7e87-4471-b548-9f0813327a26"), ClassInterface(ClassInterfaceType.None)]
    public class cEmailClass : _cEmail, IConnectionPointContainer, IConnectionPoint
    {
        private const string SettingsApp = "Easy_Email_ActiveX";
        private const string SettingsSection = "Settings";
        private readonly Dictionary<int, __cEmail> sinks = new Dictionary<int, __cEmail>();
        private int lastCookie;
        private string smtpHost = "";
        private string pop3Host = "";
        private SmtpClient client;

        public string Username { get; set; } = "";
        public bool UsePopAuthentication { get; set; }
        public bool UseAuthentication { get; set; }
        public string Subject { get; set; } = "";
        public int SMTPPort { get; set; } = 25;
        public VALIDATE_HOST_METHOD SMTPHostValidation { get; set; } = VALIDATE_HOST_METHOD.VALIDATE_HOST_NONE;
        public string ReplyToAddress { get; set; } = "";
        public string RecipientDisplayName { get; set; } = "";
        public string Recipient { get; set; } = "";
        public bool Receipt { get; set; }
        public MAIL_PRIORITY Priority { get; set; } = MAIL_PRIORITY.NORMAL_PRIORITY;
        public bool PersistentSettings { get; set; }
        public string Password { get; set; } = "";
        public int MessageTimeout { get; set; } = 60;
        public string Message { get; set; } = "";
        public string FromDisplayName { get; set; } = "";
        public string from { get; set; } = "";
        public ENCODE_METHOD EncodeType { get; set; } = ENCODE_METHOD.MIME_ENCODE;
        public VALIDATE_METHOD EmailAddressValidation { get; set; } = VALIDATE_METHOD.validate_none;
        public string Delimiter { get; set; } = ";";
        public string ContentBase { get; set; } = "";
        public int ConnectTimeout { get; set; } = 30;
        public int ConnectRetry { get; set; }
        public string CcRecipient { get; set; } = "";
        public string CcDisplayName { get; set; } = "";
        public string BccRecipient { get; set; } = "";
        public string Attachment { get; set; } = "";
        public bool AsHTML { get; set; }

        public string get_POP3Host()
        {
            return this.pop3Host;
        }

        public void set_POP3Host(ref string host)
        {
            this.pop3Host = host;
        }

        public string get_SMTPHost()
        {
            return this.smtpHost;
        }

        public void set_SMTPHost(ref string host)
        {
            this.smtpHost = host;
        }

        public int Init(ref string sKey)
        {
            this.smtpHost = Interaction.GetSetting(SettingsApp, SettingsSection, "SMTPHost", this.smtpHost);
            this.SMTPPort = int.Parse(Interaction.GetSetting(SettingsApp, SettingsSection, "SMTPPort", this.SMTPPort.ToString()));
            this.pop3Host = Interaction.GetSetting(SettingsApp, SettingsSection, "POP3Host", this.pop3Host);
            this.Username = Interaction.GetSetting(SettingsApp, SettingsSection, "Username", this.Username);
            this.UseAuthentication = bool.Parse(Interaction.GetSetting(SettingsApp, SettingsSection, "UseAuthentication", this.UseAuthentication.ToString()));
            this.UsePopAuthentication = bool.Parse(Interaction.GetSetting(SettingsApp, SettingsSection, "UsePopAuthentication", this.UsePopAuthentication.ToString()));
            this.from = Interaction.GetSetting(SettingsApp, SettingsSection, "from", this.from);
            this.FromDisplayName = Interaction.GetSetting(SettingsApp, SettingsSection, "FromDisplayName", this.FromDisplayName);
            this.PersistentSettings = bool.Parse(Interaction.GetSetting(SettingsApp, SettingsSection, "PersistentSettings", this.PersistentSettings.ToString()));
            // No key is ever granted: the control stays in its trial mode.
            return 0;
        }

        public int DeInit()
        {
            if (this.PersistentSettings)
            {
                Interaction.SaveSetting(SettingsApp, SettingsSection, "SMTPHost", this.smtpHost);
                Interaction.SaveSetting(SettingsApp, SettingsSection, "SMTPPort", this.SMTPPort.ToString());
                Interaction.SaveSetting(SettingsApp, SettingsSection, "POP3Host", this.pop3Host);
                Interaction.SaveSetting(SettingsApp, SettingsSection, "Username", this.Username);
                Interaction.SaveSetting(SettingsApp, SettingsSection, "UseAuthentication", this.UseAuthentication.ToString());
                Interaction.SaveSetting(SettingsApp, SettingsSection, "UsePopAuthentication", this.UsePopAuthentication.ToString());
                Interaction.SaveSetting(SettingsApp, SettingsSection, "from", this.from);
                Interaction.SaveSetting(SettingsApp, SettingsSection, "FromDisplayName", this.FromDisplayName);
                Interaction.SaveSetting(SettingsApp, SettingsSection, "PersistentSettings", this.PersistentSettings.ToString());
            }
            return 0;
        }

        public bool Connect()
        {
            try
            {
                if (this.client == null)
                {
                    this.client = this.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                this.RaiseStatus("Connect failed: " + ex.Message);
                return false;
            }
        }

        public void Disconnect()
        {
            if (this.client != null)
            {
                this.client.Disconnect(true);
                this.shutdown();
            }
        }

        public void shutdown()
        {
            if (this.client != null)
            {
                this.client.Dispose();
                this.client = null;
            }
        }

        public void send()
        {
            SmtpClient smtp = this.client;
            try
            {
                this.RaiseProgress(0);
                string reason = this.Check();
                if (reason != null)
                {
                    this.RaiseSendFailed(reason);
                    return;
                }
                this.RaiseProgress(10);
                if (this.UsePopAuthentication)
                {
                    this.RaiseStatus("Logging in to POP3 server " + this.pop3Host);
                    using (Pop3Client pop = new Pop3Client { Timeout = this.ConnectTimeout * 1000 })
                    {
                        pop.Connect(this.pop3Host, 110, SecureSocketOptions.None);
                        pop.Authenticate(this.Username, this.Password);
                        pop.Disconnect(true);
                    }
                }
                if (smtp == null)
                {
                    smtp = this.Open();
                }
                this.RaiseProgress(40);
                MimeMessage message = this.BuildMessage();
                this.RaiseStatus("Sending message");
                this.RaiseProgress(60);
                smtp.Timeout = this.MessageTimeout * 1000;
                smtp.Send(message);
                if (smtp != this.client)
                {
                    smtp.Disconnect(true);
                }
                this.RaiseStatus("Message sent");
                this.RaiseProgress(100);
                this.RaiseSendSuccesful();
            }
            catch (Exception ex)
            {
                this.RaiseSendFailed(ex.Message);
            }
            finally
            {
                if ((smtp != null) && (smtp != this.client))
                {
                    smtp.Dispose();
                }
            }
        }

        public string GetContentType(string strFile, ref string strDefault)
        {
            string type = MimeTypes.GetMimeType(strFile);
            return type == "application/octet-stream" ? strDefault : type;
        }

        public string GetIPAddress(ref string sHostName)
        {
            try
            {
                IPAddress address = Dns.GetHostAddresses(sHostName).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? "" : address.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string GetIPHost()
        {
            return Dns.GetHostName();
        }

        public object IsValidEmailAddress(ref string AddressString)
        {
            return Regex.IsMatch(AddressString, @"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");
        }

        public string MXQuery(ref string IPDomain)
        {
            string domain = IPDomain;
            if (domain == "")
            {
                string recipient = this.Split(this.Recipient).FirstOrDefault() ?? "";
                domain = recipient.Substring(recipient.IndexOf('@') + 1);
            }
            try
            {
                string server = Environment.GetEnvironmentVariable("DNS_SERVER");
                int colon = (server ?? "").LastIndexOf(':');
                LookupClient lookup = string.IsNullOrEmpty(server)
                    ? new LookupClient()
                    : new LookupClient(Dns.GetHostAddresses(server.Substring(0, colon))[0], int.Parse(server.Substring(colon + 1)));
                DnsClient.Protocol.MxRecord mx = lookup.Query(domain, QueryType.MX).Answers.MxRecords().OrderBy(r => r.Preference).FirstOrDefault();
                return mx == null ? "" : mx.Exchange.Value.TrimEnd('.');
            }
            catch (Exception)
            {
                return "";
            }
        }

        public bool Ping(ref string Address, ref string RoundTripTime, ref string DataSize, ref bool DataMatch)
        {
            byte[] data = Encoding.ASCII.GetBytes("abcdefghijklmnopqrstuvwabcdefghi");
            try
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    PingReply reply = ping.Send(Address, this.ConnectTimeout * 1000, data);
                    if (reply.Status != IPStatus.Success)
                    {
                        return false;
                    }
                    RoundTripTime = reply.RoundtripTime.ToString();
                    DataSize = reply.Buffer.Length.ToString();
                    DataMatch = reply.Buffer.SequenceEqual(data);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string DecodeBase64String(string str2Decode)
        {
            try
            {
                return Encoding.Default.GetString(Convert.FromBase64String(str2Decode));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        public string crtf2html(ref string strRTF, ref string strOptions)
        {
            return RtfPipe.Rtf.ToHtml(strRTF);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(__cEmail).GUID)
            {
                // CONNECT_E_NOCONNECTION
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200));
            }
            ppCP = this;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(__cEmail).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        /// <summary>
        /// A sink that does not implement __cEmail fails the cast with an InvalidCastException,
        /// where the COM contract for Advise answers CONNECT_E_CANNOTCONNECT.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, (__cEmail) pUnkSink);
        }

        /// <summary>
        /// An unknown cookie is ignored silently, where the COM contract for Unadvise answers
        /// CONNECT_E_NOCONNECTION.
        /// </summary>
        public void Unadvise(int dwCookie)
        {
            this.sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        private void RaiseSendSuccesful()
        {
            foreach (__cEmail sink in this.sinks.Values.ToList())
            {
                sink.SendSuccesful();
            }
        }

        private void RaiseSendFailed(string explanation)
        {
            foreach (__cEmail sink in this.sinks.Values.ToList())
            {
                sink.SendFailed(ref explanation);
            }
        }

        private void RaiseStatus(string status)
        {
            foreach (__cEmail sink in this.sinks.Values.ToList())
            {
                sink.Status(ref status);
            }
        }

        private void RaiseProgress(int percentComplete)
        {
            foreach (__cEmail sink in this.sinks.Values.ToList())
            {
                sink.Progress(ref percentComplete);
            }
        }

        private IEnumerable<string> Split(string list)
        {
            // A null string reads as an empty one, as a null BSTR does.
            return (list ?? "").Split(new string[] { this.Delimiter }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s != "");
        }

        /// <summary>
        /// The checks made before connecting; null when all pass, else the reason.
        /// </summary>
        private string Check()
        {
            if (this.EmailAddressValidation == VALIDATE_METHOD.VALIDATE_SYNTAX)
            {
                foreach (string address in new[] { this.from }.Concat(this.Split(this.Recipient)).Concat(this.Split(this.CcRecipient)).Concat(this.Split(this.BccRecipient)))
                {
                    string check = address;
                    if (!(bool) this.IsValidEmailAddress(ref check))
                    {
                        return "Invalid e-mail address: " + address;
                    }
                }
            }
            string host = this.smtpHost;
            switch (this.SMTPHostValidation)
            {
                case VALIDATE_HOST_METHOD.VALIDATE_HOST_SYNTAX:
                    return Uri.CheckHostName(host) == UriHostNameType.Unknown ? "Invalid SMTP host name: " + host : null;
                case VALIDATE_HOST_METHOD.VALIDATE_HOST_PING:
                    string time = "", size = "";
                    bool match = false;
                    return this.Ping(ref host, ref time, ref size, ref match) ? null : "SMTP host does not answer ping: " + host;
                case VALIDATE_HOST_METHOD.VALIDATE_HOST_DNS:
                    return this.GetIPAddress(ref host) == "" ? "SMTP host could not be resolved: " + host : null;
            }
            return null;
        }

        /// <summary>
        /// Opens an SMTP connection to the host and port, with ConnectRetry further tries, and logs
        /// in where UseAuthentication asks and the server offers it.
        /// </summary>
        private SmtpClient Open()
        {
            SmtpClient smtp = new SmtpClient { Timeout = this.ConnectTimeout * 1000 };
            for (int attempt = 0; ; attempt++)
            {
                this.RaiseStatus("Connecting to " + this.smtpHost + ":" + this.SMTPPort);
                try
                {
                    smtp.Connect(this.smtpHost, this.SMTPPort, SecureSocketOptions.None);
                    break;
                }
                catch (Exception) when (attempt < this.ConnectRetry)
                {
                }
                catch (Exception)
                {
                    smtp.Dispose();
                    throw;
                }
            }
            this.RaiseProgress(20);
            if (this.UseAuthentication && smtp.Capabilities.HasFlag(SmtpCapabilities.Authentication))
            {
                this.RaiseStatus("Logging in as " + this.Username);
                smtp.Authenticate(this.Username, this.Password);
            }
            return smtp;
        }

        private MimeMessage BuildMessage()
        {
            MimeMessage message = new MimeMessage();
            message.From.Add(new MailboxAddress(this.FromDisplayName, this.from));
            message.To.AddRange(this.Split(this.Recipient).Select(a => new MailboxAddress(this.RecipientDisplayName, a)));
            message.Cc.AddRange(this.Split(this.CcRecipient).Select(a => new MailboxAddress(this.CcDisplayName, a)));
            message.Bcc.AddRange(this.Split(this.BccRecipient).Select(a => new MailboxAddress("", a)));
            message.Subject = this.Subject;
            if (!string.IsNullOrEmpty(this.ReplyToAddress))
            {
                message.ReplyTo.Add(MailboxAddress.Parse(this.ReplyToAddress));
            }
            if (this.Receipt)
            {
                message.Headers[HeaderId.DispositionNotificationTo] = this.from;
            }
            message.Headers["X-Priority"] = ((int) this.Priority).ToString();
            if (!string.IsNullOrEmpty(this.ContentBase))
            {
                message.Headers[HeaderId.ContentBase] = this.ContentBase;
            }
            BodyBuilder body = new BodyBuilder();
            if (this.AsHTML)
            {
                body.HtmlBody = this.Message;
            }
            else
            {
                body.TextBody = this.Message;
            }
            foreach (string file in this.Split(this.Attachment))
            {
                string fallback = "application/octet-stream";
                string type = this.GetContentType(file, ref fallback);
                body.Attachments.Add(new MimePart(ContentType.Parse(type))
                {
                    Content = new MimeContent(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(file))),
                    ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                    ContentTransferEncoding = this.EncodeType == ENCODE_METHOD.UU_ENCODE ? ContentEncoding.UUEncode : ContentEncoding.Base64,
                    FileName = System.IO.Path.GetFileName(file),
                    // Each part carries its own Content-ID; some readers (netDumbster on Mono) need one.
                    ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId()
                });
            }
            message.Body = body.ToMessageBody();
            return message;
        }
    }
}
