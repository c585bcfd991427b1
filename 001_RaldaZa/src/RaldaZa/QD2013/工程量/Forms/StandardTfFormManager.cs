namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 标准土方: which specialty a fee type (取费类型) belongs to.
    /// </summary>
    public static class StandardTfFormManager
    {
        /// <summary>
        /// 土建工程 for the building, decoration and earthwork fee types (their names hold 建筑, 土建, 装饰
        /// or 土石方); any other type is its own specialty.
        /// </summary>
        public static string GetSpecialty(string type)
        {
            if (string.IsNullOrEmpty(type))
                return type;
            foreach (string word in new[] { "建筑", "土建", "装饰", "土石方" })
            {
                if (type.Contains(word))
                    return "土建工程";
            }
            return type;
        }
    }
}
