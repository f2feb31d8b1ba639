/*
 * Gives a control the shape of its 32-bit ARGB background image, so that only pixels with non-zero
 * alpha belong to it. CreateControlRegion locks the bitmap and copies its bytes into an array. It
 * then scans each row for horizontal runs of non-transparent pixels and unions a one-pixel-high
 * rectangle per run into a region that starts empty. A control without a background image gets
 * that empty region.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;//用于Imaging.BitmapData
using System.Runtime.InteropServices;//用于Marshal.Copy

namespace RendaLio.DAL
{
    public class BitmapRegionHelper
    {// 存在一个描述： 内存从低地址到高地址按byte(8bit)分别表示BGRA中的B;G;R;A
        public static void CreateControlRegion(Control control)
        {
            Region region = new Region();
            region.MakeEmpty();

            if (control.BackgroundImage != null)
            {
                // Other formats are rejected because the scan assumes four bytes per pixel, with
                // alpha as the fourth byte.
                if (control.BackgroundImage.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    throw new Exception("Only support 32bppArgb format bitmap.");
                }

                Bitmap bitmap = control.BackgroundImage as Bitmap;
                BitmapData bitmapData = bitmap.LockBits(
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly,
                    bitmap.PixelFormat);

                // The copy spans whole rows including padding, so a pixel sits at y*Stride + x*4;
                // rowPadding is the count of bytes after the last pixel of each row that must be
                // skipped.
                int imageByteSize = bitmapData.Stride * bitmapData.Height;
                byte[] imageByte = new byte[imageByteSize];
                Marshal.Copy(bitmapData.Scan0, imageByte, 0, imageByteSize);
                int rowPadding = bitmapData.Stride - bitmap.Width * 4;
                // Offset 3 of each 4-byte pixel is alpha, per the BGRA order noted above; it
                // advances by 4 per pixel and by rowPadding at each row end.
                int alphaIndex = 3;
                int regionStartX = -1;

                Rectangle rect = new Rectangle();
                rect.Height = 1;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Each row starts with no open run, so runs never span two rows.
                    regionStartX = -1;
                    rect.Y = y;
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        // The last column always closes a run, and is part of it when opaque: opaque
                        // pixels from x=2 to the end of a 10-pixel row give X=2, Width=8.
                        if (imageByte[alphaIndex] != 0 && x != bitmap.Width - 1)
                        {
                            if (regionStartX == -1)
                            {// 遇到透明度不为0的象素,确定Region的左边界
                                regionStartX = x;
                            }
                        }
                        else
                        {
                            if (imageByte[alphaIndex] != 0 && regionStartX == -1)
                                regionStartX = x;
                            if (regionStartX != -1)
                            {// 遇到透明度为0的象素或到了该行最后一个像素,确定Region的右边界,并把该行的矩形区域加入Region
                                rect.X = regionStartX;
                                // A transparent pixel ends the run before itself: a run opened at
                                // x=2 and closed by a transparent pixel at x=7 gives X=2, Width=5,
                                // covering columns 2 to 6.
                                rect.Width = x - regionStartX + (imageByte[alphaIndex] != 0 ? 1 : 0);
                                region.Union(rect);
                                regionStartX = -1;
                            }
                        }
                        alphaIndex += 4;
                    }
                    alphaIndex += rowPadding;
                }
                // The pixel bytes were already copied, so the bitmap is unlocked before the region
                // is applied.
                bitmap.UnlockBits(bitmapData);
            }
            control.Region = region;
        }
    }
}
