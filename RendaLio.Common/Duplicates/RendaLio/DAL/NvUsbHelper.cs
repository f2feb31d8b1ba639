/*
 * Drives a USB scanning device through a native library. It finds and connects to the first
 * device, exchanges small fixed-size vendor commands through unmanaged buffers, and reads a
 * scanned image out of device memory into a 24-bit bitmap. The device handle, last status and last
 * data info live in fields. The handle must be set through CheckDeviceExist before other calls,
 * and ReadScanImageData sizes and locates the image from the last GetDeviceDataInfo. When
 * AppGlobalConstant.IS_RELEASE is false, the public checks skip the device and return fixed
 * answers.
 */
using System;
using System.Runtime.InteropServices;
using RendaLio.DATA;
using System.Drawing.Imaging;
using System.Drawing;

namespace RendaLio.DAL
{
    public class NvUsbHelper
    {
        #region Delegate

        public delegate void LogHandler(String msg);
        public event LogHandler log;

        #endregion

        #region Internal DLL Function

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short NvUSB_GetFirstAvailableDevice();

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_ConnectToDevice(short hDevice);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_ConnectIsAvailable(short hDevice);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_VenderCmd_GetData(short hDevice, byte iCmd, IntPtr pData, int nBytes);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_VenderCmd_SetData(short hDevice, byte iCmd, IntPtr pData, int nBytes);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_MemoryRead(short hDevice, int dwAddr, int nBytes, IntPtr pBuf);

        [DllImport(@"Data\Bin\NvUSB.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool NvUSB_MemoryWrite(short hDevice, int dwAddr, int nBytes, IntPtr pBuf);

        #endregion
    
        #region Private Fields

        /// <summary>
        /// Filled by GetDeviceDataInfo. Its Width, Height, Color and Addr set the buffer size and
        /// source address in ReadScanImageDataNoCut.
        /// </summary>
        private MSDC_VENDOR_DATAINFO_STRUCT currentDataInfo;
        /// <summary>
        /// Last status read by GetDeviceState. IsNeedCal and CheckVerifyData decide from it.
        /// </summary>
        private MSDC_VENDOR_STATE_ENUM currentStatus;
        /// <summary>
        /// Stays zero until GetFirstAvailableDevice runs. CheckDeviceExist treats a zero handle as
        /// no device.
        /// </summary>
        private Int16 hDevice = 0;

        #endregion

        #region Public Properties

        public MSDC_VENDOR_DATAINFO_STRUCT DataInfo
        {
            get { return currentDataInfo; }
        }

        public MSDC_VENDOR_STATE_ENUM Status
        {
            get { return currentStatus; }
        }

        #endregion

        #region Device Control Command

        public void GetFirstAvailableDevice()
        {
            hDevice = NvUSB_GetFirstAvailableDevice();
        }

        public bool ConnectToDevice()
        {
            return NvUSB_ConnectToDevice(hDevice);
        }

        public string GetDeviceVersion()
        {
            // The template only sizes the buffer: StringToHGlobalAnsi copies its 18 characters
            // plus a null terminator, matching dataLength 19. The device overwrites that memory,
            // and PtrToStringAnsi reads up to the first null.
            int dataLength = 19;
            string firmwareVersion = "YYYY/MM/DD HH:MM V";
            IntPtr buffer = Marshal.StringToHGlobalAnsi(firmwareVersion);
            NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_VER, buffer, dataLength);
            firmwareVersion = Marshal.PtrToStringAnsi(buffer);
            FreeMemory(buffer);
            return firmwareVersion;
        }

        public int GetVerifyData()
        {
            int length = sizeof(int);
            // Reads back a 4-byte value, which CheckVerifyData compares with ComputerVerifyData of
            // the value it sent.
            IntPtr d = AllocMemory(sizeof(int));

            NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_VERIFY, d, length);
            int verifyData = Marshal.ReadInt32(d);

            FreeMemory(d);
            return verifyData;
        }

        public bool SetVerifyData(int veirfyData)
        {
            int length = sizeof(int);
            IntPtr d = AllocMemory(length);
            Marshal.WriteInt32(d, veirfyData);

            bool result = NvUSB_VenderCmd_SetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_SET_VERIFY, d, length);

            FreeMemory(d);
            return result;
        }

        public bool GetDeviceState()
        {
            int length = sizeof(int);
            IntPtr d = AllocMemory(length);

            bool result = NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_GET_STATUS, d, length);
            // The 4-byte reply is cast straight to MSDC_VENDOR_STATE_ENUM and cached. The return
            // value is only the transfer's success flag.
            currentStatus = (MSDC_VENDOR_STATE_ENUM)Marshal.ReadInt32(d);

            FreeMemory(d);
            return result;
        }

        public bool GetDeviceDataInfo()
        {
            int length = Marshal.SizeOf(currentDataInfo);
            IntPtr d = AllocMemory(length);
            // The current struct is copied into the buffer first, so the buffer has the struct's
            // layout. The device reply is then read back over currentDataInfo.
            Marshal.StructureToPtr(currentDataInfo, d, true);

            bool result = NvUSB_VenderCmd_GetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_GET_DATA_INFO, d, length);
            currentDataInfo = (MSDC_VENDOR_DATAINFO_STRUCT)Marshal.PtrToStructure(d, typeof(MSDC_VENDOR_DATAINFO_STRUCT));

            FreeMemory(d);
            return result;
        }

        public bool RunCommand(MSDC_VENDOR_COMMAND_ENUM command)
        {
            int length = sizeof(int);
            IntPtr d = AllocMemory(length);
            // The command code travels as a 4-byte payload under the generic MSDC_VENDOR_COMMAND
            // vendor request.
            Marshal.WriteInt32(d, (int)command);

            bool result = NvUSB_VenderCmd_SetData(hDevice, (byte)MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND, d, length);

            FreeMemory(d);
            return result;
        }

        #endregion

        #region Public Function

        public bool CheckDeviceExist()
        {
            if (AppGlobalConstant.IS_RELEASE)
            {
                GetFirstAvailableDevice();
                // A zero handle means no device was found. A found device must still accept the
                // connection for true.
                if (hDevice == 0)
                    return false;

                if (!ConnectToDevice())
                    return false;
                return true;
            }
            else
            {
                return true;
            }
        }

        public bool IsNeedCal()
        {
            if (AppGlobalConstant.IS_RELEASE)
            {
                if (GetDeviceState())
                {
                    // Any of these three states counts as needing calibration. Every other state,
                    // and a failed status read, yields false.
                    if (currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_NEED_CAL
                        || currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_NEED_SETREG
                        || currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_SLOW_SPEED)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        public bool CheckVerifyData()
        {
            if (AppGlobalConstant.IS_RELEASE)
            {
                try
                {
                    if (GetDeviceState())
                    {
                        // Challenge-response: a random non-negative value is sent, and the
                        // device's reply must equal ComputerVerifyData of it. Only the OK state is
                        // challenged; any other state returns true without a check, while a failed
                        // status read or an exception returns false.
                        if (currentStatus == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_OK)
                        {
                            Random random = new Random();
                            int verifyData = random.Next();

                            SetVerifyData(verifyData);
                            // Gives the device 300 ms to process the value before its reply is
                            // read.
                            System.Threading.Thread.Sleep(300);

                            int result = ComputerVerifyData(verifyData);
                            int verifyResult = GetVerifyData();
                            if (verifyResult == result)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }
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
            else
            {
                return true;
            }
        }

        public Bitmap ReadScanImageDataNoCut()
        {
            IntPtr d = IntPtr.Zero;
            try
            {
                // Grayscale uses one byte per pixel and color uses three; for example, a 100 x 50
                // color image reads 15000 bytes from Addr. With no prior GetDeviceDataInfo the
                // sizes are zero and the method ends up returning null.
                int length = currentDataInfo.Width * currentDataInfo.Height;
                if (currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_NORMAL)
                    length *= 3;
                
                d = Marshal.AllocHGlobal(length);
                if (NvUSB_MemoryRead(hDevice, currentDataInfo.Addr, length, d))
                {
                    int pixelSize = 3;
                    int imageWidth = currentDataInfo.Width;
                    int imageHeight = currentDataInfo.Height;
                    Bitmap bitmap = new Bitmap(imageWidth, imageHeight, PixelFormat.Format24bppRgb);
                    bitmap.SetResolution(300, 300);

                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, imageWidth, imageHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                    byte[] rawData = new byte[length];
                    Marshal.Copy(d, rawData, 0, length);

                    // GDI+ pads each row to a multiple of 4 bytes. For width 5, the 15 pixel bytes
                    // sit in a 16-byte stride, so 1 padding byte is skipped after each row.
                    int rgbDataLength = data.Stride * data.Height;
                    byte[] rgbData = new byte[rgbDataLength];

                    int padding = data.Stride - imageWidth * pixelSize;
                    int rawIndex = 0, rgbIndex = 0;

                    int i, j;
                    if (currentDataInfo.Color == MSDC_VENDOR_COLOR_ENUM.MSDC_VENDOR_COLOR_NORMAL)
                    {
                        #region 彩色圖片

                        // Each raw color row holds all red bytes, then all green, then all blue,
                        // each run width long; for width 4, pixel j takes R at j, G at 4+j and B
                        // at 8+j. Bytes are written B, G, R, the in-memory order of
                        // Format24bppRgb. After the row, rawIndex jumps the further 8 bytes of the
                        // green and blue runs.
                        int offset = imageWidth + imageWidth;
                        for (i = 0; i < imageHeight; i++)
                        {
                            for (j = 0; j < imageWidth; j++)
                            {
                                rgbData[rgbIndex++] = rawData[rawIndex + offset];			// B
                                rgbData[rgbIndex++] = rawData[rawIndex + imageWidth];		// G
                                rgbData[rgbIndex++] = rawData[rawIndex++];					// R
                            }
                            rawIndex += offset;
                            rgbIndex += padding;
                        }

                        #endregion
                    }
                    else
                    {
                        #region 黑白圖片

                        // Grayscale rows carry one byte per pixel, copied into all three channels.
                        for (i = 0; i < imageHeight; i++)
                        {
                            for (j = 0; j < imageWidth; j++)
                            {
                                rgbData[rgbIndex++] = rawData[rawIndex];			// B
                                rgbData[rgbIndex++] = rawData[rawIndex];		// G
                                rgbData[rgbIndex++] = rawData[rawIndex++];					// R
                            }
                            rgbIndex += padding;
                        }

                        #endregion
                    }

                    // Copies the whole padded buffer, pixel rows and padding together, into the
                    // locked bits in one call.
                    Marshal.Copy(rgbData, 0, data.Scan0, rgbDataLength);
                    bitmap.UnlockBits(data);
                    return bitmap;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs on every path, so the unmanaged read buffer is freed even after a failed
                // read or an exception.
                if (d != IntPtr.Zero)
                    Marshal.FreeHGlobal(d); 
            }
        }

        /// <summary>
        /// Returns a new bitmap the caller must dispose, or null on failure.
        /// </summary>
        public Bitmap ReadScanImageData()
        {
            return ReadScanImageDataNoCut();
        }

        public bool ReadScanImageData(Bitmap inBmp, out Bitmap outBmp)
        {
            outBmp = null;
            try
            {
                // The fresh scan is disposed on leaving this block, so it is drawn into outBmp or
                // cloned and never handed out itself.
                using (Bitmap backBmp = ReadScanImageData())
                {
                    // A failed read returns false with outBmp still null.
                    if (backBmp == null)
                        return false;

                    if (inBmp != null)
                    {
                        // Stacks the earlier image above the new scan. Width follows the scan and
                        // height is the sum, so a 600-pixel-high inBmp plus a 400-pixel scan gives
                        // 1000. Resolution is copied from inBmp, and a wider inBmp is clipped at
                        // the scan's width.
                        int w = backBmp.Width;
                        int h = inBmp.Height + backBmp.Height;
                        outBmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                        outBmp.SetResolution(inBmp.HorizontalResolution, inBmp.VerticalResolution);

                        Graphics g = Graphics.FromImage(outBmp);
                        try
                        {
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.DrawImage(inBmp, new Rectangle(0, 0, inBmp.Width, inBmp.Height), 0, 0, inBmp.Width, inBmp.Height, GraphicsUnit.Pixel);
                            g.DrawImage(backBmp, new Rectangle(0, inBmp.Height, backBmp.Width, backBmp.Height), 0, 0, backBmp.Width, backBmp.Height, GraphicsUnit.Pixel);
                        }
                        finally
                        {
                            if (g != null)
                                g.Dispose();
                        }
                    }
                    else
                    {
                        outBmp = (Bitmap)backBmp.Clone();
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Private Function

        private int ComputerVerifyData(int veirfyData)
        {
            #region HEX to BYTE

            // Splits the value into four bytes, most significant first into r1[3]: 0x12345678
            // gives r1[3]=0x12, r1[2]=0x34, r1[1]=0x56 and r1[0]=0x78. Its only caller passes
            // random.Next, which is never negative, so the hex string never exceeds 8 digits.
            string hexString = Convert.ToString(veirfyData, 16).PadLeft(8, '0');

            byte[] r1 = new byte[4];
            r1[3] = Convert.ToByte("0x" + hexString.Substring(0, 2), 16);
            r1[2] = Convert.ToByte("0x" + hexString.Substring(2, 2), 16);
            r1[1] = Convert.ToByte("0x" + hexString.Substring(4, 2), 16);
            r1[0] = Convert.ToByte("0x" + hexString.Substring(6, 2), 16);

            #endregion

            #region 十進位轉換十六進位後做Y1~Y4運算

            hexString = "KENX";
            byte[] r2 = new byte[4];
            r2[3] = (byte)hexString[3];
            r2[2] = (byte)hexString[2];
            r2[1] = (byte)hexString[1];
            r2[0] = (byte)hexString[0];
            // Each byte is XORed with the character code at the same index of the fixed
            // four-character string.
            r1[3] = Convert.ToByte(r1[3] ^ r2[3]);
            r1[2] = Convert.ToByte(r1[2] ^ r2[2]);
            r1[1] = Convert.ToByte(r1[1] ^ r2[1]);
            r1[0] = Convert.ToByte(r1[0] ^ r2[0]);

            #endregion

            #region 進行&及|運算

            byte[] r3 = new byte[4];
            // r3[3] and r3[1] are the AND and OR of r1[3] and r1[1], and r3[2] and r3[0] are the
            // same of r1[2] and r1[0]. For example, r1[3]=0x4A and r1[1]=0x13 give 0x02 and 0x5B.
            r3[3] = Convert.ToByte(r1[3] & r1[1]);
            r3[2] = Convert.ToByte(r1[2] & r1[0]);
            r3[1] = Convert.ToByte(r1[3] | r1[1]);
            r3[0] = Convert.ToByte(r1[2] | r1[0]);

            // Reassembled from high byte r3[3] to low byte r3[0]. Convert.ToInt32 in base 16 reads
            // eight digits as two's complement, so a high byte of 0x80 or more comes back
            // negative.
            hexString = "0x" + Convert.ToString(r3[3], 16).PadLeft(2, '0') +
                Convert.ToString(r3[2], 16).PadLeft(2, '0') +
                Convert.ToString(r3[1], 16).PadLeft(2, '0') +
                Convert.ToString(r3[0], 16).PadLeft(2, '0');

            return Convert.ToInt32(hexString, 16);
            #endregion
        }

        private IntPtr AllocMemory(int size)
        {
            return Marshal.AllocHGlobal(size);
        }

        private void FreeMemory(IntPtr ptr)
        {
            // Zero pointers are skipped, and a failure to free is logged rather than thrown.
            if (ptr != IntPtr.Zero)
            {
                try
                {
                    Marshal.FreeHGlobal(ptr);
                }
                
                catch (Exception e)
                {
                    Log4NetHelper.ApplicationLog(e);
                }
            }
        }

        #endregion
    }
}
