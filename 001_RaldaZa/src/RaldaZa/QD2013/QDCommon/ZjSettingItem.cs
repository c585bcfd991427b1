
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

        /// <summary>
        /// The attributes of an hs item of zj_setting.xml: xmlname, name, type and beizhu (remark).
        /// </summary>
        public string Xmlname { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Beizhu { get; set; }
    }
}
