/*
 * Registers two project-quantity view expansions with the expansion framework through
 * IExpansionFactory: 分部分项 first, then 技术措施.
 */
using System.Windows.Forms;
using RaldaZa.Framework;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Plug;
namespace RaldaZa.QD2013.Plug
{
    /// <summary>
    /// 工程量的文档视图扩展
    /// </summary>
    public class 工程量Expansions :
        IExpansionFactory<IDocumentViewExpansion>
    {
        /// <summary>
        /// 所有的子扩展点
        /// </summary>
        static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]{
            new 分部分项(),
            new 技术措施(),
        };
        /// <summary>
        /// 获取本插件点的实例.
        /// </summary>
        /// <returns>IDocumentViewExpansion数组</returns>
        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            // Every caller gets the same static array and the same two expansion objects, so any
            // state they keep is shared, and a write into the array is seen by all.
            return expansions;
        }
    }
}
