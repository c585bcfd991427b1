/*
 * Service class keeping one static BpViewStore, shared by all instances.
 */
using App.NativeBridge;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 光厅服务
	/// </summary>
	public class BpViewService 
	{
        private static BpViewStore _viewStore;
	}
}
