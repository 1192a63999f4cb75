/*
 * Starts the application only when it runs with administrator rights: it sets up Chromium,
 * registers the embedded scheme and runs 三连阳特供版 as the main form. Otherwise it relaunches its own
 * executable with the runas verb, forwarding the same arguments, and the current instance ends.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;
using NetDimension.NanUI;
using System.Reflection;
using System.Linq;
using System.ComponentModel;

namespace DorreLia.CYROMEX.PC
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args) {
            var identity = WindowsIdentity.GetCurrent();
            Application.EnableVisualStyles();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            HtmlUILauncher.EnableFlashSupport = true;
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                /*
                 * WinForm 默认使用 GDI+ 进行绘制，这会降低文本质量。
                 * 如果你需要更好的文本渲染质量，请参考 https://docs.microsoft.com/zh-cn/dotnet/framework/whats-new/high-dpi-support-in-windows-forms
                 */
                Application.SetCompatibleTextRenderingDefault(false);
                // If Chromium fails to initialize, Main returns without showing any window.
                if (HtmlUILauncher.InitializeChromium())
                {
                    HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded");
                    Application.Run(new 三连阳特供版());
                }
            }
            else
            {
                // Each argument is wrapped in double quotes so arguments with spaces survive; for
                // example, [a b, c] becomes "a b" "c".
                ProcessStartInfo processInfo = new ProcessStartInfo
                {
                    FileName = Application.ExecutablePath,
                    Arguments = string.Join(" ", Args.Select(arg => "\"" + arg + "\"")),
                    Verb = "runas"
                };
                try
                {
                    Process.Start(processInfo);
                }
                catch (Win32Exception e) when (e.NativeErrorCode == 1223)
                {
                    // ERROR_CANCELLED: the user declined the elevation prompt
                }
                // Reached when the elevated copy starts or when the prompt is declined; any other
                // start failure escapes the catch before this line.
                Application.Exit();
            }
        }
    }
}
