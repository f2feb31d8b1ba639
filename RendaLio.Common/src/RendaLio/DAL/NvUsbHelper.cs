/*
 * Drives a USB scanning device through the native NvUSB.dll. It finds and connects to the first
 * device, exchanges small buffers with it through vendor get and set commands, and copies scanned
 * image memory into 24-bit GDI+ bitmaps. A typical sequence is CheckDeviceExist to store the
 * handle and connect, then GetDeviceState or IsNeedCal to read status. GetDeviceDataInfo then
 * fetches the image geometry, which ReadScanImageData depends on. The handle, the last status and
 * the last data-info struct are instance fields shared by every method, so calls on one instance
 * depend on their order. When AppGlobalConstant.IS_RELEASE is false, the device and calibration
 * checks return fixed answers without touching the device.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using RendaLio.DATA;

namespace RendaLio.DAL
{
    public class NvUsbHelper
    {
        public delegate void LogHandler(string msg);

        /// <summary>
        /// Receives the text built by PrintLog; with no subscriber, nothing is formatted.
        /// </summary>
        public event LogHandler log;

        #region NvUSB.dll Extern Method

        /// <summary>
        /// Every import uses Cdecl and a relative DLL path; a Boolean return is marshalled by .NET
        /// as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int16 NvUSB_GetFirstAvailableDevice();

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_ConnectToDevice(Int16 hDevice);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_ConnectIsAvailable(Int16 hDevice);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_VenderCmd_GetData(Int16 hDevice, byte iCmd, IntPtr pData, Int32 nBytes);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_VenderCmd_SetData(Int16 hDevice, byte iCmd, IntPtr pData, Int32 nBytes);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_MemoryRead(Int16 hDevice, Int32 dwAddr, Int32 nBytes, IntPtr pBuf);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Boolean NvUSB_MemoryWrite(Int16 hDevice, Int32 dwAddr, Int32 nBytes, IntPtr pBuf);

        #endregion

        #region Private Field

        /// <summary>
        /// Device handle from NvUSB_GetFirstAvailableDevice, passed to every native call;
        /// CheckDeviceExist treats 0 as no device.
        /// </summary>
        private Int16 hDevice;
        /// <summary>
        /// Image description from the last GetDeviceDataInfo call, whatever that call returned; it
        /// stays at its default before the first call, and the image readers and PrintLog read it
        /// directly.
        /// </summary>
        private MSDC_VENDOR_DATAINFO_STRUCT currentDataInfo;
        /// <summary>
        /// Last status read by GetDeviceState; IsNeedCal and CheckVerifyData test it right after
        /// refreshing it.
        /// </summary>
        private MSDC_VENDOR_STATE_ENUM currentStatus;

        #endregion

        #region Public Property

        public MSDC_VENDOR_DATAINFO_STRUCT DataInfo
        {
            get
            {
                return currentDataInfo;
            }
        }

        public MSDC_VENDOR_STATE_ENUM Status
        {
            get
            {
                return currentStatus;
            }
        }

        #endregion

        #region Public Method

        public void GetFirstAvailableDevice()
        {
            // Only stores the handle; CheckDeviceExist calls ConnectToDevice next.
            hDevice = NvUSB_GetFirstAvailableDevice();
        }

        public Boolean ConnectToDevice()
        {
            return NvUSB_ConnectToDevice(hDevice);
        }

        public string GetDeviceVersion()
        {
            int size = 22;

            // The buffer is pre-filled with a version template padded to 22 characters. The device
            // writes its text into it, and PtrToStringAnsi reads up to the first null, so any part
            // the device leaves unwritten comes back as template text.
            string ver = "YYYY/MM/DD HH:MM V  ";
            IntPtr ptr = Marshal.StringToHGlobalAnsi(ver.PadRight(size));
            // The call's result is not checked; the returned string is whatever the buffer holds
            // afterwards.
            NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_GET_ENUM.MSDC_VENDOR_GET_VERSION, ptr, size);

            ver = Marshal.PtrToStringAnsi(ptr);
            // StringToHGlobalAnsi allocates with AllocHGlobal, so FreeMemory's FreeHGlobal is the
            // matching release.
            FreeMemory(ptr);
            return ver;
        }

        /// <summary>
        /// Reads the device's 4-byte answer to the last SetVerifyData challenge; CheckVerifyData
        /// compares it with ComputerVerifyData.
        /// </summary>
        public int GetVerifyData()
        {
            int size = 4;

            IntPtr ptrData = AllocMemory(size);
            NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_GET_ENUM.MSDC_VENDOR_GET_VERIFY_DATA, ptrData, size);
            int verify = Marshal.ReadInt32(ptrData);
            FreeMemory(ptrData);
            return verify;
        }

        /// <summary>
        /// Writes the value in native byte order into a 4-byte unmanaged buffer, sends it through
        /// SET_VERIFY_DATA and frees the buffer whatever the result.
        /// </summary>
        public Boolean SetVerifyData(int veirfyData)
        {
            int size = 4;
            IntPtr ptrData = AllocMemory(size);
            Marshal.WriteInt32(ptrData, veirfyData);
            Boolean result = NvUSB_VenderCmd_SetData(hDevice, (byte)MSDC_VENDOR_SET_ENUM.MSDC_VENDOR_SET_VERIFY_DATA, ptrData, size);
            FreeMemory(ptrData);
            return result;
        }

        /// <summary>
        /// Refreshes currentStatus from the 4-byte GET_STATE reply and returns whether the native
        /// call succeeded. currentStatus is assigned either way, so IsNeedCal and CheckVerifyData
        /// read it only after a true result.
        /// </summary>
        public Boolean GetDeviceState()
        {
            int size = 4;
            IntPtr ptrData = AllocMemory(size);
            Boolean result = NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_GET_ENUM.MSDC_VENDOR_GET_STATE, ptrData, size);
            this.currentStatus = (MSDC_VENDOR_STATE_ENUM)Marshal.ReadInt32(ptrData);
            FreeMemory(ptrData);
            return result;
        }

        public Boolean GetDeviceDataInfo()
        {
            // The buffer is sized by the marshalled layout of MSDC_VENDOR_DATAINFO_STRUCT and
            // seeded with the current struct before the device fills it. The result is then copied
            // back into currentDataInfo, which all later image reads use.
            int size = Marshal.SizeOf(currentDataInfo);
            IntPtr ptrData = AllocMemory(size);
            Marshal.StructureToPtr(currentDataInfo, ptrData, true);
            Boolean result = NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_GET_ENUM.MSDC_VENDOR_GET_DATA_INFO, ptrData, size);
            this.currentDataInfo = (MSDC_VENDOR_DATAINFO_STRUCT)Marshal.PtrToStructure(ptrData, typeof(MSDC_VENDOR_DATAINFO_STRUCT));
            FreeMemory(ptrData);
            return result;
        }

        /// <summary>
        /// Sends the command code as a 32-bit integer through SET_COMMAND; the return value only
        /// reports whether the transfer succeeded.
        /// </summary>
        public Boolean RunCommand(MSDC_VENDOR_COMMAND_ENUM command)
        {
            int size = 4;
            IntPtr ptrData = AllocMemory(size);
            Marshal.WriteInt32(ptrData, (int)command);
            Boolean result = NvUSB_VenderCmd_SetData(hDevice, (byte)MSDC_VENDOR_SET_ENUM.MSDC_VENDOR_SET_COMMAND, ptrData, size);
            FreeMemory(ptrData);
            return result;
        }

        public bool CheckDeviceExist()
        {
            // Outside release builds this reports a device without probing. In release builds, a
            // zero handle or a failed connect gives false; after a true result, hDevice holds the
            // handle that later calls use.
            if (AppGlobalConstant.IS_RELEASE)
            {
                GetFirstAvailableDevice();
                if (hDevice == 0)
                    return false;
                if (!ConnectToDevice())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True only in release builds, when the state query succeeds and the status is not
        /// calibrated, cover open or cover open pending; a failed query counts as no calibration
        /// needed.
        /// </summary>
        public bool IsNeedCal()
        {
            if (!AppGlobalConstant.IS_RELEASE)
                return false;

            bool isNeedCal = false;
            if (GetDeviceState())
            {
                if (currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_NOT_CAL 
                    || currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_COVER_OPEN 
                    || currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_COVER_OPEN_PENDING)
                {
                    isNeedCal = true;
                }
            }
            return isNeedCal;
        }

        /// <summary>
        /// Challenge-response check made only when the device is idle. A random value is sent and,
        /// after a 300 ms pause, the device's reply must equal ComputerVerifyData of the same
        /// value. Any other successfully read status passes without a challenge. A failed state
        /// query or any exception fails the check, and outside release builds the check always
        /// passes.
        /// </summary>
        public bool CheckVerifyData()
        {
            if (!AppGlobalConstant.IS_RELEASE)
                return true;

            try
            {
                if (GetDeviceState())
                {
                    if (currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                    {
                        // Random.Next returns a value from 0 to int.MaxValue minus one, so
                        // ComputerVerifyData only sees non-negative input here.
                        int randomVerifyData = new Random().Next();
                        SetVerifyData(randomVerifyData);
                        System.Threading.Thread.Sleep(300);
                        int calVerifyData = this.ComputerVerifyData(randomVerifyData);
                        int verifyData = GetVerifyData();
                        if (verifyData == calVerifyData)
                            return true;
                        else
                            return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void PrintLog()
        {
            // Logs the crop window only when log has a subscriber and the last data info reports
            // crop status; the verbatim string keeps the indentation of its continuation lines in
            // the message.
            if (log != null && currentDataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_CROP)
            {
                log(string.Format(@"CropEnable => {0}
                    CropXStart => {1}
                    CropXEnd => {2}
                    CropYStart => {3}
                    CropYEnd => {4}"
                , currentDataInfo.CropEnable, currentDataInfo.CropXStart, currentDataInfo.CropXEnd, currentDataInfo.CropYStart, currentDataInfo.CropYEnd
                ));
            }
        }

        /// <summary>
        /// 获取扫描数据
        /// </summary>
        private Bitmap ReadScanImageDataAutoCut()
        {
            IntPtr ptrBuffer = IntPtr.Zero;
            try
            {

                // The source size is Width×Height bytes for grayscale and three times that for
                // color, where each source row holds three planes of Width bytes one after
                // another; for example, 2000×100 in color reads 600,000 bytes.
                int bufferSize = this.currentDataInfo.Width * this.currentDataInfo.Height;
                if (this.currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_COLOR)
                {
                    bufferSize *= 3;
                }
                ptrBuffer = Marshal.AllocHGlobal(bufferSize);
                // The whole frame is read from device memory at Addr even when cropping, because
                // the crop is taken from the copied buffer below.
                if (NvUSB_MemoryRead(hDevice, this.currentDataInfo.Addr, bufferSize, ptrBuffer))
                {
                    byte[] dataBuffer = new byte[bufferSize];
                    Marshal.Copy(ptrBuffer, dataBuffer, 0, bufferSize);

                    int width = this.currentDataInfo.Width;
                    int height = this.currentDataInfo.Height;
                    if (this.currentDataInfo.CropEnable == 1)
                    {
                        // Crop bounds are inclusive, hence the +1: XStart 10 and XEnd 29 give a
                        // width of 20.
                        width = this.currentDataInfo.CropXEnd - this.currentDataInfo.CropXStart + 1;
                        height = this.currentDataInfo.CropYEnd - this.currentDataInfo.CropYStart + 1;
                    }
                    Bitmap result = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    result.SetResolution(300, 300);
                    System.Drawing.Imaging.BitmapData destData = result.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                    int length = destData.Stride * destData.Height;
                    byte[] des_bytes = new byte[length];
                    int destPixelSize = 3;
                    // GDI+ rows are padded to a multiple of four bytes, and destStride is the
                    // padding skipped after each row; a width of 21 gives 63 pixel bytes, a Stride
                    // of 64 and a pad of 1.
                    int destStride = destData.Stride - width * destPixelSize;

                    // CropEnable - Source X,Y
                    int startSourceX = 0;
                    int startSourceY = 0;
                    int endSourceX = width;
                    int endSourceY = height;

                    int desIndex = 0;
                    int sourceIndex = 0;
                    int sourceWidth = this.currentDataInfo.Width;
                    // CCD - Mirror
                    if (this.currentDataInfo.CropEnable == 1)
                    {
                        // The crop's X range is counted from the far edge of the source row, so it
                        // is mirrored into source columns. With Width 100, XStart 10 and XEnd 29,
                        // the copy runs from column 70 up to but excluding 90, still 20 columns,
                        // and pixels are copied left to right within that range. Y bounds are used
                        // directly, with YEnd made exclusive.
                        startSourceX = this.currentDataInfo.Width - currentDataInfo.CropXEnd - 1;
                        endSourceX = this.currentDataInfo.Width - currentDataInfo.CropXStart;
                        startSourceY = this.currentDataInfo.CropYStart;
                        endSourceY = this.currentDataInfo.CropYEnd + 1;
                    }

                    if (this.currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_COLOR)
                    {
                        // Format24bppRgb stores each pixel as blue, green, red, so the third plane
                        // (offset 2×Width) is written first, then the second, then the first; each
                        // source row starts at y×3×Width.
                        int sourceDoubleWidth = sourceWidth + sourceWidth;
                        int sourceWidthSize = sourceWidth + sourceWidth + sourceWidth;
                        for (int y = startSourceY; y < endSourceY; y++)
                        {
                            sourceIndex = y * sourceWidthSize + startSourceX;
                            for (int x = startSourceX; x < endSourceX; x++)
                            {
                                des_bytes[desIndex++] = dataBuffer[sourceIndex + sourceDoubleWidth];
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex + sourceWidth)];
                                des_bytes[desIndex++] = dataBuffer[sourceIndex++];
                            }
                            desIndex += destStride;
                        }
                    }
                    else
                    {
                        for (int y = startSourceY; y < endSourceY; y++)
                        {
                            // Grayscale source has one byte per pixel, copied into all three
                            // channels.
                            sourceIndex = y * this.currentDataInfo.Width + startSourceX;
                            for (int x = startSourceX; x < endSourceX; x++)
                            {
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex)];
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex)];
                                des_bytes[desIndex++] = dataBuffer[sourceIndex++];
                            }
                            desIndex += destStride;
                        }
                    }
                    // The full padded buffer is copied in one block, padding bytes included.
                    Marshal.Copy(des_bytes, 0, destData.Scan0, length);
                    result.UnlockBits(destData);
                    return result;
                }

                // A failed memory read yields null, as any exception does; the unmanaged buffer is
                // freed in finally either way.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (ptrBuffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptrBuffer);
            }
        }

        /// <summary>
        /// Same conversion as ReadScanImageDataAutoCut, but always for the full Width×Height frame,
        /// ignoring the crop fields.
        /// </summary>
        public Bitmap ReadScanImageDataNoCut()
        {
            IntPtr ptrBuffer = IntPtr.Zero;
            try
            {
                int bufferSize = this.currentDataInfo.Width * this.currentDataInfo.Height;
                if (this.currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_COLOR)
                {
                    bufferSize *= 3;
                }
                ptrBuffer = Marshal.AllocHGlobal(bufferSize);
                if (NvUSB_MemoryRead(hDevice, this.currentDataInfo.Addr, bufferSize, ptrBuffer))
                {

                    int destPixelSize = 3;

                    int width = this.currentDataInfo.Width;
                    int height = this.currentDataInfo.Height;
                    Bitmap result = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    result.SetResolution(300, 300);
                    System.Drawing.Imaging.BitmapData destData = result.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                    byte[] dataBuffer = new byte[bufferSize];
                    Marshal.Copy(ptrBuffer, dataBuffer, 0, bufferSize);

                    int length = destData.Stride * destData.Height;
                    byte[] des_bytes = new byte[length];
                    int destStride = destData.Stride - width * destPixelSize;

                    int desIndex = 0;
                    int sourceIndex = 0;

                    if (this.currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_COLOR)
                    {
                        int sourceDoubleWidth = width + width;

                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < width; x++)
                            {
                                des_bytes[desIndex++] = dataBuffer[sourceIndex + sourceDoubleWidth];
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex + width)];
                                des_bytes[desIndex++] = dataBuffer[sourceIndex++];
                            }
                            // Within the row, sourceIndex advanced by Width through the first
                            // plane; adding 2×Width skips the other two planes, so the next row
                            // starts at (y+1)×3×Width.
                            sourceIndex += sourceDoubleWidth;
                            desIndex += destStride;
                        }
                    }
                    else
                    {
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < width; x++)
                            {
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex)];
                                des_bytes[desIndex++] = dataBuffer[(sourceIndex)];
                                des_bytes[desIndex++] = dataBuffer[sourceIndex++];
                            }
                            desIndex += destStride;
                        }
                    }
                    Marshal.Copy(des_bytes, 0, destData.Scan0, length);
                    result.UnlockBits(destData);
                    return result;
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (ptrBuffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptrBuffer);
            }
        }

        /// <summary>
        /// The parameterless overload always uses the cropping reader.
        /// </summary>
        public Bitmap ReadScanImageData()
        {
            return ReadScanImageDataAutoCut();
        }

        /// <summary>
        /// Stacks a fresh scan under inBmp: the result is as wide as the scan and as tall as both
        /// together, with the scan drawn at y = inBmp.Height. For example, inBmp 2480×1000 and a
        /// 2480×500 scan give 2480×1500, and an inBmp wider than the scan is clipped on the right.
        /// inBmp is not disposed, and the caller owns outBmp.
        /// </summary>
        public bool ReadScanImageData(Bitmap inBmp, out Bitmap outBmp)
        {
            outBmp = null;
            try
            {
                using (Bitmap scanBmp = this.ReadScanImageData())
                {
                    // With no scan data this returns false, and outBmp is still null.
                    if (scanBmp == null)
                        return false;
                    else
                    {
                        if (inBmp != null)
                        {
                            int width = scanBmp.Width;
                            int height = inBmp.Height + scanBmp.Height;
                            outBmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            // The resolution comes from inBmp rather than the 300 dpi the scan
                            // readers set.
                            outBmp.SetResolution(inBmp.HorizontalResolution, inBmp.VerticalResolution);
                            using (Graphics g = Graphics.FromImage(outBmp))
                            {
                                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                g.DrawImage(inBmp, new Rectangle(0, 0, inBmp.Width, inBmp.Height), 0, 0, inBmp.Width, inBmp.Height, GraphicsUnit.Pixel);
                                g.DrawImage(scanBmp, new Rectangle(0, inBmp.Height, scanBmp.Width, scanBmp.Height), 0, 0, scanBmp.Width, scanBmp.Height, GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            // The scan bitmap is disposed when the using block ends, so the
                            // single-scan case returns a clone.
                            outBmp = (Bitmap)scanBmp.Clone();
                        }
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Computes the value CheckVerifyData expects from the device. The input is split into four
        /// bytes, index 0 least significant, and each byte is XORed with the matching character
        /// code of "KENX" (index 0 with K). The bytes are then recombined as P3&amp;P1, P2&amp;P0,
        /// P3|P1, P2|P0 from most to least significant. Example: input 0 gives bytes 4B, 45, 4E, 58
        /// after the XOR, and the result 0x404A5D4F.
        /// </summary>
        private int ComputerVerifyData(int veirfyData)
        {
            // PadLeft makes the hex string exactly eight digits, so the four two-digit slices
            // below always exist; Convert.ToByte with base 16 accepts the 0x prefix.
            string str16 = Convert.ToString(veirfyData, 16).PadLeft(8, '0');

            byte[] PassWord = new byte[4];
            //* 翻转 *//
            PassWord[3] = Convert.ToByte("0x" + str16.Substring(0, 2), 16);
            PassWord[2] = Convert.ToByte("0x" + str16.Substring(2, 2), 16);
            PassWord[1] = Convert.ToByte("0x" + str16.Substring(4, 2), 16);
            PassWord[0] = Convert.ToByte("0x" + str16.Substring(6, 2), 16);

            str16 = "KENX";
            byte[] mark = new byte[4];
            mark[3] = (byte)str16[3];
            mark[2] = (byte)str16[2];
            mark[1] = (byte)str16[1];
            mark[0] = (byte)str16[0];

            PassWord[3] = Convert.ToByte(PassWord[3] ^ mark[3]);
            PassWord[2] = Convert.ToByte(PassWord[2] ^ mark[2]);
            PassWord[1] = Convert.ToByte(PassWord[1] ^ mark[1]);
            PassWord[0] = Convert.ToByte(PassWord[0] ^ mark[0]);

            byte[] newData = new byte[4];
            newData[3] = Convert.ToByte(PassWord[3] & PassWord[1]);
            newData[2] = Convert.ToByte(PassWord[2] & PassWord[0]);
            newData[1] = Convert.ToByte(PassWord[3] | PassWord[1]);
            newData[0] = Convert.ToByte(PassWord[2] | PassWord[0]);

            str16 = "0x"
                + Convert.ToString(newData[3], 16).PadLeft(2, '0')
                + Convert.ToString(newData[2], 16).PadLeft(2, '0')
                + Convert.ToString(newData[1], 16).PadLeft(2, '0')
                + Convert.ToString(newData[0], 16).PadLeft(2, '0');

            // For non-negative input, the top byte's high bit stays clear through the XOR with
            // 0x58 and the AND, so the parsed result is non-negative as well.
            return Convert.ToInt32(str16, 16);
        }

        /// <summary>
        /// Pairs with FreeMemory; AllocHGlobal throws OutOfMemoryException rather than returning
        /// zero when it fails.
        /// </summary>
        private IntPtr AllocMemory(int size)
        {
            return Marshal.AllocHGlobal(size);
        }

        /// <summary>
        /// Zero pointers are skipped, and any failure to free is logged through Log4NetHelper
        /// instead of thrown, so cleanup never raises to the caller.
        /// </summary>
        private void FreeMemory(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
                return;
            try
            {
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                Log4NetHelper.ApplicationLog(ex);
            }
        }

        #endregion

    }
}
