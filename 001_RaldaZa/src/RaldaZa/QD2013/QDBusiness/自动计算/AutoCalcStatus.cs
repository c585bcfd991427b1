namespace RaldaZa.QD2013.QDBusiness.自动计算
{
    /// <summary>
    /// None is 0, the state before any run starts.
    /// </summary>
    public enum AutoCalcStatus
    {
        None,
        Calcing,
        Stopping,
        /// <summary>The model's run states: started, polling, stopped, disposed.</summary>
        Started,
        Working,
        Stop,
        Unkonwn,
        /// <summary>The states the auto-calculation view shows: a calculation event started, it
        /// did real calculation, it finished, it timed out.</summary>
        计算事件启动,
        计算事件启动后进行了实质计算,
        计算事件完成,
        计算超时,
    }
}
