/*
 * Flat display row built from an XmItem: code, name, unit, quantity, price, total, category and
 * the item itself, all set in the constructor. A 措施项目 item whose feature pricing type is
 * 清单通过特征组价文字说明 takes its total from TzXm.GetRealyZjf and uses it as its price too. Other items
 * multiply quantity by the rounded price, which is replaced by the feature fee under 清单通过特征组价. A
 * non-措施 item built with showTz becomes a one-unit condition row priced from its HJ. The LB setter
 * renames category codes for display.
 */
using System;
using RaldaZa.QD2013.Model;
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class XmscVm
    {
        #region 属性
        private string _BH;
        private string _MC;
        private string _DW;
        private double _SL;
        private double _DJ;
        private double _HJ;
        private string _LB;
        /// <summary>
        /// Source item; it stays null on the condition-row path and after the parameterless
        /// constructor.
        /// </summary>
        private XmItem _XmItem;
        /// <summary>
        /// Leaves strings null and numbers zero, for callers that fill the properties themselves.
        /// </summary>
        public XmscVm()
        {
        }
        /// <summary>
        /// xmItem must not be null: a null item fails the 措施 test below and reaches the else
        /// branch, which reads its members.
        /// </summary>
        public XmscVm(XmItem xmItem, bool showTz = false)
        {
            // Type is trimmed before the prefix test, so leading blanks do not stop an item from
            // counting as 措施项目.
            if (xmItem != null && xmItem.Type != null && xmItem.Type.Trim().StartsWith("措施项目"))
            {
                // Both states of GlobalConfig.当量系数_显示 run the same assignments below.
                if (GlobalConfig.当量系数_显示 == false)
                {
                    // The null check guards the instance Equals call. With a fee of 350, showTz
                    // false gives 1 × 350 = 350; with showTz true the quantity stays 0 while price
                    // and total still show 350. Fields are written directly here, so TypeDes
                    // reaches _LB without the LB setter's renaming, and the total is not rounded.
                    if (xmItem.TzXm.Type != null && xmItem.TzXm.Type.Equals("清单通过特征组价文字说明"))
                    {
                        this._SL = 0;
                        this._HJ = xmItem.TzXm.GetRealyZjf(xmItem);
                        if (showTz == false)
                        {
                            this._SL = 1;
                        }
                        this._XmItem = xmItem;
                        this._DJ = this._HJ;
                        this._LB = xmItem.TypeDes;
                        this._MC = xmItem.Text;
                        this._BH = xmItem.Value;
                        this._DW = xmItem.Unit;
                    }
                    else
                    {
                        // XmItem must be set before DJ, which reads _XmItem. The price is rounded
                        // before the multiplication, so 2.5 × 12.34 gives a total of 30.85.
                        this.SL = (xmItem).Amount;
                        this.XmItem = xmItem;
                        this.DJ = Math.Round((this._XmItem).Price, 2);
                        if (this._XmItem.TzXm.Type == "清单通过特征组价")
                        {
                            this.DJ = Math.Round((double)this._XmItem.TzXm.GetRealyZjf(this._XmItem), 2);
                        }
                        this.HJ = Math.Round((this._SL * this._DJ), 2);
                        this.LB = (xmItem).TypeDes;
                        this.MC = (xmItem).Text;
                        this.BH = (xmItem).Value;
                        this.DW = (xmItem).Unit;
                    }
                }
                else
                {
                    if (xmItem.TzXm.Type != null && xmItem.TzXm.Type.Equals("清单通过特征组价文字说明"))
                    {
                        this._SL = 0;
                        this._HJ = xmItem.TzXm.GetRealyZjf(xmItem);
                        if (showTz == false)
                        {
                            this._SL = 1;
                        }
                        this._XmItem = xmItem;
                        this._DJ = this._HJ;
                        this._LB = xmItem.TypeDes;
                        this._MC = xmItem.Text;
                        this._BH = xmItem.Value;
                        this._DW = xmItem.Unit;
                    }
                    else
                    {
                        this.SL = (xmItem).Amount;
                        this.XmItem = xmItem;
                        this.DJ = Math.Round((this._XmItem).Price, 2);
                        if (this._XmItem.TzXm.Type == "清单通过特征组价")
                        {
                            this.DJ = Math.Round((double)this._XmItem.TzXm.GetRealyZjf(this._XmItem), 2);
                        }
                        this.HJ = Math.Round((this._SL * this._DJ), 2);
                        this.LB = (xmItem).TypeDes;
                        this.MC = (xmItem).Text;
                        this.BH = (xmItem).Value;
                        this.DW = (xmItem).Unit;
                    }
                }
            }
            else
            {
                // Ordinary row: LB goes through its setter, so a TypeDes of "3" is stored as 分部.
                if (showTz == false)
                {
                    this.SL = (xmItem).Amount;
                    this.XmItem = xmItem;
                    this.DJ = Math.Round((double)((this._XmItem).Price), 2);
                    if (this._XmItem.TzXm.Type == "清单通过特征组价")
                    {                        
                        this.DJ = Math.Round((double)this._XmItem.TzXm.GetRealyZjf(this._XmItem), 2);
                    }
                    this.HJ = Math.Round((double)(this.SL * this.DJ), 2);
                    this.LB = (xmItem).TypeDes;
                    this.MC = (xmItem).Text;
                    this.BH = (xmItem).Value;
                    this.DW = (xmItem).Unit;
                }
                else
                {
                    // Condition row: quantity 1, with price and total both the item's HJ rounded
                    // to 2 places (1234.567 gives 1234.57). "[条件]" passes the LB setter unchanged,
                    // the code is empty, and XmItem and DW stay null.
                    this.SL = 1;
                    this.DJ = Math.Round((double)((xmItem).HJ), 2);
                    this.HJ = Math.Round((double)(this.SL * this.DJ), 2);
                    this.LB = "[条件]";
                    this.MC = (xmItem).Text;
                    this.BH = "";
                }
            }
        }
        public string BH
        {
            get
            {
                return this._BH;
            }
            set
            {
                this._BH = value;
            }
        }
        public string MC
        {
            get
            {
                return this._MC;
            }
            set
            {
                this._MC = value;
            }
        }
        public string DW
        {
            get
            {
                return this._DW;
            }
            set
            {
                this._DW = value;
            }
        }
        public double SL
        {
            get
            {
                return this._SL;
            }
            set
            {
                this._SL = value;
            }
        }
        public double DJ
        {
            get
            {
                return this._DJ;
            }
            set
            {
                this._DJ = value;
            }
        }
        public double HJ
        {
            get
            {
                return this._HJ;
            }
            set
            {
                this._HJ = value;
            }
        }
        public string LB
        {
            get
            {
                return this._LB;
            }
            // Comparisons are exact. Short engineering names gain 工程, the four 组织措施项目 names are
            // cut to their speciality (房屋建筑工程组织措施项目 becomes 建筑工程), and anything unlisted, null
            // included, is stored as given.
            set
            {
                if (value == "桥涵")
                {
                    this._LB = "桥涵工程";
                }
                else if (value == "隧道")
                {
                    this._LB = "隧道工程";
                }
                else if (value == "综合")
                {
                    this._LB = "综合单价";
                }
                else if (value == "钢筋")
                {
                    this._LB = "钢筋工程";
                }
                else if (value == "路基")
                {
                    this._LB = "路基工程";
                }
                else if (value == "房屋建筑工程组织措施项目")
                {
                    this._LB = "建筑工程";
                }
                else if (value == "园林绿化及养护工程组织措施项目")
                {
                    this._LB = "园林绿化及养护工程";
                }
                else if (value == "市政与路桥工程组织措施项目")
                {
                    this._LB = "市政与路桥工程";
                }
                else if (value == "安装工程组织措施项目")
                {
                    this._LB = "安装工程";
                }
                else
                {
                    // Digits 1–5 become level names, for example "3" becomes 分部; "细目" maps to
                    // itself, as the default case would.
                    switch (value)
                    {
                        case "1":
                            this._LB = "单位";
                            break;

                        case "2":
                            this._LB = "部位";
                            break;

                        case "3":
                            this._LB = "分部";
                            break;

                        case "4":
                            this._LB = "分项";
                            break;

                        case "5":
                            this._LB = "子目";
                            break;

                        case "细目":
                            this._LB = "细目";
                            break;

                        default:
                            this._LB = value;
                            break;
                    }
                }
            }
        }
        public XmItem XmItem
        {
            get
            {
                return this._XmItem;
            }
            set
            {
                this._XmItem = value;
            }
        }
        #endregion
    }
}
