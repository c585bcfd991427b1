/*
 * Virtual-node subclass of VirtualElement that adds no members.
 */
namespace RaldaZa.QD2013.Model.虚拟节点
{
	public class VirtualClItem : VirtualElement
	{
		public VirtualClItem()
		{
		}
	}
}
