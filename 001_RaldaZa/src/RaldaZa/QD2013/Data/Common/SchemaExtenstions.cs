namespace System.Data.SchemaExtenstions
{
    /// <summary>
    /// 读取字段值时的辅助方法
    /// </summary>
    public static class SchemaExtenstions
    {
        /// <summary>
        /// 值为空（null 或 DBNull）
        /// </summary>
        public static bool IsDBNull(this object value)
        {
            return value == null || value == DBNull.Value;
        }
    }
}
