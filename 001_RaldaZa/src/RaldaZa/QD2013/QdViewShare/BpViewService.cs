using App.NativeBridge;
using RaldaZa.CommonLib;
using RaldaZa.QD2013.Args;
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;
using YuChuangPack;

namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 光厅服务
	/// </summary>
	public class BpViewService 
	{
        /// <summary>
        /// One static store backs every use of this service.
        /// </summary>
        private static BpViewStore _viewStore;
	}
}
