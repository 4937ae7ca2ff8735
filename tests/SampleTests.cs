/*
 * Drives the sample's frmMain window through its buttons. Showing it runs Init, and closing it
 * runs DeInit. Add and Remove edit the attachment list. Sending goes through a local netDumbster
 * SMTP server. DialogAnswerer answers the file dialog and message boxes in the user's place, and
 * each test removes what it saved so that Init in later tests starts from the defaults.
 */
using System.IO;
using System.Linq;
using EMAIL_ACTIVEX_SAMPLE;
using Microsoft.VisualBasic;
using netDumbster.smtp;
using Xunit;

namespace EasyEmail.Tests
{
    public class SampleTests
    {
        /// <summary>
        /// The main window as Main gets it, shown.
        /// </summary>
        private static frmMain Shown()
        {
            // Each test closes the form, after which this property gives a new instance, as the
            // Close test checks.
            frmMain form = EMAIL_ACTIVEX_SAMPLE.My.MyProject.Forms.frmMain;
            form.Show();
            return form;
        }

        [Fact]
        public void StartShowsTheWindowAndLoadRunsInit()
        {
            // Init restores what an earlier DeInit saved, so a saved host shows that Load ran it.
            Interaction.SaveSetting("Easy_Email_ActiveX", "Settings", "SMTPHost", "saved.example.org");
            try
            {
                frmMain form = Shown();
                Assert.Equal("saved.example.org", form.cEmail1.get_SMTPHost());
                // The port box shows SMTPPort after Init; with no saved port that is the default
                // of 25.
                Assert.Equal("25", form.txtPort.Text);
                form.Close();
            }
            finally
            {
                Support.DeleteSettings();
            }
        }

        [Fact]
        public void CloseRunsDeInitAndTheNextUseMakesANewWindow()
        {
            frmMain form = Shown();
            try
            {
                // With PersistentSettings on, the DeInit run by Close saves from.
                form.cEmail1.PersistentSettings = true;
                form.cEmail1.from = "closing@example.org";
                form.Close();
                Assert.Equal("closing@example.org", Interaction.GetSetting("Easy_Email_ActiveX", "Settings", "from", ""));
                // Closing disposes the default instance, so My.Forms makes a new one on the next
                // use.
                Assert.NotSame(form, EMAIL_ACTIVEX_SAMPLE.My.MyProject.Forms.frmMain);
            }
            finally
            {
                Support.DeleteSettings();
            }
        }

        [Fact]
        public void AddTakesTheChosenFileAndNotABlankOne()
        {
            frmMain form = Shown();
            // A folder of its own, so Mono's dialog does not open where an earlier run left it.
            form.CommonDialog1Open.InitialDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(form.CommonDialog1Open.InitialDirectory, "report.csv");
            File.WriteAllText(file, "");
            // The first click is answered with the file; the second is answered with none and must
            // add nothing.
            using (new DialogAnswerer(file))
            {
                form.cmdAddFile.PerformClick();
            }
            using (new DialogAnswerer())
            {
                form.cmdAddFile.PerformClick();
            }
            Assert.Equal(new object[] { file }, form.lstAttachments.Items.Cast<object>());
            form.Close();
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void RemoveTakesTheSelectedFileOnly()
        {
            frmMain form = Shown();
            form.lstAttachments.Items.AddRange(new object[] { "one.txt", "two.txt", "three.txt" });
            // With no item selected, Remove leaves the list as it is.
            form.cmdRemove.PerformClick();
            Assert.Equal(3, form.lstAttachments.Items.Count);
            form.lstAttachments.SelectedIndex = 1;
            form.cmdRemove.PerformClick();
            Assert.Equal(new object[] { "one.txt", "three.txt" }, form.lstAttachments.Items.Cast<object>());
            form.Close();
        }

        [Fact]
        public void SendMailDeliversTheFormsMailOrSaysWhyNot()
        {
            string file = Path.Combine(Path.GetTempPath(), "sample-attachment.txt");
            File.WriteAllText(file, "sample attachment");
            using (SimpleSmtpServer server = Support.SmtpServer())
            {
                frmMain form = Shown();
                form.txtHost.Text = "127.0.0.1";
                form.txtPort.Text = server.Configuration.Port.ToString();
                // A Bcc recipient and one attachment are added to the form's own sender,
                // recipient, subject and message.
                form.txtBcc.Text = "hidden@example.org";
                form.lstAttachments.Items.Add(file);
                using (DialogAnswerer answerer = new DialogAnswerer())
                {
                    form.cmdSendMail.PerformClick();
                    // A successful send gives exactly one message box.
                    Assert.Equal(new[] { "SendSuccesful" }, answerer.Messages);
                }
                SmtpMessage mail = Assert.Single(server.ReceivedEmail);
                Assert.Equal("admin@yourmail.com", mail.FromAddress.Address);
                Assert.Equal(new[] { "to@mail.com", "hidden@example.org" }, mail.ToAddresses.Concat(mail.BccAddresses).Select(a => a.Address).Distinct());
                Assert.Equal("E-Mail Subject Test", mail.Subject);
                Assert.Contains("HTML, RTF or TEXT Message.", mail.MessageParts[0].BodyData);
                Assert.Equal("sample attachment", mail.MessageParts.Single(p => p.HeaderData.Contains("sample-attachment.txt")).BodyData);
                Assert.Contains(":Message sent\r\n", form.txtStatus.Text);
                Assert.Equal("100", form.Status.Text);

                // Emptying To and Bcc leaves no recipient, so the send must fail and deliver
                // nothing.
                form.txtTo.Text = "";
                form.txtBcc.Text = "";
                form.lstAttachments.Items.Clear();
                using (DialogAnswerer answerer = new DialogAnswerer())
                {
                    form.cmdSendMail.PerformClick();
                    string message = Assert.Single(answerer.Messages);
                    // The failure gives one message box, which starts with the form's text and
                    // carries the reason.
                    Assert.StartsWith("Your attempt to send mail failed for the following reason(s): \r\n", message);
                    Assert.Contains("recipients", message);
                }
                // Still one mail, so the failed send reached the server with nothing.
                Assert.Equal(1, server.ReceivedEmailCount);
                form.Close();
            }
        }
    }
}
