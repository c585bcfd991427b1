namespace RaldaZa.Framework.FileRecycle.Common.Zip
{
  using System;

  /// <summary>
  /// SharpZipBaseException 是所有 SharpZipLib 类的异常的基类
  /// </summary>
  [Serializable]
  public class SharpZipBaseException : ApplicationException
  {
    #region 构造函数
    /// <summary>
    /// 初始化 <see cref="SharpZipBaseException"/> 类的新实例 
    /// </summary>
    public SharpZipBaseException()
    {
    }

    /// <summary>
    /// 初始化 <see cref="SharpZipBaseException"/> 类的新实例。
    /// </summary>
    /// <param name="message">一个描述错误的 <see cref="string"/>。</param>
    public SharpZipBaseException(string message) : base(message)
    {
    }

    /// <summary>
    /// 使用序列化数据初始化 <see cref="SharpZipBaseException"/> 类的新实例
    /// </summary>
    /// <param name="info">包含有关所引发异常的序列化对象数据的 <see cref="T:System.Runtime.Serialization.SerializationInfo"/></param>
    /// <param name="context">包含有关源或目标的上下文信息的 <see cref="T:System.Runtime.Serialization.StreamingContext"/></param>
    protected SharpZipBaseException(System.Runtime.Serialization.SerializationInfo info,
                                    System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// 使用对导致当前异常的异常的引用初始化 <see cref="SharpZipBaseException"/> 类的新实例
    /// </summary>
    /// <param name="message">解释异常原因的错误信息。</param>
    /// <param name="innerException">导致当前异常的异常。</param>
    public SharpZipBaseException(string message, Exception innerException) : base(message, innerException)
    {
    }

    #endregion
  }
}
