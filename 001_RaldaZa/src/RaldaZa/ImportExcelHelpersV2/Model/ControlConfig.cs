namespace RaldaZa.ImportExcelHelpersV2.Model
{
    /// <summary>
    /// 界面控件描述类(JSON数据映射)
    /// </summary>
    public class ControlConfig
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }

}
