/*
 * Login window that loads the member login page and exposes LoginCodeObject to it. After a login
 * it re-shows the hidden main form. Closing it without a login ends the application.
 */
using System.Windows.Forms;
using NetDimension.NanUI;
using Chromium;
using System.Security.Principal;
using System.Drawing;
using NetDimension.NanUI.ChromiumCore;

namespace DorreLia.CYROMEX.PC
{
    public class 登录 : HtmlUIForm
    {
        private 三连阳特供版 mainForm;
        private System.ComponentModel.IContainer components;
        public 登录(三连阳特供版 _mainForm) : base(WebConfig.Prefix + "member/login", false)
        {
            this.mainForm = _mainForm;
            InitializeComponent();
            this.GlobalObject.Add("loginCodeObject", new LoginCodeObject(this));
        }

        public void ShowMainForm()
        {
            // Centers a 1000x680 area in the work area; for example, a 1920x1040 area gives
            // offsets of 460 and 180 from its top-left corner.
            var w = Screen.PrimaryScreen.WorkingArea.Width - 1000;
            var h = Screen.PrimaryScreen.WorkingArea.Height - 680;

            mainForm.UpdateUI(() =>
            {
                mainForm.Show();
                mainForm.ShowInTaskbar = true;
                mainForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Left + (w / 2), Screen.PrimaryScreen.WorkingArea.Top + (h / 2));
                mainForm.WindowState = FormWindowState.Normal;
            });

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Closing 登录 while WebConfig.Login is still false quits the whole application,
            // including the hidden main form.
            if (!WebConfig.Login)
            {
                Application.Exit();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(登录));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderSize = 0;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "登录";
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);

        }
    }
}
