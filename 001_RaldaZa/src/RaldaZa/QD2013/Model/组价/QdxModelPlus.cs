namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 清单模型Plus版
    /// </summary>
    public class QdxModelPlus
    {
        /// <summary>
        /// 组装好的成品封装
        /// </summary>
        private QdxModel qdxModel;

        /// <summary>
        /// 价差
        /// </summary>
        private float rate;
              
        /// <summary>
        /// 组装好的成品封装
        /// </summary>
        public QdxModel QdxModel { get { return qdxModel; } set { qdxModel = value; } }

        /// <summary>
        /// 价差
        /// </summary>
        public float Rate { get { return rate; } set { rate = value; } }

        /// <summary>
        /// 标识
        /// </summary>
        public string Tag { get {
            // There is no tag when either the wrapped model or its Tag is missing.
            if (qdxModel==null|| qdxModel.Tag == null)
                return null;
            // Selections 1 and 3 of the same Tag are joined in that order. Swapping them changes
            // the resulting string.
            return QumeView.SelectTag(1, qdxModel.Tag) + QumeView.SelectTag(3,qdxModel.Tag);
        }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string GCLXMK { get; set; }
        public bool IsSelected { get; set; }
        public string QdItem_Key { get; set; }
        /// <summary>The composition's tags (the user sorts compositions by them).</summary>
        public System.Collections.Generic.List<string> Tags { get; set; } = new System.Collections.Generic.List<string>();
        /// <summary>The bill item the composition prices: its code and name.</summary>
        public string XMBH { get; set; }
        public string XMMC { get; set; }
        /// <summary>The specialty, unit project and sub-unit project the composition comes from.</summary>
        public string ZYMC { get; set; }
        public string DWGCMC { get; set; }
        public string SUBDWGCMC { get; set; }
        /// <summary>The composition's row in the library's tree.</summary>
        public QdxCxk CXK { get; set; }
    }
}
