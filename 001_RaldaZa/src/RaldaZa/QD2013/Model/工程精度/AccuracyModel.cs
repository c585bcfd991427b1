using System;

namespace RaldaZa.QD2013.Model.工程精度
{
    [Serializable]
    public class AccuracyModel: Element
    {
        public AccuracyModel() : base()
        {
        }
        public AccuracyModel(object owner)
            : base(owner)
        {
        }
        #region 工程精度
        /// <summary>
        /// The project precision is held as a string. No parsing or range check happens here.
        /// </summary>
        public String Value
        {
            get
            {
                return AttributeValue("Value");
            }
            set
            {
                AttributeValue("Value", value);
            }
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string Bh { get; set; }
        public string Dw { get; set; }
        public string FieldName { get; set; }
        public string TypeName { get; set; }
        public int? AccuracyValue { get; set; }

        /// <summary>
        /// The field the unified precision covers, as an AccuracyGroup names it
        /// ("{TypeName}.{FieldName}", see AccuracyGroup.GetAccuracyKey).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Key
        {
            get { return TypeName + "." + FieldName; }
        }
    }
}
