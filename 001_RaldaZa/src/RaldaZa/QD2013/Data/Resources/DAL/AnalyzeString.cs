/*
 * Implements IAnalyzeString by building a short feature string: the length of the input text,
 * followed by five values that TSpcecialCharacterValueObtainer derives from the key.
 */
using RaldaZa.Pg.Utils.Tools;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
    public class AnalyzeString : IAnalyzeString
    {
        /// <summary>
        /// 获取输入字符串的简要特征字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns> 报告格式：总字符数_字母字符|数字字符|中文|其他|字母的数量</returns>
        public string GetAnalyzeString(string str, string key)
        {
            return GetAnalyzeDashStr(str, key);
        }
        #region "内部特征字符串逻辑"

        /// <summary>
        /// 获得dash型简要特征字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns>总字符数_字母|数字|中文|其他|字母的数量</returns>
        private string GetAnalyzeDashStr(string str, string key)
        {
            // Only this first value depends on str; a null str throws here.
            var count_of_sum = str.Length; //总和

            var count_of_characterStr = TSpcecialCharacterValueObtainer.GetPlaceholder(key); //字母数量
            var count_Letter = TSpcecialCharacterValueObtainer.GetUpperCharacter(key); //字母的数量
            var count_of_numberStr = TSpcecialCharacterValueObtainer.GetNumberCharacter(key); //数值数量
            var count_of_chinese = TSpcecialCharacterValueObtainer.GetChineseCharacter(key); //中文数量
            var count_otherStr = TSpcecialCharacterValueObtainer.GetOtherCharacter(key); //其他数量
            // The output order differs from the order of the calls above: the value from
            // GetUpperCharacter goes last, so a 10-character str yields '10_a|b|c|d|e', where e is
            // that value.
            return $"{count_of_sum}_{count_of_characterStr}|{count_of_numberStr}|{count_of_chinese}|{count_otherStr}|{count_Letter}";
        }

        #endregion           
    }
}
