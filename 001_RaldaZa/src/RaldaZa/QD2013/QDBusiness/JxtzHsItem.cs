namespace RaldaZa.QD2013.QDBusiness
{ 
    /// <summary>
	/// 三类工程(工程+单位工程+分部分项+单措+调整表)变动的辅助类
	/// </summary> 
	public  class JxtzHsItem
	{
		private string _ItemNumber;
        private string _MatchBH;
		private string _Match;
		private string _Exp;

        /// <summary>
        ///  Json文件中的1、2、3、…78
        /// </summary>
        public string MC { get => _ItemNumber; set => _ItemNumber = value; }
        public string MatchBH { get => _MatchBH; set => _MatchBH = value; }
        /// <summary>
        /// 匹配项目特征文本库
        /// </summary>
        public string Match { get => _Match; set => _Match = value; }
        /// <summary>
        /// 匹配后进行规则更新
        /// </summary>
        public string Exp { get => _Exp; set => _Exp = value; }



		/// <summary>
		/// 是否匹配
		/// </summary>
		/// <param name="taxMode"></param>
		/// <param name="isStagnated"></param>
		/// <returns></returns>
		public bool IsMatch(string taxMode, bool isStagnated)
		{
			// "0" always matches. "1" compares Match to taxMode with case-sensitive equality. "2"
			// compares Match to bool.ToString(), so Match must read "True" or "False" with that
			// capitalisation. Any other MatchBH, null included, never matches.
			switch (MatchBH)
			{
				case "0": // 不会造成串层行数变化的项目特征（总项目特征、单位专业、附录专业） 
					return true;
                case "1": // 不会造成串层行数变化的项目特征（单位专业、附录专业）
                    return Match == taxMode;
				case "2": // 会造成串层行数变化的项目特征 (费组、服从)
					return Match == isStagnated.ToString();
				default:
					return false;
			}
		}
	}

}
