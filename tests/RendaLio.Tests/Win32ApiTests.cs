using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using RendaLio.DAL;
using Xunit;

namespace RendaLio.Tests
{
    public class Win32ApiTests
    {
        /// <summary>
        /// The Ctrl+V that SendPasteCommand presses pastes the clipboard's text into the focused text box;
        /// the wait cursor's call returns.
        /// </summary>
        [Fact]
        public void PasteCommandPastesTheClipboardIntoTheFocusedWindow()
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox();
                form.Controls.Add(box);
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = Screen.PrimaryScreen.Bounds;
                form.Show();
                form.Activate();
                box.Focus();
                Application.DoEvents();

                // The wait cursor's WM_SETCURSOR, sent through its own user32 import (no form is active
                // without a window manager, so UseWaitCursor itself would not send it).
                MethodInfo sendMessage = typeof(AppGlobalFunction).GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal((IntPtr)1, sendMessage.Invoke(null, new object[] { form.Handle, 32, form.Handle, (IntPtr)1 }));

                Clipboard.SetText("pasted by keybd_event");
                Win32Api.SendPasteCommand();

                Stopwatch watch = Stopwatch.StartNew();
                while (box.Text.Length == 0 && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                Assert.Equal("pasted by keybd_event", box.Text);
            }
        }
    }
}
