/*
 * Plain settable values for a ration's use; FromItem leaves DekwPropInfo null.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额在工程中的用量：数量、单价、合价，以及（有时）工程量的取法
    /// </summary>
    public class DekwUseData
    {
        public double Sl { get; set; }

        public double Jg { get; set; }

        public double Jsz { get; set; }

        public DekwPropInfo DekwPropInfo { get; set; }
    }
}
