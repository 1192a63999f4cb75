/*
 * Popup window that loads an article page for a given id, slides up at the bottom-right corner of
 * the primary screen and closes itself after ten seconds. Its page can bring the main form back
 * through MessageCodeObject.
 */
using NetDimension.NanUI;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace DorreLia.CYROMEX.PC
{
    public class 消息 : HtmlUIForm
    {
        private 三连阳特供版 mainForm;
        [DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Auto)]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        private const int AW_HOR_POSITIVE = 0x00000001;
        private const int AW_HOR_NEGATIVE = 0x00000002;
        private const int AW_VER_POSITIVE = 0x00000004;
        private const int AW_VER_NEGATIVE = 0x00000008;
        private const int AW_CENTER = 0x00000010;
        private const int AW_HIDE = 0x00010000;
        private const int AW_ACTIVE = 0x00020000;
        private const int AW_SLIDE = 0x00040000;
        private const int AW_BLEND = 0x00080000;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The id is appended to the path without escaping.
        /// </summary>
        public 消息(三连阳特供版 _mainForm ,string id) : base(WebConfig.Prefix + "article/MessageBox/" + id, false)
        {
            InitializeComponent();
            this.GlobalObject.Add("messageCodeObject", new MessageCodeObject(this));
            mainForm = _mainForm;
            // The container owns the timer, so Dispose below disposes the timer too.
            components = new System.ComponentModel.Container();
            Timer t = new System.Windows.Forms.Timer(components);     //实例化Timer类
            t.Tick += new EventHandler(CloseCurrentWindow);
            t.Enabled = true;
            // At 10000 ms, the first Tick closes the popup.
            t.Interval = 10000;
        }

        public void CloseCurrentWindow(object source, EventArgs e)
        {
            this.Close();
        }

        private void MessagePrompt_Load(object sender, EventArgs e)
        {
            // Places the window flush with the right and bottom edges of the work area; for
            // example, a Width of 300 in a 1920-wide area gives a left edge of 1620.
            var left = Screen.PrimaryScreen.WorkingArea.Right - this.Width;
            var bottom = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            this.Location = new System.Drawing.Point(left, bottom);
            // Slides the window in over one second, moving from bottom to top.
            AnimateWindow(this.Handle, 1000, AW_SLIDE + AW_VER_NEGATIVE);
        }

        public void ShowMainForm()
        {
            mainForm.UpdateUI(() =>
            {
                if (mainForm.WindowState == FormWindowState.Minimized)
                {
                    mainForm.WindowState = FormWindowState.Normal;
                }
                mainForm.Show();
            });
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 181);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "消息";
            this.Resizable = false;
            this.Text = "消息";
            this.Load += new EventHandler(MessagePrompt_Load);
            this.ResumeLayout(false);

        }
    }
}
