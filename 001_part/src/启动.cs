using System;
using System.IO;
using System.Windows.Forms;
using Sunisoft.IrisSkin;

namespace 微信支付宝收款语音播报
{
    internal static class 启动
    {
        public static string[] args;

        // 窗口: the window to show, null for the main window; 皮肤文件: the skin to use, null for the
        // shipped Skins/Default.ssk beside the exe. The status is online while the window runs.
        public static void 运行(Form 窗口, string 皮肤文件, 收款播报.onlineStatus 状态)
        {
            窗口 = 窗口 ?? new 主窗口类();
            SkinEngine 皮肤 = new SkinEngine();
            皮肤.SkinFile = 皮肤文件 ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins", "Default.ssk");
            皮肤.AddForm(窗口);
            窗口.Shown += delegate { 状态(true); };
            窗口.FormClosed += delegate { 状态(false); };
            Application.Run(窗口);
        }
    }

}
