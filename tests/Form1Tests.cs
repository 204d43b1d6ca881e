/*
 * Tests drive the form's Windows Forms window through its buttons and read the results from
 * console output or from any message box that appears. Show returns the shared form from
 * My.MyProject.Forms, and Open also types a port number and clicks Open. Write clicks a button
 * while capturing the console, and its timer closes any extra window and records "MessageBox".
 * Each test closes the form when it finishes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PACNET;
using Xunit;

namespace I7k_do.Tests
{
    /// <summary>The form's jobs, driven through its buttons; one class, so that they never run on parallel threads.</summary>
    public class Form1Tests
    {
        [Fact]
        public void StartShowsTheFormWithTheNote()
        {
            Form1 shown = null;
            bool visible = false;
            string title = null, note = null;
            // Main blocks until the form closes, so this timer fires inside Main's message loop,
            // reads the form's state and then closes it, which lets Main return.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                shown = My.MyProject.Forms.Form1;
                visible = shown.Visible;
                title = shown.Text;
                note = shown.Controls["textBox2"].Text;
                shown.Close();
            };
            timer.Start();
            Form1.Main();

            Assert.True(visible);
            Assert.Equal("7k_do", title);
            Assert.Contains("Open COM", note);
            // The test expects closing the form to make the accessor hand out a new instance, not
            // the closed one.
            Assert.NotSame(shown, My.MyProject.Forms.Form1);
        }

        [Fact]
        public void OpenAndCloseSwapTheButtonsAndFreeThePort()
        {
            Form1 form = Show();
            // The port is typed as a bare number.
            form.cmbPort.Text = "1";
            form.btnOpen.PerformClick();
            Assert.False(form.btnOpen.Enabled);
            Assert.True(form.btnClose.Enabled);

            form.btnClose.PerformClick();
            Assert.True(form.btnOpen.Enabled);
            Assert.False(form.btnClose.Enabled);

            // Reopening and writing after Close shows that the port was released, since the write
            // still prints its command.
            form.btnOpen.PerformClick();
            form.txtChannel.Text = "8";
            form.txtWriteData.Text = "1";
            Assert.Contains("COM1 @0101", Write(form, form.btnWrite));
            form.Close();
        }

        [Fact]
        public void WriteDOSendsTheAtCommand()
        {
            Form1 form = Open("2");
            // With the channel and data boxes still empty, the click shows a message box and
            // prints no command.
            Assert.Equal("MessageBox", Write(form, form.btnWrite).Trim());
            form.txtChannel.Text = "8";
            form.txtWriteData.Text = "A5";
            // Example: data A5 at channel 8 prints the command @01A5 followed by DO 0xA5.
            Assert.Equal("COM2 @01A5 -> DO 0xA5", Write(form, form.btnWrite).Trim());
            form.Close();
        }

        [Fact]
        public void WriteDOMFSendsTheHashCommand()
        {
            Form1 form = Open("3");
            form.txtChannel.Text = "8";
            // G is not a hex digit, so the write is refused with a message box.
            form.txtWriteData.Text = "G";
            Assert.Equal("MessageBox", Write(form, form.Button1).Trim());
            form.txtWriteData.Text = "3C";
            Assert.Equal("COM3 #01003C -> DO 0x3C", Write(form, form.Button1).Trim());
            form.Close();
        }

        [Fact]
        public void FailedWritesShowTheirError()
        {
            Form1 form = Open("4");
            // Address 02 is expected to get no reply, so the write fails with a Timeout error.
            form.txtAddress.Text = "02";
            form.txtChannel.Text = "8";
            form.txtWriteData.Text = "A5";
            Assert.Equal("MessageBox", Write(form, form.btnWrite).Trim());
            Assert.Equal("Timeout", ((ErrCode)ErrHandling.GetLastError()).ToString());
            form.btnClose.PerformClick();

            // With an empty port, opening fails. Clicking through Write dismisses the box that the
            // failure shows.
            form.cmbPort.Text = "";
            Write(form, form.btnOpen);
            Assert.Equal("MessageBox", Write(form, form.Button1).Trim());
            Assert.Equal("InvalidHandle", ((ErrCode)ErrHandling.GetLastError()).ToString());
            form.Close();
        }

        private static Form1 Show()
        {
            Form1 form = My.MyProject.Forms.Form1;
            form.Show();
            return form;
        }

        private static Form1 Open(string port)
        {
            Form1 form = Show();
            form.cmbPort.Text = port;
            form.btnOpen.PerformClick();
            return form;
        }

        /// <summary>Clicks a write button and returns what the module printed, or "MessageBox" for a message box it shows (and closes).</summary>
        private static string Write(Form1 form, Button button)
        {
            // A modal message box keeps pumping messages, so this timer still ticks while
            // PerformClick is blocked.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Only the first window that is not the tested form is closed.
                    if (open != form)
                    {
                        timer.Stop();
                        Console.Write("MessageBox");
                        open.Close();
                        return;
                    }
                }
            };
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            timer.Start();
            try
            {
                button.PerformClick();
            }
            finally
            {
                // The console is restored in finally so that a throwing click cannot leave output
                // redirected.
                timer.Stop();
                Console.SetOut(console);
            }
            return printed.ToString();
        }
    }
}
