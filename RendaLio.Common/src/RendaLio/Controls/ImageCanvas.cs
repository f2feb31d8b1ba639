/*
 * Shows an image scaled to fit a picture box and lets the user drag out, move and resize a red
 * selection with eight green handles, then crop the image to it. Mouse-down, mouse-move and
 * mouse-up share three fields: the selection `area` in picture-box client coordinates, the grabbed
 * `selectedHandle`, and `lastPoint`. Cropping maps that selection from screen pixels back to image
 * pixels. It pushes the uncropped bitmap onto an undo stack, which the restore button pops one
 * level at a time. Rotate and mirror replace the image with a turned copy. SetButtonResolveState
 * keeps the toolbar's enabled flags in line with whether an image is loaded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace RendaLio.Controls
{
    public partial class ImageCanvas : CtrBase
    {
        /// <summary>
        /// Mouse position from the previous mouse-down or drag step. A body drag moves the
        /// selection by the difference from this point.
        /// </summary>
        Point lastPoint;
        /// <summary>
        /// Pre-crop images, newest on top. Only cropping pushes here; rotating and mirroring are not
        /// recorded.
        /// </summary>
        Stack<Bitmap> undoBitmaps = new Stack<Bitmap>();
        public Image Image
        {
            get { return picImage.Image; }
            // A new image from outside discards and disposes every saved pre-crop bitmap, so
            // restore cannot go back past an externally set image.
            set { 
                while (undoBitmaps.Count > 0) undoBitmaps.Pop().Dispose();
                picImage.Image = value;
                SetButtonResolveState();
            }
        }
        /// <summary>
        /// Lets a host hide the open-file button, for example when it supplies images only through
        /// the Image property.
        /// </summary>
        public bool ShowOpenButton
        {
            get { return this.CtrImageCanvas_openToolStripButton.Visible; }
            set { this.CtrImageCanvas_openToolStripButton.Visible = value; }
        }
        public ImageCanvas()
        {
            InitializeComponent();

            // Turns on double buffering for this control; UpdateStyles applies the changed style
            // bits.
            DoubleBuffered = true;
            this.UpdateStyles();
        }
        private void ImageCanvas_Load(object sender, EventArgs e)
        {
            SetButtonResolveState();
        }
        /// <summary>
        /// Draws the file into a new 24bpp bitmap of the same size and resolution and returns that
        /// copy. The caller therefore gets a bitmap independent of the file handle that
        /// Image.FromFile holds. Its format also matches the 24bpp crops made later. Load errors
        /// propagate to the caller.
        /// </summary>
        public Bitmap LoadBitmap(string fileName)
        {
            Bitmap result = null;
                using (Bitmap source = (Bitmap)Image.FromFile(fileName))
                {
                    result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
                    result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                    using (Graphics graphics = Graphics.FromImage(result))
                    {
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(source,
                            new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
                    }
                    source.Dispose();
                }
            return result;
        }
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog oFD = new System.Windows.Forms.OpenFileDialog();
            // Filter shown in the dialog; the user's choice is passed to LoadBitmap.
            oFD.Filter = "All files|*.bmp;*jpg;*jpeg;*.gif";
            if (oFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Goes through the Image setter, so the undo history is cleared and the
                    // buttons are re-enabled. If loading throws, the current image stays.
                    Image = LoadBitmap(oFD.FileName);
                }
                catch (Exception ex)
                {
                    RendaLio.DAL.MessageBoxHelper.ShowError(this, "MSG_UnKnow_Error", ex.Message);
                }
            }
            oFD.Dispose();
        }
        private void tsbtnRotateLeft_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                // Rotate270 turns the image 90 degrees anticlockwise. Rotations are not pushed
                // onto the undo stack.
                picImage.Image = RotateFlipCopy(picImage.Image, RotateFlipType.Rotate270FlipNone);
            }
        }

        private void tsbtnRotateRight_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                picImage.Image = RotateFlipCopy(picImage.Image, RotateFlipType.Rotate90FlipNone);
            }
        }

        /// <summary>
        /// Turns a copy: libgdiplus (Mono) corrupts its heap when it turns a 24bpp bitmap in place
        /// after something has drawn into it, as LoadBitmap does.
        /// </summary>
        private static Image RotateFlipCopy(Image image, RotateFlipType type)
        {
            Image copy = (Image)image.Clone();
            copy.RotateFlip(type);
            return copy;
        }

        /// <summary>
        /// Picks the resize cursor from the handle index. Opposite corners share a diagonal cursor
        /// (1 and 5, 3 and 7), and opposite edge midpoints share a straight one (2 and 6, 4 and 8).
        /// 0 (inside the selection) gets the move cursor, and -1 the default.
        /// </summary>
        private void SetCursor()
        {
            Cursor cursor = Cursors.Default;
            if ((selectedHandle == 1) || (selectedHandle == 5))
            {
                cursor = Cursors.SizeNWSE;
            }
            else if ((selectedHandle == 2) || (selectedHandle == 6))
            {
                cursor = Cursors.SizeNS;
            }
            else if ((selectedHandle == 3) || (selectedHandle == 7))
            {
                cursor = Cursors.SizeNESW;
            }
            else if ((selectedHandle == 4) || (selectedHandle == 8))
            {
                cursor = Cursors.SizeWE;
            }
            else if (selectedHandle == 0)
            {
                cursor = Cursors.SizeAll;
            }
            System.Windows.Forms.Cursor.Current = cursor;
        }

        /// <summary>
        /// Current selection in picture-box client coordinates. While dragging, width or height may
        /// be negative until mouse-up normalises them.
        /// </summary>
        private Rectangle area = Rectangle.Empty;

        /// <summary>
        /// -1 means no handle or selection under the mouse, 0 means inside the selection, and 1 to
        /// 8 are the handles clockwise from the top-left corner.
        /// </summary>
        private int selectedHandle = -1;

        private void picImage_Paint(object sender, PaintEventArgs e)
        {
            if (picImage.Image != null)
            {
                // A selection of zero size and position draws nothing, not even handles.
                if (area.IsEmpty) return;
                e.Graphics.DrawRectangle(Pens.Red, area);
                for (int i = 1; i < 9; i++)
                {
                    e.Graphics.FillRectangle(Brushes.Green, GetHandleRect(i));
                }
            }
        }

        /// <summary>
        /// Each handle is a 6x6 square centred on its point, so a handle at (100, 40) covers (97,
        /// 37) to (103, 43).
        /// </summary>
        private Rectangle GetHandleRect(int index)
        {
            System.Drawing.Point point = GetHandle(index);
            return new Rectangle(point.X - 3, point.Y - 3, 6, 6);
        }

        /// <summary>
        /// Handle points run clockwise: 1 top-left, 2 top-middle, 3 top-right, 4 right-middle, 5
        /// bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. The middles use integer
        /// halves, so for X=10 and Width=5 the centre X is 12.
        /// </summary>
        private Point GetHandle(int index)
        {
            int x, y;
            int centerX = area.X + area.Width / 2;
            int centerY = area.Y + area.Height / 2;
            x = area.X;
            y = area.Y;
            switch (index)
            {
                case 1:
                    x = area.X;
                    y = area.Y;
                    break;
                case 2:
                    x = centerX;
                    y = area.Y;
                    break;
                case 3:
                    x = area.Right;
                    y = area.Y;
                    break;
                case 4:
                    x = area.Right;
                    y = centerY;
                    break;
                case 5:
                    x = area.Right;
                    y = area.Bottom;
                    break;
                case 6:
                    x = centerX;
                    y = area.Bottom;
                    break;
                case 7:
                    x = area.X;
                    y = area.Bottom;
                    break;
                case 8:
                    x = area.X;
                    y = centerY;
                    break;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Handles are tested before the body, so a point on the border near a handle resizes
        /// rather than moves.
        /// </summary>
        private int GetSelectedHandle(System.Drawing.Point p)
        {
            for (int i = 1; i < 9; i++)
            {
                if (GetHandleRect(i).Contains(p))
                {
                    return i;
                }
            }
            if (area.Contains(p)) return 0;
            else return -1;
        }

        /// <summary>
        /// Each handle drags only its own edges; the opposite edges stay put. For example, area
        /// (10,10,50,50) with handle 5 dragged to (80,70) gives right 80 and bottom 70, so the size
        /// becomes 70x60.
        /// </summary>
        private void MoveHandleTo(Point point)
        {
            int left = area.Left;
            int top = area.Top;
            int right = area.Right;
            int bottom = area.Bottom;
            switch (selectedHandle)
            {
                // Moving keeps the size and shifts by the change since the last event, so
                // lastPoint must be updated every time.
                case 0:
                    area.X += point.X - lastPoint.X;
                    area.Y += point.Y - lastPoint.Y;
                    lastPoint = point;
                    return;
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    break;
                case 4:
                    right = point.X;
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }
            // Edges may cross here; a left edge dragged past the right one gives a negative width,
            // which picImage_MouseUp corrects.
            lastPoint = point;
            area.X = left;
            area.Y = top;
            area.Width = right - left;
            area.Height = bottom - top;
        }

        /// <summary>
        /// The first left press, or a left press outside an existing selection, starts a new
        /// zero-size selection at the cursor. Because all eight handles of that zero-size area sit
        /// at the cursor, the press then grabs handle 1. For example, a press at (50,50) followed
        /// by a drag to (20,10) gives X=20, Y=10, width 30 and height 40.
        /// </summary>
        private void picImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (area == Rectangle.Empty && e.Button == MouseButtons.Left)
            {
                area.Location = new Point(e.X, e.Y);
            }
            else if (e.Button == MouseButtons.Left && selectedHandle == -1)
            {
                // A press on the selection or a handle (selectedHandle 0 to 8 from the last move)
                // keeps the area so it can be moved or resized.
                area = Rectangle.Empty;
                area.Location = new Point(e.X, e.Y);
            }
            lastPoint = new Point(e.X, e.Y);
            selectedHandle = GetSelectedHandle(new Point(e.X, e.Y));
            SetCursor();
        }

        private void picImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Normalises a selection dragged past its anchor. For example, X=80, Y=90, width -30
            // and height -40 become X=50, Y=50, width 30 and height 40.
            int left = area.Left;
            int top = area.Top;
            int right = area.Right;
            int bottom = area.Bottom;
            area.X = Math.Min(left, right);
            area.Y = Math.Min(top, bottom);
            area.Width = Math.Abs(left - right);
            area.Height = Math.Abs(top - bottom);
            // A right click cancels the selection and the crop.
            if (e.Button == MouseButtons.Right)
            {
                if (area == Rectangle.Empty)
                {
                }
                else
                {
                    area = Rectangle.Empty;
                    picImage.Invalidate();
                }
                CtrImageCanvas_cutToolStripButton.Enabled = false;
            }
            else
            {
                // A left release with an image loaded arms the crop button; this is the only place
                // it is enabled.
                if (picImage.Image != null)
                {
                    CtrImageCanvas_cutToolStripButton.Enabled = true;
                    picImage.Invalidate();
                }
                else
                {
                    area = Rectangle.Empty;
                    picImage.Invalidate();
                }
            }
            // Recomputed at the cursor so the next press knows whether it lands on the selection
            // or outside it.
            selectedHandle = GetSelectedHandle(new Point(e.X, e.Y));
            SetCursor();
        }

        private void picImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (picImage.Image != null)
            {
                // While a button is held the picture box has mouse capture, so the move drags the
                // selection. Otherwise the move only updates the hover handle and cursor.
                if (picImage.Capture)
                {
                    MoveHandleTo(new Point(e.X, e.Y));
                    picImage.Invalidate();
                }
                else
                {
                    selectedHandle = GetSelectedHandle(new Point(e.X, e.Y));
                    SetCursor();
                }
            }
        }

        /// <summary>
        /// Clamps the selection to the picture box, finds where the zoomed image sits in the box,
        /// and scales the overlap back to image pixels. For example, in a 400x300 box an 800x400
        /// image has zoom 0.5 and is shown at (0,50,400,200). A selection (100,100,50,50) then
        /// becomes source (200,100,100,100).
        /// </summary>
        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                if (!this.area.IsEmpty)
                {
                    int left = area.Left;
                    int right = area.Right;
                    int top = area.Top;
                    int bottom = area.Bottom;
                    if (left < picImage.Bounds.Left)
                    {
                        left = picImage.Bounds.Left;
                    }
                    if (right > picImage.Bounds.Right)
                    {
                        right = picImage.Bounds.Right;
                    }
                    if (top < picImage.Bounds.Top)
                    {
                        top = picImage.Bounds.Top;
                    }
                    if (bottom > picImage.Bounds.Bottom)
                    {
                        bottom = picImage.Bounds.Bottom;
                    }
                    area.X = left;
                    area.Y = top;
                    area.Width = right - left;
                    area.Height = bottom - top;
                    // Where the zoomed image is drawn inside the box: scaled to fit, centred.
                    // (PictureBox's non-public ImageRectangle does not exist under Mono.)
                    float zoom = Math.Min((float)picImage.ClientSize.Width / picImage.Image.Width, (float)picImage.ClientSize.Height / picImage.Image.Height);
                    Size shown = new Size((int)(picImage.Image.Width * zoom), (int)(picImage.Image.Height * zoom));
                    Rectangle imageRect = new Rectangle((picImage.ClientSize.Width - shown.Width) / 2, (picImage.ClientSize.Height - shown.Height) / 2, shown.Width, shown.Height);
                    float scaleX = (float)picImage.Image.Width / imageRect.Width;
                    float scaleY = (float)picImage.Image.Height / imageRect.Height;
                    // Only the part of the selection over the image counts; selections in the
                    // letterbox margins fall away here.
                    RectangleF sourceRect = Rectangle.Intersect(imageRect, area);
                    sourceRect.X = (sourceRect.X - imageRect.X) * scaleX;
                    sourceRect.Y = (sourceRect.Y - imageRect.Y) * scaleY;
                    sourceRect.Width = sourceRect.Width * scaleX;
                    sourceRect.Height = sourceRect.Height * scaleY;
                    // The full image is kept before it is replaced, so undo restores it exactly. A
                    // selection with no image pixels in it (a plain click) crops nothing.
                    if (!sourceRect.IsEmpty)
                    {
                        undoBitmaps.Push((Bitmap)this.picImage.Image);
                        SetButtonResolveState();
                        this.picImage.Image = ((Bitmap)this.picImage.Image).Clone(sourceRect, PixelFormat.Format24bppRgb);
                    }
                    area = Rectangle.Empty;
                }
            }
            // Each crop attempt, successful or not, disarms the button until the next left
            // mouse-up.
            CtrImageCanvas_cutToolStripButton.Enabled = false;
        }
        /// <summary>
        /// Cut is always disabled here, and restore is enabled only when a pre-crop bitmap is
        /// saved. Open stays enabled in both branches.
        /// </summary>
        void SetButtonResolveState()
        {
            if (picImage.Image != null)
            {
                this.CtrImageCanvas_openToolStripButton.Enabled = true;
                this.CtrImageCanvas_tsbtnResolve.Enabled = undoBitmaps.Count > 0;
                this.CtrImageCanvas_tsbtnRotateLeft.Enabled = true;
                this.CtrImageCanvas_tsbtnRotateRight.Enabled = true;
                this.CtrImageCanvas_toolStripButton_FlitX.Enabled = true;
                this.CtrImageCanvas_toolStripButton_FlitY.Enabled = true;
                this.CtrImageCanvas_cutToolStripButton.Enabled = false;
            }
            else
            {
                this.CtrImageCanvas_openToolStripButton.Enabled = true;
                this.CtrImageCanvas_tsbtnResolve.Enabled = false;
                this.CtrImageCanvas_tsbtnRotateLeft.Enabled = false;
                this.CtrImageCanvas_tsbtnRotateRight.Enabled = false;
                this.CtrImageCanvas_toolStripButton_FlitX.Enabled = false;
                this.CtrImageCanvas_toolStripButton_FlitY.Enabled = false;
                this.CtrImageCanvas_cutToolStripButton.Enabled = false;
            
            }
        }

        private void tsbtnResolve_Click(object sender, EventArgs e)
        {
            if (undoBitmaps.Count > 0)
            {
                // The restored bitmap replaces the displayed crop, which is then disposed; one
                // click undoes one crop.
                Image cropped = picImage.Image;
                picImage.Image = undoBitmaps.Pop();
                cropped.Dispose();
                picImage.Invalidate();
            }
            SetButtonResolveState();
        }

        private void toolStripButton_FlitX_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                picImage.Image = RotateFlipCopy(picImage.Image, RotateFlipType.RotateNoneFlipX);
            }
        }

        private void toolStripButton_FlitY_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                // Rotate180FlipX gives the same result as RotateNoneFlipY, a top-to-bottom mirror.
                picImage.Image = RotateFlipCopy(picImage.Image, RotateFlipType.Rotate180FlipX);
            }
        }
    }
}
