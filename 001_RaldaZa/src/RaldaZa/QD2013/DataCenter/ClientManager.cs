namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// Where the program's list data lies on this machine.
    /// </summary>
    public static class ClientManager
    {
        /// <summary>
        /// 清单XML数据目录: SystemData/DataCommon beside the program.
        /// </summary>
        public static string LcqdXmlPath
        {
            get { return System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon"); }
        }
    }
}
