/*
 * Gives description text for item codes by returning the code itself, trimmed of surrounding white
 * space. All three public methods share Describe.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素代码的说明文字：代码本身即是其说明，空代码说明为空串
    /// </summary>
    public class SystemUseWithin
    {
        /// <summary>项目类别 typeNew 的说明</summary>
        public string GetXmItemTypeNewDesc(string typeNew)
        {
            return Describe(typeNew);
        }

        /// <summary>计算式底稿 formulaPaperId 的说明</summary>
        public string GetCxFormulaPaperDesc(string formulaPaperId)
        {
            return Describe(formulaPaperId);
        }

        /// <summary>工程量来源 allAreEos 的说明</summary>
        public string GetEOS(string allAreEos)
        {
            return Describe(allAreEos);
        }

        private static string Describe(string code)
        {
            // Null or empty gives the empty string, " abc " gives "abc", and an all-space code
            // trims to the empty string.
            return string.IsNullOrEmpty(code) ? string.Empty : code.Trim();
        }
    }
}
