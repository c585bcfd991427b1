using System.ComponentModel;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	/// <summary>
	/// 要素类型
	/// 将来扩展检查要素的时候，这里加上新的要素类型
	/// </summary>
	[System.Flags]
	public enum CheckElementType
	{
		/// <summary>
		/// 空
		/// </summary>
		[Description("")]
		None = 0,
		/// <summary>
		/// 所有，用于全局检查
		/// </summary>
		[Description("所有")]
		All = 1 << 1,

		/// <summary>
		/// 工程文档
		/// </summary>
		[Description("工程文档")]
		Doc = 1 << 2,

		/// <summary>
		/// 单项工程
		/// </summary>
		[Description("单项工程")]
		Dx = 1 << 3,

		/// <summary>
		/// 单位工程
		/// </summary>
		[Description("单位工程")]
		Dw = 1 << 4,

		/// <summary>
		/// 分项工程
		/// </summary>
		[Description("分项工程")]
		Fx = 1 << 5,

		/// <summary>
		/// 项目
		/// </summary>
		[Description("项目")]
		Xm = 1 << 6,

		/// <summary>
		/// 消耗量
		/// </summary>
		[Description("消耗量")]
		Hl = 1 << 7,

		/// <summary>
		/// 目录
		/// </summary>
		[Description("目录")]
		GcCatalog = 1 << 8,

		/// <summary>
		/// 费用
		/// </summary>
		[Description("费用")]
		Fy = 1 << 9,

		/// <summary>
		/// 清单
		/// </summary>
		[Description("清单")]
		Qd = 1 << 10,

		/// <summary>
		/// 定额
		/// </summary>
		[Description("定额")]
		De = 1 << 11
	}
}
