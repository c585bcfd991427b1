/*
 * Declares the material-replacement conversion item: a ClHs carrying a ration code and the source
 * material's code and name. It reports the THZC group, Type 3 and Index 2, one above THs.
 */
namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 不存在的定额主材替换为
    /// 通用行/定额主材
    /// </summary>
    public class ReplaceZc : ClHs
    {
        public string DeBh { get; set; }

        public string SrcClBh { get; set; }

        public string SrcClMc { get; set; }

        public override string Name
        {
            get
            {
                return HsGroup.THZC;
            }
        }
        public override int Type
        {
            get
            {
                return 3;
            }
        }
        public override int Index
        {
            get
            {
                //替换主材需要在换算之后执行
                return 2;
            }
        }
    }
}
