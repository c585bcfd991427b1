using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using static RaldaZa.QD2013.Model.DocumentExState;
using RaldaZa.QD2013.QDCommon;
using System.Web.Script.Serialization;
using System.Security.Cryptography;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文档扩展状态
    /// </summary>
    public class DocumentExState : IDocumentExState
    {
        /// <summary>
        /// Thin view over a Document; the stage and category values are read and written straight
        /// through it.
        /// </summary>
        private Document _document;
        public DocumentExState(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            if (_document == null)
                return;
            // After Close the properties must not be used, because they dereference _document.
            this._document = null;
        }

        /// <summary>
        /// 编制类别
        /// </summary>
        public string 编制类别
        {
            get { return _document.编制类别; }
            set { _document.编制类别 = value; }
        }

        /// <summary>
        /// 工程阶段
        /// </summary>
        public string 工程阶段
        {
            get { return _document.工程阶段; }
            set { _document.工程阶段 = value; }
        }

        /// <summary>
        /// 是否招标阶段
        /// </summary>
        public bool 是否招标阶段
        {
            // Any stage other than "投标", including null or empty, counts as the tendering stage.
            // The two flags are always opposites.
            get { return this.工程阶段 != "投标"; }
        }

        public bool 是否投标阶段
        {
            get { return this.工程阶段 == "投标"; }
        }
    }


    /// <summary>
    /// 键值缓存
    /// </summary>
    public class GcKvCacheHelper
    {
        private readonly Dictionary<string, GcKeyValue> _items;

        /// <summary>
        /// 初始化构造函数
        /// </summary>
        /// <param name="items"></param>
        public GcKvCacheHelper(IEnumerable<GcKeyValue> items)
        {
            // Item names must be unique. Duplicate names make ToDictionary throw
            // ArgumentException.
            this._items = items.ToDictionary(a => a.MC, a => a);
        }


        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public string GetValue(string itemName)
        {
            // A missing key returns null instead of throwing.
            if (_items.ContainsKey(itemName) == false)
                return null;
            return this._items[itemName].Value;
        }

        /// <summary>
        /// 获取个缓存
        /// </summary>
        /// <param name="itemNames"></param>
        /// <returns></returns>
        public string GetValue(params string[] itemNames)
        {
            // The value of the first of the names that is cached.
            return itemNames.Select(name => this.GetValue(name)).FirstOrDefault(value => value != null);
        }
    }
}
