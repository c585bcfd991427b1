/*
 * Gives QObject a default ident of 0 and an edit status that XML serialization skips.
 */
namespace RaldaZa.Framework.Core
{
    public partial class QObject : IIdentProvider
    {
        /// <summary>
        /// 编辑状态，已删除的对象不参与取最大编号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public EditStatus EditStatus { get; set; }

        /// <summary>
        /// 对象的编号，子类按自己的名称规则给出；默认没有编号(0)
        /// </summary>
        public virtual int GetIdent()
        {
            return 0;
        }
    }
}
