/*
 * Extension helpers for XmlNode that clear all children and read one attribute as bool, double,
 * int, string, DateTime or Color, falling back to the caller's default. The default is used only
 * when the attribute is missing. A present value, even an empty one, goes through the conversion
 * helper.
 */
using System;
using System.Xml;
using System.Drawing;
using RaldaZa.Framework.Extension;

namespace RaldaZa.UIControl
{
	public static class XmlNodeExtensions
	{
		/// <summary>
		/// 移除所有子節點
		/// </summary>
		public static void RemoveChilds(this XmlNode xmlNode)
		{
			if (xmlNode.ChildNodes != null)
			{
				// ChildNodes is a live list, so removing item 0 repeatedly shrinks it until it is
				// empty. Removing by index in a forward loop would skip nodes.
				while (xmlNode.ChildNodes.Count > 0)
					xmlNode.RemoveChild(xmlNode.ChildNodes.Item(0));
			}
		}

		/// <summary>
		/// 讀取此節點的bool屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static bool ReadBool(this XmlNode xmlNode, string attributeName, bool def)
		{
			if (xmlNode.Attributes[attributeName] != null)
				return xmlNode.Attributes[attributeName].Value.ToBoolean();

			return def;
		}

		/// <summary>
		/// 讀取此節點的double屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static double ReadDouble(this XmlNode xmlNode, string attributeName, double def)
		{
			if (xmlNode.Attributes[attributeName] != null)
				return xmlNode.Attributes[attributeName].Value.ToDouble();

			return def;
		}

		/// <summary>
		/// 讀取此節點的Int屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static int ReadInt(this XmlNode xmlNode, string attributeName, int def)
		{
			if (xmlNode.Attributes[attributeName] != null)
				return xmlNode.Attributes[attributeName].Value.ToInt();

			return def;
		}

		/// <summary>
		/// 讀取此節點的string屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static string ReadString(this XmlNode xmlNode, string attributeName, string def)
		{
			if (xmlNode.Attributes[attributeName] != null)
				return xmlNode.Attributes[attributeName].Value.ToString();

			return def;
		}

		/// <summary>
		/// 讀取此節點的DateTime屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static DateTime ReadString(this XmlNode xmlNode, string attributeName, DateTime def)
		{
			// The type of def decides between this overload and the string one. Here the value is
			// parsed by ToParseDateTime.
			if (xmlNode.Attributes[attributeName] != null)
				return xmlNode.Attributes[attributeName].Value.ToParseDateTime();

			return def;
		}

		/// <summary>
		/// 讀取此節點的Color屬性，如果沒有的話就傳回預設值
		/// </summary>
		public static Color ReadColor(this XmlNode xmlNode, string attributeName, Color def)
		{
			// The integer is read as packed 32-bit ARGB, with alpha in the high byte. For example,
			// "-16777216" (0xFF000000) gives opaque black.
			if (xmlNode.Attributes[attributeName] != null)
				return Color.FromArgb(xmlNode.Attributes[attributeName].Value.ToInt());

			return def;
		}
	}
}
