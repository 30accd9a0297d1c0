/*
 * Starts the Windows Forms program: it sets text rendering and visual styles, routes UI-thread and
 * app-domain exceptions to message boxes and 维护运行.错误, and then hands the command-line arguments
 * and a status callback to 启动.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace 微信支付宝收款语音播报
{
    internal static class Program
    { 
        private static void CurrentDomain_UnhandledException(System.Object sender, System.UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            MessageBox.Show("运行错误 : " + ex.ToString());
            维护运行.错误(ex);
        }

        private static void UIThreadException(System.Object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            string str = "Windows窗体线程异常 : \n\n";
            try
            {
                MessageBox.Show(str += t.Exception.Message + Environment.NewLine + t.Exception.StackTrace);
            }
            catch
            {
                // If showing the detailed message throws, str is replaced with this fallback text,
                // and that is what gets logged.
                MessageBox.Show(str = "不可恢复的Windows窗体异常，应用程序将退出！");
            }
            维护运行.错误(str);
        }

        private static void 异常设置()
        {
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(UIThreadException);
            // CatchException sends UI-thread exceptions to ThreadException; it must be set before
            // any control is created.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }
        
        [STAThread]
        static void Main(string[] args)
        {
            // This must run before the first window is created; true selects GDI+ text rendering.
            Application.SetCompatibleTextRenderingDefault(true);
            Application.EnableVisualStyles();
            异常设置();
            启动.args = args;
            启动.运行(null, null, new 收款播报.onlineStatus(主窗口类.状态通知));
        }
    }

}
