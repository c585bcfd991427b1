/*
 * Builds XML elements with attributes given as name/value pairs and appends or updates child
 * elements matched on a key attribute. It also sets or removes a single attribute depending on its
 * value. Attributes are created through the passed XmlDocument, since nodes must belong to the
 * document they are added to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RaldaZa.Framework.Extension;

namespace RaldaZa.UIControl
{
	public static class XmlDocumentExtensions
	{
		#region XmlElement

		/// <summary>
		/// 创建一个新的節點，可指定它的訊息
		/// </summary>
		public static XmlNode CreateNode(this XmlDocument xmlDoc, string elementName, params KeyValuePair<string, string>[] elementProperties)
		{
			// The node is created detached, so the caller must append it to the tree. A second
			// pair with the same key replaces the first, because XmlAttributeCollection.Append
			// removes a same-named attribute.
			XmlNode node = xmlDoc.CreateElement(elementName);

			foreach (var p in elementProperties)
			{
				var att = xmlDoc.CreateAttribute(p.Key);

				att.Value = p.Value;
				node.Attributes.Append(att);
			}

			return node;
		}

		/// <summary>
		/// 往指定節點加上子節點，可指定訊息
		/// 這附會檢查是否已經有重複
		/// </summary>
		public static XmlNode AppendNode(this XmlDocument xmlDoc, XmlNode parentNode, string elementName, string primarykey = "Name", params KeyValuePair<string, string>[] elementProperties)
		{
			// When no pair has the primarykey name, findKey is the default pair with a null key.
			// That matches no attribute, so a new element is always appended.
			var findKey = elementProperties.FirstOrDefault(x => x.Key == primarykey);

			//尋找重複的key
			var existsNode = parentNode.SelectNodes(elementName).OfType<XmlNode>().FirstOrDefault(node => node.Attributes.OfType<XmlAttribute>().Any(x => x.Name == findKey.Key && x.Value == findKey.Value));

			//已經有了的話就更新訊息
			if (existsNode != null)
			{
				// Existing attributes with the same names are replaced, and any others already on
				// the node are kept.
				foreach (var item in elementProperties)
				{
					var att = xmlDoc.CreateAttribute(item.Key);
					att.Value = item.Value;
					existsNode.Attributes.Append(att);
				}

				return existsNode;
			}

			XmlNode node = xmlDoc.CreateElement(elementName);

			foreach (var item in elementProperties)
			{
				var att = xmlDoc.CreateAttribute(item.Key);
				att.Value = item.Value;
				node.Attributes.Append(att);
			}

			return parentNode.AppendChild(node);
		}

		public static void AppendOrUpdateAttribute(this XmlDocument xmlDoc, XmlAttributeCollection attributes, string name, string value)
		{
			var exists = attributes.OfType<XmlAttribute>().FirstOrDefault(item => item.Name == name);

			// When IsNotEmpty is false the attribute is removed, or left absent if it was never
			// there.
			if (value.IsNotEmpty())
			{
				if (exists == null)
				{
					var xattribute = xmlDoc.CreateAttribute(name);
					xattribute.Value = value;
					attributes.Append(xattribute);
				}
				else
					exists.Value = value;
			}
			else if (exists != null)
				attributes.Remove(exists);
		}
		#endregion

	}
}
