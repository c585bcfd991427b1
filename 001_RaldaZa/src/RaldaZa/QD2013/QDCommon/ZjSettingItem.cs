
namespace RaldaZa.QD2013.QDCommon
{
    public class ZjSettingItem
    {
        public string Section { get; set; }
        public string Ident { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Entries start visible; a caller must set this to false explicitly to hide one.
        /// </summary>
        public bool Visible { get; set; } = true;
    }
}
