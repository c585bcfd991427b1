/*
 * Holds one project's cost data as a flat record: identity, descriptive text, money totals, and
 * four lists of related line items. Every public property passes straight through to its private
 * field with no checks or conversion. [DataContract] with [DataMember] makes
 * DataContractSerializer write and read the properties by name, and [Serializable] lets
 * field-based serializers handle the same object. Field values are stored exactly as assigned or
 * as read from the input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;


namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    /// <summary>
    /// 晨曦工程计价系统数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class Prject
    {
        /// <summary>
        /// Leaves strings and lists null and numbers 0. DataContractSerializer does not run this
        /// constructor when it deserializes, so setting defaults here would not affect objects read
        /// from input.
        /// </summary>
        public Prject()
        {
        }

        //工程唯一ID
        private int engId;
        /// <summary>
        /// Without an explicit Name, the data member is serialized under the property name, here
        /// EngID. Renaming any [DataMember] property therefore changes the element name, and data
        /// written under the old name would no longer map to it.
        /// </summary>
        [DataMember]
        public int EngID
        {
            get { return engId; }
            set { engId = value; }
        }


        //项目编号
        private string gcBh;
        [DataMember]
        public string GcBh
        {
            get { return gcBh; }
            set { gcBh = value; }
        }

        //工程名称
        private string gcMc;
        [DataMember]
        public string GcMc
        {
            get { return gcMc; }
            set { gcMc = value; }
        }

        //建设单位
        private string jsDw;
        [DataMember]
        public string JsDw
        {
            get { return jsDw; }
            set { jsDw = value; }
        }

        //编制人
        private string bzr;
        [DataMember]
        public string Bzr
        {
            get { return bzr; }
            set { bzr = value; }
        }

        //编制日期
        private string bzRq;
        /// <summary>
        /// The date is kept as free text, so nothing here parses it or checks its format; any
        /// string, including an empty one, is accepted.
        /// </summary>
        [DataMember]
        public string BzRq
        {
            get { return bzRq; }
            set { bzRq = value; }
        }

        //核定人
        private string hdr;
        [DataMember]
        public string Hdr
        {
            get { return hdr; }
            set { hdr = value; }
        }

        //工程总数
        private string gcZs;
        /// <summary>
        /// Although it is a count, this is stored as text, so a value such as "12" is never
        /// converted to or validated as a number.
        /// </summary>
        [DataMember]
        public string GcZs
        {
            get { return gcZs; }
            set { gcZs = value; }
        }


        //工程规模
        private string gcGm;
        [DataMember]
        public string GcGm
        {
            get { return gcGm; }
            set { gcGm = value; }
        }


        //建设总投资
        private double jsZtz;
        /// <summary>
        /// An element missing from the input leaves this at 0, so a read-back value of 0 cannot
        /// show whether the total was really zero or simply absent.
        /// </summary>
        [DataMember]
        public double JsZtz
        {
            get { return jsZtz; }
            set { jsZtz = value; }
        }

        //	单位造价
        private double dwZj;
        /// <summary>
        /// Nothing in this class derives this value from JsZtz and GcGmSl. For example, setting
        /// JsZtz to 1000 and GcGmSl to 50 leaves DwZj unchanged rather than making it 20.
        /// </summary>
        [DataMember]
        public double DwZj
        {
            get { return dwZj; }
            set { dwZj = value; }
        }

        //项目规模(实际)
        private double gcGmSl;
        [DataMember]
        public double GcGmSl
        {
            get { return gcGmSl; }
            set { gcGmSl = value; }
        }

        //项目规模单位(实际)
        private string gcGmDw;
        [DataMember]
        public string GcGmDw
        {
            get { return gcGmDw; }
            set { gcGmDw = value; }
        }

        //项目规模说明(重新编辑)
        private string zsm;
        [DataMember]
        public string Zsm
        {
            get { return zsm; }
            set { zsm = value; }
        }

        //工程费用
        private double gcFy;
        [DataMember]
        public double GcFy
        {
            get { return gcFy; }
            set { gcFy = value; }
        }

        //信息价名称
        private string xxjMc;
        [DataMember]
        public string XxjMc
        {
            get { return xxjMc; }
            set { xxjMc = value; }
        }

        //未用字段
        private string updateDate;
        [DataMember]
        public string UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        //		未用

        private string att1;
        [DataMember]
        public string Att1
        {
            get { return att1; }
            set { att1 = value; }
        }

        //		未用
        private string att2;
        [DataMember]
        public string Att2
        {
            get { return att2; }
            set { att2 = value; }
        }

        //		未用
        private string att3;
        [DataMember]
        public string Att3
        {
            get { return att3; }
            set { att3 = value; }
        }

        //		未用
        private string att4;
        [DataMember]
        public string Att4
        {
            get { return att4; }
            set { att4 = value; }
        }

        //		未用
        private string att5;
        [DataMember]
        public string Att5
        {
            get { return att5; }
            set { att5 = value; }
        }

        #region 单位工程汇总表
        /// <summary>
        /// Each list setter stores the caller's list reference as given, and each getter returns
        /// that same list. Later changes made through either reference are therefore seen by both
        /// sides.
        /// </summary>
        private List<Gshz> costGshzs;

        /// <summary>
        /// The lists start null and stay null when the element is missing from the input, so
        /// callers must check before iterating. Gshz, DalrenorClhz, DalrenorXmItem and Zjcs must also be
        /// serializable by whichever serializer writes this object.
        /// </summary>
        [DataMember]
        public List<Gshz> Cost_Gshzs
        {
            get { return costGshzs; }
            set { costGshzs = value; }
        }


        //---材料（设备）价格一览表
        private List<DalrenorClhz> costClhzs;
        /// <summary>
        /// The per-material price list has the same null rule and shared-reference behaviour as
        /// Cost_Gshzs.
        /// </summary>
        [DataMember]
        public List<DalrenorClhz> Cost_Clhzs
        {
            get { return costClhzs; }
            set { costClhzs = value; }
        }

        private List<DalrenorXmItem> costXmItems;
        [DataMember]
        public List<DalrenorXmItem> Cost_XmItems
        {
            get { return costXmItems; }
            set { costXmItems = value; }
        }


        /// <summary>
        /// Zjcs items take part in serialization along with the other three lists, so every type
        /// inside them must also be serializable.
        /// </summary>
        private List<Zjcs> costZjcss;
        [DataMember]
        public List<Zjcs> Cost_Zjcss
        {
            get { return costZjcss; }
            set { costZjcss = value; }
        }

        #endregion
    }
}
