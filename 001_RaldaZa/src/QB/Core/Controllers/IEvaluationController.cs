using System;
using System.Collections.Generic;
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Fx.Applications;

namespace QB.Core.Controllers
{
	public enum NonCompeteFeeEvaluateTypes
	{
		Fee,
		Rate
	}

	/// <summary>
	/// This is base interface for all evaluation controller implementations
	/// </summary>
	public interface IEvaluationController
	{
		Guid Key { get; set; }

		string Name { get; set; }

		string ReviewContent { get; set; }

		/// <summary>
		/// This is get-only, so callers cannot replace the result; only the implementation sets it.
		/// </summary>
		EvaluationResult EvaluationResult { get; }

		/// <summary>
		/// Initialize the evaluation process
		/// </summary>
		void Initialize(QB.Model.DocumentRoot root);

		/// <summary>
		/// Run the evaluation process and shows results
		/// </summary>
		void Run();

        /// <summary>
        /// 单独调用，不显示stp文件以及弹出搜索框页面方法
        /// </summary>
        void RunOnly();

		/// <summary>
		/// Shows results
		/// </summary>
		object Show();

		/// <summary>
		/// Shutdown evaluation process
		/// </summary>
		void Shutdown();

		#region 验证结果

		/// <summary>
		/// This is an IEnumerable and may be deferred, so buffer it before enumerating more than
		/// once.
		/// </summary>
		IEnumerable<ValidationResult> GetResults();

		#endregion

		#region Convert Result 

		/// <summary>
		/// 转换为对比结果样式
		/// </summary>
		CompareResult ChangeToCompareResult(object o);

		#endregion

		/// <summary>
		/// Returns nothing, so any verdict is written into the BidderResult passed in.
		/// </summary>
		void JudgeResult(BidderResult br);

		object ViewModel { get; }
	}
}
