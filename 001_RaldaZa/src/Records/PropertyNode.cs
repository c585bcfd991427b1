/*
 * Tree node with a name, a value, child nodes and stream buffers, which is indexed by name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Records
{
	internal class PropertyNode : ModelLib.NodeBase
	{
		private object nodeName;

		private object nodeValue;

		private List<PropertyNode> children;

		private List<Storage.Buffers.StreamBuffer> streamBuffers;

		/// <summary>
		/// Looks the name up through the base Item and casts the result. A null result stays null,
		/// and any other type throws InvalidCastException.
		/// </summary>
		public PropertyNode this[string name] => (PropertyNode)base.Item(name);
	}
}
