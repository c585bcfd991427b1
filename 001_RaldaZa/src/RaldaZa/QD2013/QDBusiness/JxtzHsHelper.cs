/*
 * Reads a JSON array of JxtzHsItem rules from a file into RuleItems. GetMatchedItems then filters
 * those rules by calling each rule's IsMatch with the given tax mode and flag.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDBusiness
{
	/// <summary>
	/// 回收备案函项目特征编码辅助类
	/// </summary>
	public class JxtzHsHelper
	{
		private List<JxtzHsItem> _RuleItems = null;

		public List<JxtzHsItem> RuleItems { get { return _RuleItems; } set { _RuleItems = value; } }

		/// <summary>
		/// 从文件加载规则
		/// </summary>
		/// <param name="path"></param>
		public void Load(string path)
		{
			using (var sr = new StreamReader(path, System.Text.Encoding.Default))
			{
				string JsonString = sr.ReadToEnd();
				// A blank file leaves _RuleItems unchanged, which is null if nothing was loaded
				// before.
				if (!string.IsNullOrWhiteSpace(JsonString))
				{
					_RuleItems = JsonConvert.DeserializeObject<List<JxtzHsItem>>(JsonString);
				}
			}
		}

		/// <summary>
		/// 返回符合指定条件的规则
		/// </summary>
		public IEnumerable<JxtzHsItem> GetMatchedItems(string taxMode, bool isStagnated)
		{
			// The filter is lazy and runs when enumerated. A null _RuleItems makes Where throw.
			return _RuleItems.Where(x => x.IsMatch(taxMode, isStagnated));
		}

	}
}
