using System;
using System.Linq;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 建筑装饰安装乙级预算费率
    /// </summary>
    [Serializable]
    public class Jjyj : Element
    {
        ElementList<JjgdItem> _jjgdItems;

        /// <summary>
        /// JG独享设置
        /// </summary>
        public ElementList<JjgdItem> JjgdItems
        {
            get { return _jjgdItems; }
            set { _jjgdItems = value; }
        }

        double _jzmj;

        /// <summary>
        /// 厂房建筑面积
        /// </summary>
        public double Jzmj
        {
            get { return _jzmj; }
            set
            {
                // Stored as given; no range check is made.
                _jzmj = value;
            }
        }


        /// <summary>
        /// bool 是否自动调整安全文明施工费
        /// </summary>
        /// <value></value>
        public bool AutoAqwmsgf { get; set; }


        /// <summary>
        /// bool 是否锁定调整安全文明施工费
        /// </summary>
        /// <value></value>
        public bool LockAqwmsgf { get; set; }

        /// <summary>
        /// 锁定自动调整安全文明施工费   解除后调整为不足部分
        /// </summary>
        /// <value></value>
        public bool LockAndAutoAdjustAqwmsgfDw { get; set; }

        /// <summary>
        /// 锁定自动调整安全文明施工费   解除后调整为富余部分
        /// </summary>
        /// <value></value>
        public bool LockAndAutoAdjustAqwmsgfFx { get; set; }



        #region 重置工作项方法

        #region 构造函数

        /// <summary>
        /// 初始化 <see cref="Jjyj"/> 类的新实例.
        /// </summary>
        public Jjyj()
        {
        }

        /// <summary>
        /// 初始化 <see cref="Jjyj"/> 类的新实例.
        /// </summary>
        /// <param name="owner">所有者.</param>
        public Jjyj(object owner)
            : base(owner)
        {
        }


        #endregion 构造函数

        #region 企业定额 - 建安企业定额

        /// <summary>
        /// 设置建安企业定额文件可调系数：CF是否调整；FL（管理费率）是否调整；LR（利润率）是否调整；SBFDL（设备费代理费率）是否调整
        /// </summary>
        public void SetWjtzXm(string name, bool tz, bool IsResetAqwmsgf = false)
        {
            // _jjgdItems must be assigned before this call, or the lookup throws. Names match
            // exactly and case-sensitively, and the first duplicate wins.
            JjgdItem item = this._jjgdItems.FirstOrDefault(p => p.Text == name);
            bool isNeedNewItem = item == null;
            if (isNeedNewItem)
            {
                item = new JjgdItem();
                item.Text = name;
                // Adds to the same list the lookup searched, so a later call with this name finds
                // the new item.
                this.JjgdItems.Add(item);
            }
            // Both flags are overwritten on an existing item as well. Omitting IsResetAqwmsgf
            // therefore sets it back to false.
            item.Yn = tz;
            item.IsResetAqwmsgf = IsResetAqwmsgf;
        }

        #endregion
        #endregion


        /// <summary>
        /// The JG settings (JjgdItems) as a list; empty when there are none.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<JjgdItem> Jjgd
        {
            get { return _jjgdItems == null ? new System.Collections.Generic.List<JjgdItem>() : _jjgdItems.ToList(); }
        }
    }

    /// <summary>
    /// JG独享设置
    /// </summary>

    [Serializable]
    public class JjgdItem : Element
    {

        /// <summary>
        /// Read only when the matching switch is turned off.
        /// </summary>
        bool _isResetAqwmsgf;
        /// <summary>
        /// 取消开关的的时候要不要重置安全文明施工费
        /// </summary>
        /// <value></value>
        public bool IsResetAqwmsgf
        {
            get { return _isResetAqwmsgf; }
            set { _isResetAqwmsgf = value; }
        }

        #region 构造函数

        /// <summary>
        /// 初始化 <see cref="JjgdItem"/> 类的新实例.
        /// </summary>
        public JjgdItem()
        {
        }

        #endregion 构造函数

        // Plain values the callers read and write; each keeps the value last set.
        public string IndexName { get; set; }
        public string Text { get; set; }
        public bool Yn { get; set; }

        // The cost summary page's tax and fee columns of a pricing rule (临时税, 临时费) and its management fee, as text.
        public string linshui { get; set; }
        public string linFei { get; set; }
        public string glf { get; set; }
    }

}
