/*
 * Checks the AxcEmail control against cEmailClass. Its members fail with an
 * InvalidActiveXStateException naming the member and the kind of call until the ActiveX control
 * exists. Init answers 0 whatever key it is given. DeInit and Init carry settings from one control
 * to the next through the VB settings store, but only when PersistentSettings is on. Tests run one
 * at a time because these and the other test classes share that settings store and the process
 * environment.
 */
using System;
using AxEasy_Email_ActiveX;
using Easy_Email_ActiveX;
using Microsoft.VisualBasic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyEmail.Tests
{
    public class AxcEmailTests
    {
        [Fact]
        public void MembersThrowNamingThemselvesBeforeTheControlExists()
        {
            // This control is never given a handle, so OnHandleCreated never creates its ocx and
            // every call must fail.
            AxcEmail control = new AxcEmail();
            string key = "";
            Assert.Contains("PropertyGet of 'Subject'", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Subject).Message);
            Assert.Contains("PropertySet of 'SMTPPort'", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.SMTPPort = 25).Message);
            Assert.Contains("MethodInvoke of 'Init'", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Init(ref key)).Message);
            Assert.Contains("MethodInvoke of 'get_SMTPHost'", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.get_SMTPHost()).Message);
        }

        [Fact]
        public void InitRefusesEveryKeyAndTheControlStillAnswers()
        {
            using (AxcEmail control = Support.Hosted())
            {
                foreach (string given in new[] { "Trial Mode.", "", "0123-4567-89AB" })
                {
                    string key = given;
                    // Every key gives 0, the empty one included.
                    Assert.Equal(0, control.Init(ref key));
                }
                Assert.Equal(0, control.Init());
                control.Subject = "still answering";
                Assert.Equal("still answering", control.Subject);
                Assert.Equal(0, control.DeInit());
            }
        }

        [Fact]
        public void PersistentSettingsSavedByDeInitAreRestoredByInit()
        {
            string key = "";
            try
            {
                using (AxcEmail first = Support.Hosted())
                {
                    // PersistentSettings is still false here, so DeInit writes nothing and the
                    // stored from stays empty.
                    Support.SetSmtpHost(first, "");
                    first.from = "not@saved.example";
                    first.DeInit();
                    Assert.Equal("", Interaction.GetSetting("Easy_Email_ActiveX", "Settings", "from", ""));
                    Support.SetSmtpHost(first, "smtp.example.org");
                    string pop3 = "pop.example.org";
                    ((_cEmail) first.GetOcx()).set_POP3Host(ref pop3);
                    first.SMTPPort = 2525;
                    first.Username = "user";
                    // Password is not among the values DeInit saves, so the second control reads
                    // it back empty.
                    first.Password = "secret";
                    first.from = "me@example.org";
                    first.UseAuthentication = true;
                    first.PersistentSettings = true;
                    first.DeInit();
                }
                using (AxcEmail second = Support.Hosted())
                {
                    // A new control keeps its defaults until Init reads the saved values.
                    Assert.False(second.PersistentSettings);
                    second.Init(ref key);
                    Assert.Equal("smtp.example.org", second.get_SMTPHost());
                    Assert.Equal("pop.example.org", second.get_POP3Host());
                    Assert.Equal(2525, second.SMTPPort);
                    Assert.Equal("user", second.Username);
                    Assert.Equal("me@example.org", second.from);
                    Assert.True(second.UseAuthentication);
                    Assert.True(second.PersistentSettings);
                    Assert.Equal("", second.Password);
                }
            }
            finally
            {
                // Removes the saved values so that later tests which run Init start from the
                // defaults.
                Support.DeleteSettings();
            }
        }
    }
}
