/*
 * A small fixed-size window whose one label starts offline. The constructor keeps the newest
 * instance in a static field, so the static 状态通知 can switch that label between online and offline
 * text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace 微信支付宝收款语音播报
{
    internal class 主窗口类 : Form
    {
        private static 主窗口类 当前窗口;

        internal Label 状态标签;

        public 主窗口类()
        {
            Text = "微信支付宝收款语音播报";
            ClientSize = new Size(360, 120);
            StartPosition = FormStartPosition.CenterScreen;
            状态标签 = new Label();
            状态标签.Location = new Point(20, 40);
            状态标签.AutoSize = true;
            状态标签.Text = "状态 : 离线";
            Controls.Add(状态标签);
            当前窗口 = this;
        }

        // Shows the status that 收款播报.onlineStatus reports in the open main window.
        public static void 状态通知(bool 在线)
        {
            // A report that comes before any window exists, or after it is disposed, is dropped
            // because there is no live label to change.
            if (当前窗口 != null && !当前窗口.IsDisposed)
                当前窗口.状态标签.Text = 在线 ? "状态 : 在线" : "状态 : 离线";
        }
    }

}
