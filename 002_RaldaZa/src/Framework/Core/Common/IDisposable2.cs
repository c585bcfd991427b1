using System;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Core.Common
{
	/// <summary>
	/// IDisposable 基类接口，扩展自 IDisposable 接口，其中增加了 Disposed 属性，以表明当前类是否运行已经释放，扩展 OnDisposed 事件，用于外界监听当前类的已释放事件<para/>
	/// 当调用 Dispose() 方法时，会触发 OnDisposed 事件，同时 Disposed 属性将返回 true
	/// </summary>
	public interface IDisposable2 : IDisposable
	{
		/// <summary>
		/// Raised on Dispose, after which Disposed returns true.
		/// </summary>
		event EventHandler OnDisposed;

		[XmlIgnore]
		bool Disposed { get; }
	}
}
