/*
 * Main window hosting the page at WebConfig.Prefix and exposing JsCodeObject to it as
 * jsCodeObject. When first shown, it hides itself and opens 登录, and the login form later shows it
 * again. Message popups open from here only after login. Its size stays fixed at the value
 * captured in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetDimension.NanUI;
using NetDimension.NanUI.ChromiumCore;
using Chromium;

namespace DorreLia.CYROMEX.PC
{
    public class 三连阳特供版 : HtmlUIForm
    {
        private Size? windowOriginalSize;
        private Size? clientSize;
        private System.ComponentModel.IContainer components;

        public 三连阳特供版() : base(WebConfig.Prefix, false)
        {
            InitializeComponent();
            this.GlobalObject.Add("jsCodeObject", new JsCodeObject(this));
            // Captured after InitializeComponent, so the 1000x710 client size set there passes
            // through SetBoundsCore before the lock takes effect.
            windowOriginalSize = this.ClientSize;
            clientSize = this.ClientSize;
        }

        public void ShowMessage(string id)
        {
            if (WebConfig.Login)
            {
                this.UpdateUI(() =>
                {
                    var message = new 消息(this, id);
                    message.Show();
                });
            }
        }

        public void ShowLogin()
        {
            this.UpdateUI(() =>
            {
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
                var form = new 登录(this);
                form.Show();
            });
        }

        public void ShowLogin(object sender, EventArgs e)
        {
            this.UpdateUI(() =>
            {
                // Clearing the taskbar entry and minimizing before Hide keeps the main form out of
                // sight while 登录 is open; this overload is the one wired to Shown.
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
                var form = new 登录(this);
                form.Show();
            });
        }



        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Once the size is captured, every width and height request is replaced by it outside
            // the designer, while the position still changes.
            if (windowOriginalSize.HasValue && !this.IsDesignMode)
            {
                base.SetBoundsCore(x, y, windowOriginalSize.Value.Width, windowOriginalSize.Value.Height, specified);
            }
            else
            {
                base.SetBoundsCore(x, y, width, height, specified);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(三连阳特供版));
            this.SuspendLayout();
            this.Shown += new EventHandler(ShowLogin);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderSize = 0;
            this.ClientSize = new System.Drawing.Size(1000, 710);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "三连阳特供版";
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "三连阳特供版";
            this.ResumeLayout(false);

        }
    }
}
