/*
 * Keeps a named evaluation template: its evaluation items in an ObservableCollection plus two path
 * strings. For DataContract serialization only the _name field and the EvalItems collection are
 * data members, so both paths and WorksheetQuantityUnit are lost on a round trip. Clone builds a
 * copy whose items come from EvalItem.Clone.
 */
using QB.Fx;
using QB.Model;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QB.Main.Modules.Domain
{
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EvalTemplate : BindableBase
    {
        #region 字段
        [DataMember]
        private string _name;

        private ObservableCollection<EvalItem> _evalItems = new ObservableCollection<EvalItem>();

        private string _evaluationMethod;

        private string _evatemplatePath;
        #endregion

        #region 属性
        [DataMember]
        public ObservableCollection<EvalItem> EvalItems
        {
            get { return _evalItems; }
            set { _evalItems = value; }
        }

        public string EvatemplatePath
        {
            get { return _evatemplatePath; }
            set { _evatemplatePath = value; }
        }

        /// <summary>
        /// RelativePath is stored in the _evaluationMethod field; no other member here reads or
        /// writes that field.
        /// </summary>
        public string RelativePath
        {
            get { return _evaluationMethod; }
            set { _evaluationMethod = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        /// <summary>
        /// 复制评标模板
        /// </summary>
        /// <returns></returns>
        public EvalTemplate Clone() 
        {
            // Items are cloned one by one in source order, so editing or reordering the copy's
            // collection leaves the source alone. WorksheetQuantityUnit is not copied and stays 0
            // in the copy.
            EvalTemplate evalTemplate = new EvalTemplate();
            foreach (var item in this.EvalItems)
            {
                evalTemplate.EvalItems.Add(item.Clone());
            }

            evalTemplate.Name = this.Name;
            evalTemplate.EvatemplatePath = this.EvatemplatePath;
            evalTemplate.RelativePath = this.RelativePath;

            return evalTemplate;
        }

        /// <summary>
        /// 工作表工程量单位 of the template, as a UnitType number.
        /// </summary>
        public int WorksheetQuantityUnit { get; set; }
    }
}
