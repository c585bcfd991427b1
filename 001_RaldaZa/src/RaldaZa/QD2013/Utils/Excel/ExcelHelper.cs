namespace RaldaZa.QD2013.Utils.Excel
{
    /// <summary>
    /// Excel 导入行的序号
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 序号所属的业务目录：序号的第一段（如 2.1.3 属于 2）；没有序号时为空
        /// </summary>
        public static string GetBtTypeFromSerialNum(string serialNum)
        {
            if (string.IsNullOrWhiteSpace(serialNum))
                return string.Empty;
            return serialNum.Trim().Split('.')[0];
        }
    }
}
