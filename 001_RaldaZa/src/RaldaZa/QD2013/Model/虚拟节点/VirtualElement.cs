/*
 * Empty base type for the virtual-node classes, with only a parameterless constructor.
 */
namespace RaldaZa.QD2013.Model.虚拟节点
{
	public class VirtualElement
	{
		public VirtualElement()
		{
		}
	}
}
