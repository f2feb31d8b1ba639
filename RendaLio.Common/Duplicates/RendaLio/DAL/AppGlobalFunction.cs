/*
 * Static helpers for a Windows Forms app: turn the application-wide wait cursor on or off and push
 * the change to the active form at once, release a COM object and force a garbage collection, and
 * delete a file or a directory tree. The two cursor methods work as a pair around a long
 * operation. The release and delete helpers ignore every exception, so callers get no sign of
 * failure.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace RendaLio.DAL
{
    public abstract class AppGlobalFunction
    {
        /// <summary>
        /// Raw Win32 SendMessage, used by both cursor helpers to send message 0x20 to the active
        /// form's handle right after Application.UseWaitCursor changes.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        #region Global

        public static void UseWaitCursor()
        {
            Application.UseWaitCursor = true;

            Form frm = Form.ActiveForm;
            // Off the UI thread the message goes through Invoke, which runs the lambda on the
            // form's owning thread before its handle is touched.
            if (frm != null && frm.InvokeRequired)
                frm.Invoke(new Action<Form>(f =>
                {
                    if (f != null && f.Handle != null)
                    {
                        SendMessage(f.Handle, 0x20, f.Handle, (IntPtr)1);
                    }
                }), frm);
            else if (frm != null && frm.Handle != null)
            {
                SendMessage(frm.Handle, 0x20, frm.Handle, (IntPtr)1);
            }
            // Processes pending messages so the cursor change is drawn before control returns to a
            // busy caller.
            Application.DoEvents();
        }

        public static void ExitWaitCursor()
        {
            Application.UseWaitCursor = false;

            Form frm = Form.ActiveForm;
            if (frm != null && frm.InvokeRequired)
                frm.Invoke(new Action<Form>(f =>
                {
                    if (f != null && f.Handle != null)
                    {
                        SendMessage(f.Handle, 0x20, f.Handle, (IntPtr)1);
                    }
                }), frm);
            else if (frm != null && frm.Handle != null)
            {
                SendMessage(frm.Handle, 0x20, frm.Handle, (IntPtr)1);
            }
            Application.DoEvents();
        }

        public static void ReleaseComObject(object obj)
        {
            try
            {
                {
                    if (obj != null)
                    {
                        // Lowers the wrapper's reference count. The collect and wait that follow
                        // let pending finalizers run now rather than later.
                        Marshal.ReleaseComObject(obj);
                        obj = null;
                    }
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                obj = null;
            }
        }

        public static void DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    // Clearing attributes first lets read-only files be deleted. A missing file is
                    // a no-op.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void DeleteDirectory(string dirPath)
        {
            try
            {
                if (Directory.Exists(dirPath))
                {
                    // Recursive delete removes all contents. A missing directory is a no-op.
                    Directory.Delete(dirPath, true);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
