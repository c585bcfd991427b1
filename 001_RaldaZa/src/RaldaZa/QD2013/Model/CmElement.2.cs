using System;
using System.Collections;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    /// <summary>
    /// 扩展自定义样式元素   
    /// 扩展方式:
    ///        map = Extension，管线宽度
    ///        filter = Extension 管线宽度=0.1
    ///        技术要求:
    ///        将Extension属性存储到Map中，通过匹配
    ///        Extension得到线宽，对模板进行解析，得到当前工程量
    ///        为此名称+线宽 用作替换条件，达到多条目情况下，来替换模板中的工程量的目的
    ///        固：需要计算所有符合规则的工程量，对管线宽度扩展属性加以限制，替换空值
    /// </summary>
    public abstract class CmElement : CustomValueElement, IEnumerable
    {
        protected abstract IEnumerator GetDefalutEnumerator();
        bool Lock = false;
        /// <summary>
        /// CmElement is abstract, so the shared instance is a StandardElement created once when the
        /// type loads.
        /// </summary>
        static internal CmElement Shared = new StandardElement();
    }
}
