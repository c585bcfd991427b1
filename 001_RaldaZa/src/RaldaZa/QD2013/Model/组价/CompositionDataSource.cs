/*
 * Sources of composition data, with Chinese labels. The values are powers of two (1, 2, 4, 8, 16)
 * with None 0, although the enum has no [Flags] attribute.
 */
namespace RaldaZa.QD2013.Model.组价
{
    public enum CompositionDataSource
    {
        [System.ComponentModel.Description("无")]
        None = 0,
        [System.ComponentModel.Description("个人组价数据")]
        Compose = 1,
        [System.ComponentModel.Description("云工程数据")]
        Project = 2,
        [System.ComponentModel.Description("企业数据")]
        Enterprise = 4,
        AIEnterpriseJmQdDe = 1 << 3,
        EnterpriseJmQdDe = 1 << 4,
    }
}
