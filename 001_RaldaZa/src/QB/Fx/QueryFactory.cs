namespace QB.Fx
{
	using System;
	using System.Collections.Generic;
	using System.Dynamic;
	using System.Linq.Expressions;
	using System.Runtime.InteropServices;

	/// <summary>
	/// QueryAdapter
	/// </summary>
	[ComVisible(false)]
	public sealed class QueryFactory
	{
		/// <summary>
		///生成Insert的Sql语句
		/// </summary>
		/// <param name="tableName">表名,默认为对象类型名</param>
		/// <param name="item">对象</param>
		/// <returns>返回Insert的Sql语句</returns>
		public static string CreateInsert(string tableName, object item)
		{
			return null;
		}

		/// <summary>
		/// 生成Update的Sql语句
		/// </summary>
		/// <param name="tableName">表名,默认为对象类型名</param>
		/// <param name="item">要修改的数据，除主键外所有数据被更新</param>
		/// <returns>返回update的语句</returns>
		public static string CreateUpdate(string tableName, object item)
		{
			return null;
		}

		/// <summary>
		/// 根据条件语句生成搜索的Sql语句
		/// </summary>
		/// <typeparam name="T">条件类型</typeparam>
		/// <param name="tableName">表名,默认为对象类型名</param>
		/// <param name="expression">条件表达式，支持and（多条件交集）"&&"与or（多条件并集）"||"</param>
		/// <returns>返回搜索语句</returns>
		public static QueryResult CreateQuery<T>(string tableName, Expression<Func<T, bool>> expression)
		{
			return null;
		}

		/// <summary>
		/// 处理某形式的表达式树
		/// </summary>
		/// <param name="body"></param>
		/// <param name="linkingType"></param>
		/// <param name="queryProperties"></param>
		private static void WalkTree(BinaryExpression body, ExpressionType linkingType, ref List<QueryParameter> queryProperties)
		{

		}

		/// <summary>
		/// 取表达式中的属性名
		/// </summary>
		/// <param name="body"></param>
		/// <returns></returns>
		private static string GetPropertyName(BinaryExpression body)
		{
			return null;
		}

		/// <summary>
		/// 通过表达式取出操作符
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private static string GetOperator(ExpressionType type)
		{
			return null;
		}
	}

	/// <summary>
	/// 查询参数
	/// </summary>
	internal class QueryParameter
	{
		#region ctor

		/// <summary>
		/// Arguments come in the order linking operator, property name, value, query operator. Both
		/// operators are plain strings, so swapping them still compiles.
		/// </summary>
		internal QueryParameter(string linkingOperator, string propertyName, object propertyValue, string queryOperator)
		{
			LinkingOperator = linkingOperator;
			PropertyName = propertyName;
			PropertyValue = propertyValue;
			QueryOperator = queryOperator;
		}

		#endregion

		#region public

		private string _LinkingOperator;

		private string _PropertyName;

		/// <summary>
		/// 属性值
		/// </summary>
		private object _PropertyValue;

		/// <summary>
		/// 操作符
		/// </summary>
		private string _QueryOperator;

		/// <summary>
		/// Every property has a public setter, so a parameter can change after construction. No
		/// value is validated or checked for null.
		/// </summary>
		public string LinkingOperator
		{
			get { return _LinkingOperator; }
			set { _LinkingOperator = value; }
		}

		public string PropertyName
		{
			get { return _PropertyName; }
			set { _PropertyName = value; }
		}

		/// <summary>
		/// 属性值
		/// </summary>
		public object PropertyValue
		{
			get { return _PropertyValue; }
			set { _PropertyValue = value; }
		}

		/// <summary>
		/// 操作符
		/// </summary>
		public string QueryOperator
		{
			get { return _QueryOperator; }
			set { _QueryOperator = value; }
		}

		#endregion
	}

	/// <summary>
	/// Sql封装结构
	/// </summary>
	[ComVisible(false)]
	public class QueryResult
	{
		#region ctor

		/// <summary>
		/// Sql封装结构
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="param"></param>
		public QueryResult(string sql, object param)
		{
			// SQL text and parameter object are held together in one read-only tuple, so a result
			// cannot be repointed after construction. Either part may be null.
			_result = new Tuple<string, object>(sql, param);
		}

		#endregion

		#region public

		private readonly Tuple<string, object> _result;

		public string Sql
		{
			get { return _result.Item1; }
		}

		/// <summary>
		/// Returns the object as passed in. For a reference type, changes to its contents made
		/// elsewhere show through here.
		/// </summary>
		public object Param
		{
			get { return _result.Item2; }
		}

		#endregion
	}
}
