namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 分项属性数据项: the value names a sheet column can be read into, by column index.
    /// </summary>
    public static class PopulationUtl
    {
        private static readonly string[] _attrs = new string[]
        {
            "SeqCode", "Code", "Name", "Unit", "Amount", "Price", "DingE", "Artificial",
            "Material", "Machine", "Rate", "StripRow", "Remark", "Spec", "Brand", "Memo"
        };

        public static int GetPopulationCount()
        {
            return _attrs.Length;
        }

        public static string GetPopulationAttr(int index)
        {
            return index >= 0 && index < _attrs.Length ? _attrs[index] : null;
        }
    }
}
