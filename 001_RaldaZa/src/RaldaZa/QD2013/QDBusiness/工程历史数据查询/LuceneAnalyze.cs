/*
 * Splits a keyword into terms with the JieHanFeiCi analyzer and its default stop words, after
 * dropping configured words from the keyword's dot-separated parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    // 试验分词模块
    public class LuceneAnalyze
    {
		#region 分词
		/// <summary>
		/// 分词器
		/// </summary>
		/// <param name="keyword">关键词</param>
		/// <returns>分词集合</returns>
		public string[] AnalyzerKey(string keyword )
		{
			// Null or empty input throws ArgumentNullException.
			if (string.IsNullOrEmpty(keyword))
			{
				throw new ArgumentNullException("keyword", "待分词字段不可为空");
			}

			keyword = CleanKeyword(keyword);
			var s = JieHanFeiCi.Analyzer.Stop.StopAnalyzer.DefaultStopWords//  停用词字典
				.ToLookup(c=>c);
			
			return JieHanFeiCi.Analyzer.Core.CoreAnalyzer.Analyze(keyword, s).Select(xx => xx.Text).ToArray();
		}
		private string CleanKeyword(string keyword)
		{
			// Example: with 涂料 configured, 墙面. 涂料.a becomes 墙面.a, because each part is trimmed
			// before the check and empty parts are dropped.
			var storageWords = new HashSet<string>(ConfigUtils.StorageKeyWords.Select(x => x.Trim()));
			var dict = new List<string>();
			foreach (var xx in keyword.Split(new char[] {'.' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var word = xx.Trim();
				if (!storageWords.Contains(word))
					dict.Add(word);
			}
			return string.Join(".", dict);
		}
		#endregion
    }
}
