/*
 * A plain holder of two private string values.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class CancelDeWjtzCfgItem
    {
        private string _tgBh;		// 调改编号
        private string _tgBmc;		// 调改编码

    }
}
