/*
 * Extension helpers that read a node's attribute, either converted to a requested type or as a raw
 * string. They also return a document's root element and find or create a child element by name.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace RaldaZa.UIControl.Common
{
	/// <summary>
	/// 给XmlNode做扩展
	/// </summary>
	internal static class XmlNodeExtensions
	{
		/// <summary>
		/// 获取元素的属性
		/// 如果属性值为空 则返回defValue
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TValue AttribAs<TValue>(this XmlNode element, string name, TValue defValue = default(TValue))
		{
			// Only a missing attribute yields defValue. A present but empty value still goes to
			// Convert.ChangeType, which throws for types such as int; "5" with TValue int gives 5.
			if (element.Attributes[name] == null)
				return defValue;

			return (TValue)Convert.ChangeType(element.Attributes[name].Value, typeof(TValue));
		}

		/// <summary>
		/// 获取元素的属性
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string AttribAsString(this XmlNode element, string name)
		{
			if (element.Attributes[name] == null)
				return null;

			return element.Attributes[name].Value;
		}

		/// <summary>
		/// 文档的根元素
		/// </summary>
		internal static XmlNode Root(this XmlDocument document)
		{
			return document.DocumentElement;
		}

		/// <summary>
		/// 尋找此節點，你也可以指定父節點，如果沒有此節點的話就建立一个
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static XmlNode FindOrCreate(this XmlDocument document, string name, XmlNode parNode = null)
		{
			if (parNode == null)
				parNode = document.Root();

			// name is an XPath relative to parNode, and only the first match is returned. When
			// nothing matches, a new element is appended as parNode's last child.
			XmlNode findedNode = parNode.SelectSingleNode(name);
			if (findedNode == null)
			{
				findedNode = document.CreateElement(name);
				parNode.AppendChild(findedNode);
			}
			return findedNode;
		}
	}
}
