/*
 * Static WinForms helpers that switch the application-wide wait cursor, release a COM object, and
 * delete files or folders while ignoring any errors. The two cursor methods differ only in the
 * flag they set. Both then send the same window message to the active form, on its own thread when
 * needed, and pump the message queue so the change shows at once.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace RendaLio.DAL
{
    public abstract class AppGlobalFunction
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// 光标设置等待状态
        /// </summary>
        public static void UseWaitCursor()
        {
            Application.UseWaitCursor = true;
            // With no active form, only the application flag changes and no message is sent.
            Form frm = Form.ActiveForm;
            // When called from a worker thread, the message is sent through Invoke on the form's
            // UI thread.
            if (frm != null && frm.InvokeRequired)
            {
                frm.Invoke(new Action<Form>((f) =>
                {
                    if (f != null)
                    {
                        // Reading Handle forces the window handle to exist before it goes to
                        // SendMessage; the string itself is discarded.
                        f.Handle.ToString();
                        SendMessage(f.Handle, 32, f.Handle, (IntPtr)1);
                    }
                }),frm);
            }
            else if (frm != null)
            {
                frm.Handle.ToString();
                SendMessage(frm.Handle, 32, frm.Handle, (IntPtr)1);
            }
            // DoEvents processes pending messages so the cursor change is visible before a long
            // task blocks the thread.
            Application.DoEvents();
        }

        /// <summary>
        /// 光标退出等待状态
        /// </summary>
        public static void ExitWaitCursor()
        {
            Application.UseWaitCursor = false;
            Form frm = Form.ActiveForm;
            if (frm != null && frm.InvokeRequired)
            {
                frm.Invoke(new Action<Form>((f) =>
                {
                    if (f != null)
                    {
                        f.Handle.ToString();
                        SendMessage(f.Handle, 32, f.Handle, (IntPtr)1);
                    }
                }),frm);
            }
            else if (frm != null)
            {
                frm.Handle.ToString();
                SendMessage(frm.Handle, 32, frm.Handle, (IntPtr)1);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// 释放组件占用的系统资源。
        /// </summary>
        /// <param name="obj"></param>
        public static void ReleaseComObject(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
                // The collection and the finalizer wait run even when obj is null, and any
                // exception, including one from releasing the COM object, is swallowed.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
            }
            finally
            {
                obj = null;
            }
        }

        /// <summary>
        /// 强制删除文件.
        /// </summary>
        /// <param name="filePath">文件路径.</param>
        public static void DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    // Attributes such as read-only are cleared first, since File.Delete refuses
                    // read-only files.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
            }
            catch (Exception)
            { // 忽略删除文件的任何异常;
            }
        }

        /// <summary>
        /// 强制删除文件夹.
        /// </summary>
        /// <param name="dirPath">文件夹路径.</param>
        public static  void DeleteDirectory(string dirPath)
        {
            try
            {
                // Deletes recursively with all contents; a missing folder or any failure throws
                // nothing.
                if (Directory.Exists(dirPath))
                    Directory.Delete(dirPath, true);
            }
            catch (Exception)
            { // 忽略删除文件夹的任何异常;
            }
        }
    }
}
