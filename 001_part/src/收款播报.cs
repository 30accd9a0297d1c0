namespace 微信支付宝收款语音播报
{
    internal class 收款播报
    {
        // Reports whether the announcer is online (true) or offline (false).
        public delegate void onlineStatus(bool 在线);
    }

}
