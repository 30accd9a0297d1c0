using System;
using System.IO;

namespace 微信支付宝收款语音播报
{
    internal static class 维护运行
    {
        // The error log, a plain text file beside the exe.
        internal static readonly string 日志文件 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "错误日志.txt");

        public static void 错误(Exception ex)
        {
            错误(ex.ToString());
        }

        public static void 错误(string str)
        {
            File.AppendAllText(日志文件, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + str + Environment.NewLine);
        }
    }

}
