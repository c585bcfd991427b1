/*
 * Holds four operation names as string constants.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class XHLOperateMethod
    {
        /// <summary>
        /// Each value matches its member's suffix, and string comparisons against it are exact and
        /// case-sensitive by default.
        /// </summary>
        public const string OperateMethod_Select = "Select";
        public const string OperateMethod_Replace = "Replace";
        public const string OperateMethod_Insert = "Insert";
        public const string OperateMethod_AddMaterial = "AddMaterial";
    }
}
