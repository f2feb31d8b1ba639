/*
 * Shows an image zoomed to fit the space left beside a 300-pixel text box docked to the right;
 * both controls are public, so callers set their content directly.
 */
using System.Windows.Forms;

namespace RendaLio.Controls
{
    /// <summary>
    /// Debug viewer shown outside release builds: the last scanned picture and recognised text.
    /// </summary>
    public class FrmTestForm : Form
    {
        public PictureBox pictureBox1;
        public RichTextBox richTextBox1;

        public FrmTestForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.richTextBox1 = new RichTextBox();
            this.SuspendLayout();
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.richTextBox1.Dock = DockStyle.Right;
            this.richTextBox1.Width = 300;
            this.richTextBox1.Name = "richTextBox1";
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.richTextBox1);
            this.Name = "FrmTestForm";
            this.Text = "FrmTestForm";
            this.ResumeLayout(false);
        }
    }
}
