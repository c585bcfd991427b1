namespace RaldaZa.QdParametric
{
    /// <summary>
    /// Where the parametric bill module reports what it does.
    /// </summary>
    public interface IQdLogger
    {
        void Log(string message);

        void Info(string message);

        void Error(string message);
    }

    /// <summary>
    /// 系数取位方式: how conversion coefficients are cut to their digits.
    /// </summary>
    public enum BcMethod
    {
        Rouding,
    }
}
