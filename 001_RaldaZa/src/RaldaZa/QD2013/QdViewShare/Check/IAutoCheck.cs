using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	public interface IAutoCheck
	{	    
		/// <summary>
		/// 进度条进度增加1
		/// </summary>
		void ProgressIncrease();
		/// <summary>
		/// 进度条进度归零
		/// </summary>
		void ProgressReset();
        
		/// <summary>
		/// 中止检查
		/// </summary>
		void AbortCheck();
        
		/// <summary>
		/// 检查完成
		/// </summary>
		void CheckFinished();
		/// <summary>
		/// 设置检查状态
		/// </summary>
		/// <param name="status">状态消息</param>
		void SetCheckStatus(string status);

		/// <summary>
		/// Receives one element together with every check item it failed.
		/// </summary>
		void BindErrorInfo(KeyValuePair<Element, List<ElementCheckItem>> value);
	}
}
