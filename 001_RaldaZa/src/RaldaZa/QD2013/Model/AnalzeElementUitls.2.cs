
/*
 * Abstract analysis-condition parser type that holds one private static instance of itself.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分析条件解析
    /// </summary>
    public abstract class AnalzeElementUitls
    {
        private static AnalzeElementUitls _GenalzeElementUitls;
    }
}
