/*
 * Draws a launcher button from images and ties it to one program entry. SetAppPath records the
 * entry and whether its program file exists, and that flag gates two things. The overriding
 * Enabled refuses to enable the control for a missing program, and Pushed only shows the pushed
 * image while the program exists. DefaultBackgroundImage also fills the shown image when none is
 * set yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalviNex.DATA;

namespace TalviNex.Controls
{
    /// <summary>
    /// 播放底部按纽
    /// </summary>
    public class ButtonEx : UserControl
    {
        /// <summary>
        /// 是否存在应用
        /// </summary>
        public bool ExistApp
        {
            get { return _existApp; }
        }

        private StartAppEntity _appPath;

        /// <summary>
        /// 是否运行程序
        /// </summary>
        public StartAppEntity AppPath
        {
            get { return _appPath; }
        }

        /// <summary>
        /// 设置运行程序
        /// </summary>
        /// <param name="path"></param>
        public void SetAppPath(StartAppEntity path)
        {
            // The path must not be null, because its StartAppPath is read straight away.
            _appPath = path;
            // Existence is checked only here; a file added or removed later is not noticed until
            // SetAppPath runs again.
            if (!string.IsNullOrEmpty(_appPath.StartAppPath))
            {
                if (System.IO.File.Exists(_appPath.StartAppPath))
                {
                    _existApp = true;
                }
                else
                {
                    _existApp = false;
                }
            }
            else
            {
                _existApp = false;
            }
            // This comes after _existApp is set because the Enabled setter reads it. Setting
            // Pushed to false puts the default image back.
            Enabled = _existApp;
            Pushed = false;
        }

        /// <summary>
        /// Hides the base property with new, so the existence check only applies when the control
        /// is reached through a ButtonEx reference; a Control reference uses the base setter.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                if (value)
                {
                    base.Enabled = ExistApp;
                }
                else
                {
                    base.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Starts true, so before SetAppPath is called the button can be enabled and shows the
        /// pushed image.
        /// </summary>
        private bool _existApp = true;
        #region 属性
        /// <summary>
        /// 背景图片
        /// </summary>
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// 鼠指针左键被按下时显示的图像
        /// </summary>
        public Image PushedBackgroundImage
        {
            get { return pushedBackgroundImage; }
            set { pushedBackgroundImage = value; }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        public Image DefaultBackgroundImage
        {
            get { return defaultBackgroundImage; }
            set
            {
                defaultBackgroundImage = value;
                // The shown image is only filled when it is empty, so setting the default while
                // the pushed image is displayed does not replace it.
                if (BackgroundImage == null)
                {
                    BackgroundImage = value;
                }
            }
        }

        /// <summary>
        /// 鼠指针左键被按下时显示的图像
        /// </summary>
        public bool Pushed
        {
            get { return pushed; }
            set
            {
                pushed = value;
                // For a missing program the default image is shown even when pushed is true,
                // though the pushed state is still stored.
                if (_existApp)
                {
                    if (pushed)
                    {
                        BackgroundImage = pushedBackgroundImage;
                    }
                    else
                    {
                        BackgroundImage = defaultBackgroundImage;
                    }
                }
                else
                {
                    BackgroundImage = defaultBackgroundImage;
                }
            }
        }

        private Image pushedBackgroundImage;
        private Image defaultBackgroundImage;
        private bool pushed;

        #endregion 属性

        public ButtonEx()
        {
            // Sets up a 45×45 transparent control with zoomed background and double buffering.
            InitializeComponent();
        }

        private void ButtonEx_Load(object sender, EventArgs e)
        {

        }

        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 结束 释放资源

        #region 组件设计器生成的代码
        /// <summary>
        /// 组件设计器生成的代码
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 生成的方法
        /// </summary>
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


        #endregion 组件设计器生成的代码



    }
}
