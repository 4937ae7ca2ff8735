/*
 * Checks that the __cEmail_EventProvider, built on the hosted control's ocx, receives Status
 * events alongside the AxcEmail's own sink. It sees by-ref text as an earlier sink rewrote it, and
 * it stops receiving events once disposed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AxEasy_Email_ActiveX;
using Easy_Email_ActiveX;
using Xunit;

namespace EasyEmail.Tests
{
    public class InteropTests
    {
        [Fact]
        public void EventProviderDeliversWhatEarlierSinksWroteBackUntilDisposed()
        {
            using (AxcEmail control = Support.Hosted())
            {
                Type providerType = typeof(_cEmail).Assembly.GetType("Easy_Email_ActiveX.__cEmail_EventProvider");
                // The ocx serves as the provider's connection-point container for __cEmail.
                __cEmail_Event provider = (__cEmail_Event) Activator.CreateInstance(providerType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { control.GetOcx() }, null);
                List<string> seen = new List<string>();
                control.Status += (s, e) => e.status = "rewritten: " + e.status;
                provider.Status += (ref string status) => seen.Add(status);
                // Nothing listens on a free port, so Connect fails and raises a status.
                control.SMTPPort = Support.FreePort();
                Support.SetSmtpHost(control, "127.0.0.1");

                control.Connect();
                // RaiseStatus passes one by-ref string to each sink in turn, so the provider,
                // advised after the control's own sink, sees the rewritten text.
                Assert.Contains("rewritten: Connect failed: ", string.Join("|", seen));
                int count = seen.Count;
                ((IDisposable) provider).Dispose();
                // After Dispose the provider's handler must get no more calls, so the count stays
                // where it was.
                control.Connect();
                Assert.Equal(count, seen.Count);
            }
        }
    }
}
