/*
 * Shared fixtures for the tests: a hosted control, the SMTP host set on its underlying object, a
 * free loopback port, a netDumbster server bound to such a port, removal of the control's stored
 * settings, and an answerer for modal dialogs. Create a DialogAnswerer before the call that opens
 * a dialog and dispose it afterwards. Its Windows Forms timer ticks on the UI message loop, which
 * a modal dialog keeps pumping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AxEasy_Email_ActiveX;
using Easy_Email_ActiveX;
using Microsoft.VisualBasic;
using netDumbster.smtp;

namespace EasyEmail.Tests
{
    internal static class Support
    {
        /// <summary>
        /// An AxcEmail as a program uses it: created, then its handle created.
        /// </summary>
        internal static AxcEmail Hosted()
        {
            AxcEmail control = new AxcEmail();
            control.CreateControl();
            return control;
        }

        internal static void SetSmtpHost(AxcEmail control, string host)
        {
            ((_cEmail) control.GetOcx()).set_SMTPHost(ref host);
        }

        internal static int FreePort()
        {
            // Port 0 lets the operating system choose a free port, which is read back before the
            // listener is released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static SimpleSmtpServer SmtpServer()
        {
            return Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(FreePort()).Build();
        }

        internal static void DeleteSettings()
        {
            try
            {
                // The ArgumentException is swallowed so that calling this when no settings are
                // stored does not fail.
                Interaction.DeleteSetting("Easy_Email_ActiveX");
            }
            catch (ArgumentException)
            {
            }
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it runs: a message box is read and closed; the
    /// file dialog gets the given file name and Open, or is cancelled when there is none.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Messages = new List<string>();

        public DialogAnswerer(string fileName = null)
        {
            this.timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because closing a form removes it from OpenForms while
                // it is being enumerated.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form with a non-public instance field of this name is treated as a message
                    // box: its text is recorded and the form is closed.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        this.Messages.Add((string) text.GetValue(dialog));
                        dialog.Close();
                    }
                    else if (fileName == null)
                    {
                        dialog.Close();
                    }
                    else
                    {
                        // The file name goes into the editable combo box, and then the Open button
                        // is clicked as a user would.
                        dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                }
            };
            this.timer.Start();
        }

        public void Dispose()
        {
            this.timer.Dispose();
        }
    }
}
