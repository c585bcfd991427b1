/*
 * Holds one row of an audit check: the bill item's identification, quantities, prices and totals,
 * the check result and status, and links to a parent and to child item lists. Together these links
 * let rows form a tree. Apart from the DW and GG getters, each property is a plain read and write
 * over its backing field. Copy duplicates an item through a JSON-based helper and, when given a
 * new parent, renumbers the duplicate against that parent. ShallowCopy makes a member-wise clone
 * that shares all reference fields with the original.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using Raldaza.Profession.Common.Helpers;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class SmartAuditProjectCheckItem
    {
        #region 数据库成员
        private int idx;
        private string qdbh;
        private string ybh;
        private string qdmc;
        private string dw;
        private string lb;
        private string gg;
        private string gyfs;
        private RaldaZa.QD2013.Model.XmZjfs zjfs;
        private long ident;
        private double gcl;
        private double sqgcl;
        private double dj;
        private double shdj;
        private double hj;
        private double sqhj;
        private double shzj;
        private double shhj;
        private double xxj;
        private string ckj;
        private string pcl;
        private string cc;
        private string xmtz;
        private bool isEmptyXmtz;
        private bool isJgbhl;
        private string result;
        private string suggestion;
        private CheckStatus status;
        private bool selected;
        private bool isQdx;
        private bool isDex;
        private bool isCl;
        private bool isZycl;
        private bool isFxtc;
        private bool isHntUnSame;
        /// <summary>
        /// Parent, XmItems and ChildsXmitems link items into a tree, but nothing in this class
        /// keeps the two sides in step. Setting a child's Parent leaves the parent's lists
        /// untouched, and the reverse holds too.
        /// </summary>
        private SmartAuditProjectCheckItem parent;
        private List<SmartAuditProjectCheckItem> xmItems;
        private List<SmartAuditProjectCheckItem> childsXmitems;
        private string xxjName;
        private string path;


        #endregion


        #region 属性

        public int Idx
        {
            get { return idx; }
            set { idx = value; }
        }

        /// <summary>
        /// 清单编号
        /// </summary>
        /// <returns>清单编号</returns>
        public string QDBH
        {
            get { return qdbh; }
            set { qdbh = value; }
        }

        public string YBH
        {
            get { return ybh; }
            set { ybh = value; }
        }

        /// <summary>
        /// 清单名称
        /// </summary>
        /// <returns>清单名称</returns>
        public string QDMC
        {
            get { return qdmc; }
            set { qdmc = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        /// <returns>单位</returns>
        public string DW
        {
            // Only a value of exactly one space reads back as an empty string. Null, longer blank
            // strings and other text come back unchanged, and the setter stores whatever it is
            // given.
            get { return ((dw == " ") ? "" : dw); }
            set { dw = value; }
        }

        /// <summary>
        /// 类别
        /// </summary>
        /// <returns>类别</returns>
        public string LB
        {
            get { return lb; }
            set { lb = value; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        /// <returns>规格</returns>
        public string GG
        {
            // Same rule as DW: a single-space value is reported as empty, and any other value is
            // returned as stored.
            get { return ((gg == " ") ? "" : gg); }
            set { gg = value; }
        }

        public string Gyfs
        {
            get { return gyfs; }
            set { gyfs = value; }
        }

        public XmZjfs ZJFS
        {
            get { return zjfs; }
            set { zjfs = value; }
        }

        /// <summary>
        /// 唯一Ident
        /// </summary>
        /// <returns>唯一Ident</returns>
        public long Ident
        {
            get { return ident; }
            set { ident = value; }
        }

        /// <summary>
        /// 工程量
        /// </summary>
        /// <returns>工程量</returns>
        public double GCL { get => gcl; set => gcl = value; }

        /// <summary>
        /// 送审工程量
        /// </summary>
        /// <returns>送审工程量</returns>
        public double SQGCL { get => sqgcl; set => sqgcl = value; }

        /// <summary>
        /// 单价
        /// </summary>
        /// <returns>单价</returns>
        public double DJ { get => dj; set => dj = value; }

        public double SHDJ { get => shdj; set => shdj = value; }

        /// <summary>
        /// 合价
        /// </summary>
        /// <returns>合价</returns>
        public double HJ { get => hj; set => hj = value; }

        /// <summary>
        /// 送审合价
        /// </summary>
        /// <returns>送审合价</returns>
        public double SQHJ { get => sqhj; set => sqhj = value; }

        public double SHZJ { get => shzj; set => shzj = value; }

        public double SHHJ { get => shhj; set => shhj = value; }

        public double XXJ { get => xxj; set => xxj = value; }

        public string CKJ { get => ckj; set => ckj = value; }

        public string PCL { get => pcl; set => pcl = value; }

        public string CC { get => cc; set => cc = value; }

        public string Xmtz { get => xmtz; set => xmtz = value; }


        public bool IsEmptyXmtz { get => isEmptyXmtz; set => isEmptyXmtz = value; }

        public bool IsJgbhl { get => isJgbhl; set => isJgbhl = value; }

        public string Result { get => result; set => result = value; }

        public string Suggestion { get => suggestion; set => suggestion = value; }

        public CheckStatus Status { get => status; set => status = value; }

        public bool Selected { get => selected; set => selected = value; }


        public bool IsQdx { get => isQdx; set => isQdx = value; }

        public bool IsDex { get => isDex; set => isDex = value; }

        public bool IsCl { get => isCl; set => isCl = value; }

        public bool IsZycl { get => isZycl; set => isZycl = value; }

        public bool IsFxtc { get => isFxtc; set => isFxtc = value; }

        public bool IsHntUnSame { get => isHntUnSame; set => isHntUnSame = value; }

        public SmartAuditProjectCheckItem Parent { get => parent; set => parent = value; }
        public List<SmartAuditProjectCheckItem> XmItems { get => xmItems; set => xmItems = value; }
        public List<SmartAuditProjectCheckItem> ChildsXmitems { get => childsXmitems; set => childsXmitems = value; }
        public string XxjName { get => xxjName; set => xxjName = value; }
        public string Path { get => path; set => path = value; }

        /// <summary>
        /// 量差: the audited quantity less the sent one (null before a check compared them).
        /// </summary>
        public double? QtyDiff { get; set; }
        #endregion



        #region 公共函数

        /// <summary>
        /// Without newParent the result is a duplicate that keeps the same Idx, Ident and QDBH.
        /// With a parent, the duplicate is renumbered against that parent. It is not added to the
        /// parent's lists, and its Parent field is not set here.
        /// </summary>
        public SmartAuditProjectCheckItem Copy(SmartAuditProjectCheckItem newParent = null)
        {
            // The duplicate comes from Helper.JsonCopy, and the branch below adjusts only that
            // duplicate, never this item.
            var temp = Raldaza.Profession.Common.Helpers.Helper.JsonCopy(this);
            if (newParent != null)
            {
                // Resetting Idx to 0 and drawing a new Ident keeps the copy from carrying the
                // source's identity into the new position.
                temp.Idx = 0;
                temp.Ident = Ident_Helper.创建ident();
                // The code is built from the parent's code: a parent QDBH of "0101" gives
                // "010199". A null parent QDBH gives just "99", since concatenation treats null as
                // empty.
                temp.QDBH = newParent.QDBH + "99";
                // Both child lists are cleared, so the renumbered copy starts with no children
                // even when the source had some.
                temp.XmItems = null;
                temp.ChildsXmitems = null;
            }
            return temp;
        }
        /// <summary>
        /// MemberwiseClone copies field values only. The clone therefore points at the same Parent,
        /// XmItems and ChildsXmitems objects as the original, and a list changed through one item
        /// is seen through the other.
        /// </summary>
        public SmartAuditProjectCheckItem ShallowCopy()
        {
            return this.MemberwiseClone() as SmartAuditProjectCheckItem;
        }


        #endregion
    }
}
