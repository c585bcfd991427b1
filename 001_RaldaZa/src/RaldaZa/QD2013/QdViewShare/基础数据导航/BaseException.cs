namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    using System;

    /// <summary>
    /// A fault the program reports to the user by its message.
    /// </summary>
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message)
        {
        }
    }
}
