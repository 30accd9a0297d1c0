/*
 * xUnit checks of start-up and the error log. Running the program shows the main window and
 * reports online and then offline through the status delegate. An error is written to the log file
 * with its date and exception type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 微信支付宝收款语音播报;

public class StartTests
{
    [Fact]
    public void RunShowsMainWindowOnlineThenOfflineWhenClosed()
    {
        var seen = new List<string>();
        主窗口类 窗口 = null;
        // The test handler runs after 主窗口类.状态通知, so it sees the label already updated. Closing the
        // window on the online report lets 运行 return after the offline report.
        收款播报.onlineStatus 状态 = 主窗口类.状态通知;
        状态 += 在线 =>
        {
            窗口 = 窗口 ?? Application.OpenForms.OfType<主窗口类>().Single();
            seen.Add(在线 + " " + 窗口.Visible + " " + 窗口.状态标签.Text);
            if (在线)
                窗口.BeginInvoke(new MethodInvoker(窗口.Close));
        };
        启动.运行(null, null, 状态);
        Assert.Equal(new[] { "True True 状态 : 在线", "False True 状态 : 离线" }, seen);
    }

    [Fact]
    public void ErrorIsAddedToTheLogWithTheTime()
    {
        string text = "测试错误 " + Guid.NewGuid();
        维护运行.错误(new InvalidOperationException(text));
        string line = File.ReadAllLines(维护运行.日志文件).Last(l => l.Contains(text));
        Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), line);
        Assert.Contains("InvalidOperationException", line);
    }
}
