/*
 * Two settable numbers that describe how a quantity was taken.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 工程量的取法：实际工程量与系数
    /// </summary>
    public class DekwPropInfo
    {
        public double SjGcl { get; set; }

        public double Xzfs { get; set; }
    }
}
