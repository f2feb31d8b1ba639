/*
 * A transparent image button that swaps its background between two stored images according to a
 * pushed flag. Setting Pushed copies the matching stored image into BackgroundImage, so a stored
 * image assigned later does not show until Pushed is set again.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace RendaLio.Controls
{
    public class ButtonEx : CtrBase
    {
        private System.ComponentModel.IContainer components = null;
        private bool pushed = false;
        private Image pushedBackgroundImage;
        private Image defaultBackgroundImage;

        public ButtonEx()
        {
            this.InitializeComponent();
        }

        private void ButtonEx_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // In this class components stays null, because InitializeComponent never creates it,
            // so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ButtonEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ButtonEx";
            this.Size = new System.Drawing.Size(45, 45);
            this.Load += new System.EventHandler(this.ButtonEx_Load);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Hidden from the designer's property grid, so the visible image is driven through the two
        /// stored images instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }

            set
            {
                base.BackgroundImage = value;
            }
        }

        public Image PushedBackgroundImage
        {
            get
            {
                return this.pushedBackgroundImage;
            }
            set
            {
                this.pushedBackgroundImage = value;
            }
        }

        public Image DefaultBackgroundImage
        {
            get
            {
                return this.defaultBackgroundImage;
            }
            set
            {
                this.defaultBackgroundImage = value;
                // Only the first assignment shows at once; changing it later while an image is
                // showing waits until Pushed is set to false.
                if (BackgroundImage == null)
                    this.BackgroundImage = value;
            }
        }

        public bool Pushed
        {
            get
            {
                return this.pushed;
            }
            set
            {
                // Re-setting the same value still reassigns the image, and a null stored image
                // clears the background.
                this.pushed = value;
                if (this.pushed)
                {
                    this.BackgroundImage = pushedBackgroundImage;
                }
                else
                {
                    this.BackgroundImage = defaultBackgroundImage;
                }
            }
        }
    }
}
