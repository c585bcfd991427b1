using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using RaldaZa;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model {
	/// <summary>
	/// 清单项
	/// </summary>
    [Category(BuiltInCategory.OST_HLElement, ElementType.Hl)]
    [Serializable]
    public partial class HLItem : ClItem, IElementEnumerable, IXmValue, IAnalzeElement
    {
        /// <summary>
        /// Filters match analysis elements by their runtime type.
        /// </summary>
        System.Type IAnalzeElement.ElementType
        {
            get { return this.GetType(); }
        }

        #region 字段区

        HLList _bcpItems;

        XmValueStoreInfo _sq;
        XmValueStoreInfo _kzj;
        double _finalSl;
        #endregion

        #region 属性区

        public string YBH
        {
            get; set;
        }
        public string Jss //计算式
        {
            get; set;
        }

        /// <summary>
        /// 计算式数量
        /// </summary>
        public double JcSl
        {
            get; set;
        }

        /// <summary>
        /// 实际数量
        /// </summary>
        public double YSSL
        {
            get;
            set;
        }

        /// <summary>
        /// 调整系数计算式
        /// </summary>
        public string XttzJss
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool IsJjCl //可消耗材料
        {
            get { return Bzclfl == EnumMatType.OLD_KXHCL; }
        }

        public override void SetFinalSl(double value, bool isClearAll = false)
        {
            // Consumable items store the value directly and ignore isClearAll.
            if (IsJjCl)
                _finalSl = value;
            else
                base.SetFinalSl(value, isClearAll);
        }
        public bool IsDjWjtz
        {
            get; set;
        }

        public double WjtzXs
        {
            get; set;
        }

        /// <summary>
        /// 几算式旧版判定
        /// </summary>
        public bool IsOldJss
        {
            get;
            set;
        }
        /// <summary>
        /// 几算式订单旧版判定
        /// </summary>
        public bool IsOldOrderJss
        {
            get;
            set;
        }

        /// <summary>
        /// 材料数量计算式
        /// </summary>
        [XmlIgnore]
        public string JcSlExp
        {
            get;
            set;
        }

        private string TryAddinToken(string s, bool isOldJss)
        {
            if (isOldJss)
            {
                s = ClTokenParse.GetToken3(s);
                // YBH must have at least three characters, since its first three are looked up.
                // Only the old form may append the adjustment token.
                if (ClTokenParse.OldJss_ClItem_SkipAddin.Contains(this.YBH.Substring(0, 3)))
                {
                    s += SeDataConstant.OldSlTzxsToken;
                }
            }
            else
            {
                s = ClTokenParse.GetToken4(s);
            }

            return s;
        }

        /// <summary>
        /// 判断是否为老计算式
        /// </summary>
        /// <returns></returns>
        public bool JudgeOldJss()
        {
            //事实表明JSON无论如何序列化之后都有空格，所以去除所有空白字符
            var checkSr1 = Submit(SrDefine.SR1_ZcJx).Value.ToAsciiString();
            // Both markers must match, the code must start with "020", and the item must be
            // consumable material; the first mismatch returns false.
            if (checkSr1 != "^Jss#")
            {
                return false;
            }

            var checkSr2 = Submit(SrDefine.SR2_ZcHj).Value.ToAsciiString();
            if (checkSr2 != "#Je^" || !YBH.Substring(0, 3).Equals("020") || !IsJjCl)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断是否为订单旧计算式
        /// </summary>
        /// <returns></returns>
        public bool JudgeOldOrderJss()
        {
            // The old order form needs only the first marker. It is rejected under the DE version
            // or for non-consumable items.
            if (Submit(SrDefine.SR1_ZcJx).Value.ToAsciiString() != "^Jss#")
            {
                return false;
            }
            if ((DataAccess.IsDEVersion() || !IsJjCl))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 对有些特定条件的清单，调整清单属性，达到计算正确的目的
        /// 这个方法在清单改变属性的时候要调用
        /// <para>对应的,造价人员修改好后重费时也需要调用此方法</para>
        /// </summary>
        public void AfterChangeJss()
        {
            // Both flags are derived from current state, so call this after any change to the
            // formula, code or category.
            IsOldJss = JudgeOldJss();
            IsOldOrderJss = JudgeOldOrderJss();
        }

        [XmlIgnore]
        public string FinalExp
        {
            get
            {
                // A non-empty JcSlExp takes precedence over Jss. The conversion is applied twice:
                // the first pass handles consumable material, the second handles features.
                var exp = string.IsNullOrEmpty(JcSlExp) ? Jss : JcSlExp;//这步操作是用算式还是优先计算表达式
                var getClExp = GetClExp_NoCheck(exp);//转换消耗材料

                var finalExp = FomateExp(GetClExp_NoCheck(getClExp));//转换特征
                return finalExp;
            }
        }

        private string FomateExp(string exp)
        {
            // Replace works left to right without overlap. "a//b" becomes "a/b", but "a///b"
            // becomes "a//b".
            return exp.Replace(@"//", "/");//去除可能存在的注释符
        }

        /// <summary>
        /// 不添加补充
        /// </summary>
        /// <returns></returns>
        public string GetFinalExp2(bool isOldJss)
        {
            // Same precedence as FinalExp, but a token is appended instead of running the
            // conversions.
            string exp = string.IsNullOrEmpty(JcSlExp) ? Jss : JcSlExp;
            exp = TryAddinToken(exp, isOldJss);
            return FomateExp(exp);
        }

        public string GetFinalExpWithoutAttachJss(bool isOldJss)
        {
            return GetFinalExp2(isOldJss);
        }

        public virtual double HJ //综合单价
        {
            get; set;
        }

        /// <summary>
        /// 是否暂估材料
        /// </summary>
        public bool Zycl
        {
            get;
            set;
        }//暂估材料

        /// <summary>
        /// 复选特项
        /// </summary>
        public bool IsFxtc
        {
            get;
            set;
        }

        /// <summary>
        /// 暂估材料标识
        /// </summary>
        public string ZyClBs
        {
            get;
            set;
        }
        /// <summary>
        /// 换算公式
        /// </summary>
        public string HsLogExp
        {
            get; set;
        }
        /// <summary>
        /// 费率方式公式
        /// </summary>
        public string SlLogExp
        {
            get; set;
        }
        /// <summary>
        /// 费率方式系数（需要把系数取出单独走流程）
        /// </summary>
        public string HsXsExp
        {
            get; set;
        }

        /// <summary>
        /// 附加几算式
        /// </summary>
        public string AttachJss
        {
            get; set;
        }

        /// <summary>
        /// 对人工费进行系数调整需要添加附加项调整
        /// </summary>
        public string RgfXsExp
        {
            get; set;
        }
        public string GjzRgfXsExp
        {
            get; set;
        }
        public string JgXsExp
        {
            get; set;
        }

        /// <summary>
        /// 交易税计算式
        /// </summary>
        public string JxtzJss
        {
            get; set;
        }

        [XmlIgnore]
        public string AttachExp
        {
            get; set;
        }

        public long AddHsId
        {
            get; set;
        }

        #region 添加换算调整定制属性

        /// <summary>
        /// 整定编号
        /// </summary>
        public string GjDeBh
        {
            get; set;
        }

        /// <summary>
        /// 增加表达式
        /// </summary>
        public string HsAddExp
        {
            get; set;
        }

        /// <summary>
        /// 计算式对应的计价材料
        /// </summary>
        public string HsOuterAddExp
        {
            get; set;
        }

        #endregion

        /// <summary>
        /// 计价材料类别-自动计算
        /// </summary>
        [XmlIgnore]
        public ClZcType ClZcType
        {
            get
            {
                if (DataAccess.IsOldVersion())
                {
                    // Defined only for the old version; in any other version this throws.
                    return Bzclfl == EnumMatType.OLD_KXHCL ? ClZcType.Jx : ClZcType.Zc;
                }
             
                {
                    throw new Exception("版本未知");
                }
            }
        }

        /// <summary>
        /// 引用工料
        /// </summary>
        public string Yzgj
        {
            get; set;
        }

        [XmlIgnore]
        public bool IsYzgj
        {
            get { return !string.IsNullOrEmpty(Yzgj); }
        }

        public bool IsSysCreated
        {
            get;
            set;
        }

        public HLList BcpItems
        {
            get { return _bcpItems; }
            set { _bcpItems = value; }
        }

        /// <summary>
        /// 是否顶级项
        /// </summary>
        [XmlIgnore]
        public bool IsTop
        {
            get
            {
                return Bcpbj == "2";
            }
        }
        #endregion

        #region 接口实现区

        public XmValueStoreInfo SQ
        {
            get { return _sq; }
            set { _sq = value; }
        }
        public XmValueStoreInfo KZJ
        {
            get { return _kzj; }
            set { _kzj = value; }
        }

        public int IsKzjCl { get; set; }
        #endregion

        /// <summary>
        /// 获取实体项
        /// </summary>
        /// <returns></returns>
        public XmItem GetXmItem()
        {
            // The item the line stands under; only a line under none is looked up by its position (segment, page,
            // index), which this model gives no line.
            return this.ReversalParent<XmItem>(false) ?? Context.ProjectDocData.GetXmItemKey(Segment, PageNumber, IndexNumber);
        }

        /// <summary>
        /// 获取引用含量
        /// </summary>
        [XmlIgnore]
        public double HjYl
        {
            get
            {
                // Equals the amount from GetJe. For example, 12.5 × 4 gives 50.
                return HJ * YSSL;
            }
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns></returns>
        public override double GetSl()
        {
            return FinalSl;
        }

        /// <summary>
        /// 最终数量: a consumable item keeps the value SetFinalSl gave it, any other item its SL.
        /// </summary>
        [XmlIgnore]
        public double FinalSl
        {
            get { return IsJjCl ? _finalSl : SL; }
        }

        /// <summary>
        /// 用于传递填写的含量
        /// </summary>
        [XmlIgnore]
        public double SHHJ
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 获取清单项含量
        /// </summary>
        /// <returns></returns>
        public override double GetHjYl()
        {
            bool isCanShHj = false;
            double hjyl = 0.0;
            // Content lookup order is SQ, then KZJ, then the spec. A zero at each step counts as
            // not found. Only when all three fail may the price be adjusted. Provisional (Zycl)
            // items skip every lookup, so hjyl stays 0.
            if (!Zycl)
            {
                if ((hjyl = GetHjSqYl()) == 0)
                {
                    if ((hjyl = GetHjKzjYl()) == 0)
                    {
                        if (!GetHjYlByGG(out hjyl))
                        {
                            isCanShHj = true;
                        }
                    }
                }
            }

            double finalYl;

            // HJ is recomputed only while it is zero. A nonzero HJ is returned as is, so repeated
            // calls do not reprice.
            if (HJ == 0)
            {
                bool isHsXs;
                // The factor minus one gives the surcharge share. For example, a factor of 1.15
                // gives 0.15. Only a positive share with isHsXs set triggers the indirect-cost
                // deduction.
                double gclblr = GetGljgDwcbclJs_Core(ClItemBaseData.Submit(SrDefine.Sr_HslogExp).Value.ToString(), DwDefine.DbxzXzkf, out isHsXs) - 1;

                if (isHsXs && gclblr > 0)
                {
                    var xs = Converter.CopyCloneT<double?>(Context.ProjectDocData.Copy.McData).Value;
                    gclblr -= GetFdIndirectCostModify(xs, OpDDx.XzHs); //暂估扣除间接费再导出 ZCSJ-1163,多费率方式相关
                    isCanShHj = true;
                }

                if (SHHJ != 0)//标准清单设置取目标含量
                {
                    finalYl = SHHJ;
                }
                else
                {
                    // With no content found, DefaultValue becomes the price.
                    finalYl = (hjyl != 0 ? hjyl : DefaultValue);
                }
                

                if (isCanShHj)
                {
                    double modify;
                    // A nonzero correction is logged with its amount. Otherwise a zero entry is
                    // logged under XzHs, so every adjusted price leaves a record.
                    HJ = JzHJ.GetShHj(finalYl, gclblr, out modify); //修改含量并计算含量修正数

                    if (modify != 0)
                    {
                        AddHsModify(YBH, GetJe(), HJ, modify);
                    }
                    else
                    {
                        AddHsModify(YBH, GetJe(), HJ, 0, OpDDx.XzHs);
                    }
                }
                else
                {
                    HJ = finalYl;
                }
            }

            return HJ;
        }

        /// <summary>
        /// 获取清单项经济措施含量
        /// </summary>
        /// <returns></returns>
        public override double GetHjSqYl()
        {
            // An unchecked or missing SQ yields 0, which callers treat as not found.
            if (SQ != null && SQ.IsChecked)
            {
                return SQ.Hl;
            }

            return 0;
        }

        /// <summary>
        /// 获取清单项可竞争措施含量
        /// </summary>
        /// <returns></returns>
        public override double GetHjKzjYl()
        {
            if (KZJ != null && KZJ.IsChecked)
            {
                return KZJ.Hl;
            }

            return 0;
        }

        public bool GetHjYlByGG(out double sl)
        {
            //检查树形规格是否非空
            var specEntity = Context.ProjectDocData.LookSpecList.SetAllSpecTag(this);

            string specComb = null;
            if (specEntity != null && !string.IsNullOrEmpty(specEntity.SpecComb))
            {
                specComb = specEntity.SpecComb;
            }
            else
            {
                specComb = ScSpec.TrimAndMatch(ScSpec);
            }

            if (String.IsNullOrEmpty(specComb))
            {
                // This pattern needs at least two digits. A single 7 does not match, while 12 or
                // 3.5 do.
                sl = Regex.Match(GetOrderJss(), @"\d+\.?\d+").Value.SToD();
                return sl != 0;
            }

            //检查树形规格是否全非数字（疑似表达式）
            double regComb = specComb.SToD();
            // A spec combination that parses as a valid quantity is used directly. Otherwise the
            // value is taken from the first quoted segment of the order formula, closed by the
            // same quote character that opened it.
            if (!DoubleEx.IsInvalidateSl(regComb))
            {
                sl = specComb.SToD();
            }
            else
            {
                //提取表达式
                sl = Regex.Match(GetOrderJss(), @"(['""]).+?((.by)?([\-\+]\(.+?\))?)\s*\1").Value.SToD();
            }

            // True only for a nonzero quantity, so a spec that yields 0 counts as having no
            // content.
            return sl != 0;
        }

        /// <summary>
        /// 获取竞争措施工程量
        /// </summary>
        /// <returns></returns>
        public override double GetJjClYl()
        {
            return SpecIsJj ? YSSL : 0;
        }

        /// <summary>
        /// 获取合价
        /// </summary>
        /// <returns></returns>
        public override double GetJe()
        {
            return HJ * YSSL;
        }

        /// <summary>
        /// 获取对位
        /// </summary>
        /// <returns></returns>
        public override double GetDwYl()
        {
            return YSSL;
        }

        /// <summary>
        /// 对综合项进行抹除工料、计算式等操作，需要介入重新计算
        /// </summary>
        public override void AfterPaste()
        {
            base.AfterPaste();

            //因为先快速插入,所以从图层的结果集里取值;否则优先从XM的结果集里找(可能存在脏数据)
            var bcpItems = BcpItems ?? Context.ProjectDocData.GetBcpItems(X_NodeID);
            var addHls = bcpItems.GetAdd();

            // Children that were just added are skipped; only the existing ones repeat their paste
            // handling.
            bcpItems.DoWhere((t) => addHls.IndexOf(t) == -1, (t) => t.AfterPaste());
            if (Context.ProjectDocData.GetControlSheetType(Segment.ToString()) == ControlSheetType.标准清单格式)
            {
                // The '*' is stripped only in the standard list format, and only from codes ending
                // with a configured suffix.
                if (ClRuleConfig.DEBase.ORDER_CATE_SUFFIX.Any(old => YBH.EndsWith(old, StringComparison.OrdinalIgnoreCase))
                    && YBH.Contains("*"))
                {
                    YBH = YBH.Replace("*", "");
                }
            }
        }

        #region 材料汇总区

        /// <summary>
        /// 分配子项材料集
        /// </summary>
        private void AssignChildMaterials(IMaterialData material)
        {
            // Only top items (Bcpbj "2") pass their materials down to child items.
            if (!IsTop)
            {
                return;
            }

            var updateBcpItems = Context.ProjectDocData.GetBcpItems(X_NodeID);
            //获取子项清单材料
            var materials = material.GetMaterials().Where(x => x.Progeny != null && updateBcpItems.GetByParentKey(x.Progeny.YbhWithAddYbh, x.Progeny.PageNumber, x.Progeny.IndexNumber) != null);

            foreach (var child in materials)
            {
                InternalAssignMaterial(child, Global.IsCopySlFromMaterialFenpei);
            }
        }

        /// <summary>
        /// 分配材料,将数据存储到image层
        /// </summary>
        ///<param name="material">材料数据</param>
        /// <param name="isCopySl">是否复制数量, 是则更新材料数量</param>
        ///<param name="isJxzx">是否为阈算结果分配</param>
        private void InternalAssignMaterial(IMaterialData material, bool isCopySl, bool isJxzx = false)
        {
            if (material.Progeny == null)
            {
                return;
            }

            var updateBcpItems = Context.ProjectDocData.GetBcpItems(X_NodeID);
            var getKey = material.Progeny.GetChildKey();
            var bcpItem = updateBcpItems.TryGet(getKey) as HLItem;

            // A missing child is logged and skipped rather than thrown, so the remaining materials
            // still get distributed.
            if (bcpItem == null)
            {
                Logger.Error("综合项" + YBH + "分解出来的材料项 " + getKey + " 未找到");
                return;
            }

            // SHHJ is saved before the child assignment and restored at the end, so this item
            // keeps its own value whichever branch runs.
            var tmpNoUseSl = this.SHHJ;

            //特殊处理材料含量传递
            if (bcpItem.SHHJ == 0 && this.SHHJ != 0)
            {
                bcpItem.SHHJ = this.SHHJ;
                HJ = 1;
            }

            bcpItem.AssignKzj(material);
            double nouse = 0;

            // Per-column distribution runs only when the child's Slwf and effective LB already
            // equal the material's, none of the listed properties is locked, and the flag bits
            // allow it. The NoSubpartitioning bit is read from this item's Fykz, the other two
            // from the child's. Fykz is parsed with a default of 0, so a value that does not parse
            // counts as no bits set.
            if (bcpItem.Slwf == material.Wf
                && bcpItem.GetEffectiveLB() == material.EffectiveLb
                && !bcpItem.SfType.ContainsKeyChar(SeDataConstant.MustDoLookList)
                && !Context.ProjectDocData.FromZcZb
                && !bcpItem.IsLockProperty("SLWF")
                && !bcpItem.IsLockProperty("Slwf")//设置不分配30587
                && !bcpItem.IsLockProperty("LB")
                && !bcpItem.IsLockProperty("XMLB")
                && !bcpItem.IsLockProperty("RBN_LB")
                && Ex_Convert.StrToInt(bcpItem.Fykz, 0).BitAnd((long)ElementExFykz.NoBackShWf) == 0
                && bcpItem.GetHjYlByGG(out nouse)
                && Ex_Convert.StrToInt(Fykz, 0).BitAnd((long)ElementExFykz.NoSubpartitioning) == 0
                && Ex_Convert.StrToInt(bcpItem.Fykz, 0).BitAnd((long)ElementExFykz.OutpartyVeto) == 0)
            {
                foreach (var value in Context.ClRuleConfig.DEBase.HlkwFenPei)
                {
                    if (bcpItem.ExistAddinCol(value))//此处修改确保表达式一定有对应的数据结构
                    {
                        bcpItem.AssignMaterial(material, value, GetRealValue2(material, value), this);
                    }
                }
            }
            else if (bcpItem.TzZZC != material.TzZZC
                || bcpItem.Slwf != material.Wf
                || bcpItem.GetEffectiveLB() != material.EffectiveLb)
            {
                bcpItem.AssignMaterial(material, isCopySl);

                if (Global.IsNewMaterialSplitWithOldRule)
                {
                    // Picks siblings whose flag bits, spec result, default SfType key, adjustment
                    // factors and lock pattern match this item's, and which allow subpartitioning.
                    // This filter is repeated in the next branch, and the two copies must stay
                    // identical.
                    Func<HLItem, bool> where = x => Ex_Convert.StrToInt(x.Fykz, 0).BitAnd((long)ElementExFykz.NoBackShWf) == Ex_Convert.StrToInt(Fykz, 0).BitAnd((long)ElementExFykz.NoBackShWf)
                                                    && x.GetHjYlByGG(out nouse) == GetHjYlByGG(out nouse)

                                                    && x.SfType.ContainsKeyChar(SeDataConstant.Default) == SfType.ContainsKeyChar(SeDataConstant.Default)
                                                    && !x.IsLockProperty(SeDataConstant.JzProSfType)

                                                    && x.TZXS == TZXS
                                                    && x.ExpTzxs == ExpTzxs
                                                    && x.XttzJss == XttzJss

                                                    && ClRuleConfig.DEBase.LockAttrNotMatch.All(attr => x.IsLockProperty(attr) == IsLockProperty(attr))

                                                    && x.GetEffectiveLB() == GetEffectiveLB()

                                                    && Ex_Convert.StrToInt(x.Fykz, 0).BitAnd((long)ElementExFykz.NoSubpartitioning) == 0;

                    bcpItem.FzMaterial(Context.ProjectDocData.GetBcpItems(X_NodeID).GetMatchingChild(new HLItem(), where: where), material);
                }
            }
            else if ((updateBcpItems.PageElement.Name != null && !updateBcpItems.PageElement.Name.Contains("幕墙工程工程量计算规则"))
                     || isJxzx)//对综合项外的材料进行材料合并，以允许材料合并
            {
                bcpItem.AssignMaterial(material, isCopySl);

                if (Global.IsNewMaterialSplitWithOldRule)
                {
                    Func<HLItem, bool> where = x => Ex_Convert.StrToInt(x.Fykz, 0).BitAnd((long)ElementExFykz.NoBackShWf) == Ex_Convert.StrToInt(Fykz, 0).BitAnd((long)ElementExFykz.NoBackShWf)
                                                    && x.GetHjYlByGG(out nouse) == GetHjYlByGG(out nouse)

                                                    && x.SfType.ContainsKeyChar(SeDataConstant.Default) == SfType.ContainsKeyChar(SeDataConstant.Default)
                                                    && !x.IsLockProperty(SeDataConstant.JzProSfType)

                                                    && x.TZXS == TZXS
                                                    && x.ExpTzxs == ExpTzxs
                                                    && x.XttzJss == XttzJss

                                                    && ClRuleConfig.DEBase.LockAttrNotMatch.All(attr => x.IsLockProperty(attr) == IsLockProperty(attr))

                                                    && x.GetEffectiveLB() == GetEffectiveLB()

                                                    && Ex_Convert.StrToInt(x.Fykz, 0).BitAnd((long)ElementExFykz.NoSubpartitioning) == 0;

                    bcpItem.FzMaterial(Context.ProjectDocData.GetBcpItems(X_NodeID).GetMatchingChild(new HLItem(), where: where), material);
                }
            }

            this.SHHJ = tmpNoUseSl;
        }

        /// <summary>
        /// 分配数据（第二次分配，同坐标的进匹配相同或相似）
        /// </summary>
        ///<param name="material">材料数据</param>
        ///<param name="isCopySl">是否复制数量</param>
        ///<param name="isMemento"></param>
        public void AssignMaterial(IMaterialData material, bool isCopySl, bool isMemento = false)
        {
            if (IsTop)
            {
                AssignChildMaterials(material);
            }
            else
            {
                // IsHlkwFenpei marks exactly the span of the internal assignment and is cleared
                // right after it.
                TurnRequest.IsHlkwFenpei = true;
                InternalAssignMaterial(material, isCopySl);
                TurnRequest.IsHlkwFenpei = false;

                if (!isMemento && Global.IsAutoJxzc && Context.ProjectDocData.ProjMcData.BoM)//合计工料机自动认定转主材开关
                {
                    // McData is created only when none exists and the undo history is empty.
                    if (Context.ProjectDocData.Copy.McData == null && Context.ProjectDocData.Copy.MemCareTaker.Mementos.Count == 0)
                    {
                        Context.ProjectDocData.Copy.McData = new MaterialCollectData(0);
                    }

                    Context.ProjectDocData.Copy.McData?.GetClsbItemsFromCalcResult(GetCurGColjh());
                }
            }
        }

        /// <summary>
        /// 清除获取的打通的指定环境序号
        /// </summary>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public bool CalcelHs(long hsId)
        {
            // Only zero is rejected. Any other id clears every conversion field, resets Fxlb and
            // reprices.
            if (hsId == 0)
            {
                return false;
            }
            AddHsId = 0;
            HsLogExp = null;
            SlLogExp = null;
            HsXsExp = null;
            AttachJss = null;
            HsAddExp = null;
            HsOuterAddExp = null;
            IsOldOrderJss = false;
            Fxlb = "20|*";
            UpdateJe();
            return true;
        }

        /// <summary>
        /// 打通的,配置的
        /// </summary>
        /// <param name="hsId"></param>
        /// <param name="exp"></param>
        /// <param name="priority"></param>
        public void AddHlExp(long hsId, string exp, int priority)
        {
            var hl = Context.ProjectDocData.CxQdKorList.Get(hsId);
            // An unknown id leaves the item unchanged.
            if (hl == null)
                return;
            AddHsId = hsId;
            HsLogExp = exp;
            UpdateJe();
        }
        #endregion

        /// <summary>
        /// 是否锁定编辑;如果其父项是调整项锁定,或者自身是定额,挂靠等
        /// </summary>
        public bool IsLockEdit()
        {
            return IsLockProperty("YBH")
                || IsLockProperty(SR6_Name) || IsLockProperty(SR9_XishuExp) || IsLockProperty(SR4_AddBz)
                || IsLockProperty(SR3_Gljg) || IsLockProperty(SR5_SpecChildItem)
                || (int)Context.ProjectDocData.ProjMcData.JsEditMode >= 1;
        }

        /// <summary>
        /// 根据换算和损耗的结果重新评估合价
        /// </summary>
        public override void UpdateJe()
        {
            // The flags are refreshed first because the check below reads the order formula. They
            // are refreshed again at the end because YBH, Exp and Bzclfl may be replaced in
            // between.
            AfterChangeJss();

            bool dwcbclJs = false;
            double hj = GetGljgDwcbclJs(out dwcbclJs);

            // Only three-character codes other than "006" whose order formula ends with the old
            // adjustment token, and whose category is not in ModifyYbhEnum, are remapped (a line
            // without an original code has none).
            if (YBH != null && YBH.Length == 3 && YBH != "006" && GetOrderJss().EndsWith(SeDataConstant.OldSlTzxsToken) && !DwDefine.ModifyYbhEnum.Contains(Bzclfl))
            {
                if (DataAccess.IsOldVersion() && AddHsId == 0)
                {
                    // ClZcType is read only after IsOldVersion holds; in any other version it
                    // throws.
                    var bzclfl = DwDefine.BzclFlDict[ClZcType];

                    ScItem qdRule = Context.ProjectDocData.SavedQdListCol.DynamicCastCurrentYbh(new ScItem
                                                                                                {
                                                                                                    YBH = YBH
                                                                                                    ,
                                                                                                    Bzclfl = bzclfl
                                                                                                    ,
                                                                                                    YXMark  = this.YXMark
                                                                                                });

                    if (qdRule != null)
                    {
                        YBH = qdRule.YBH;
                        Exp = qdRule.Exp;
                        Bzclfl = qdRule.Bzclfl;
                        SpecSiblingChangeFinish();
                    }
                }
            }

            // The price is written back only when the unit-cost path did not already compute it.
            if (!dwcbclJs)
            {
                Gclblr2Je(hj, ClItemBaseData.Submit(SeDataConstant.Sr_HslogExp).Value.ToString(), DwDefine.DbxzXzkf);
            }

            AfterChangeJss();
        }

        public override IElementList GetChildElementList(bool isNew = false)
        {
            if (isNew)
            {
                var newParent = Parent;
                HLList tmp;
                if (IsTypeOf(EnumMatType.SP))
                {
                    tmp = new SpList();
                    if (IsEtypeOf<SpmxList>() || IsEtypeOf<SpList>())
                    {
                        IsEtypeOf<SpList>(() => tmp = MaterialCollectData.CreateSplist());
                        IsEtypeOf<SpmxList>(() => tmp = MaterialCollectData.CreateSpmxlist());
                        return tmp;
                    }
                    tmp.SetParentItem(newParent);
                    tmp.SetParent(this);
                    tmp.PageElement = this;

                    return tmp;
                }

                if (IsEPropOf(ParentByClass<SpmxList>.ClassNameInWorld, "Sl", "Ss", "SfCclXs", "BdlXs"))
                {
                    return MaterialCollectData.CreateSplist();
                }

                if (IsEtypeOf<HL_ZCGLJ>())
                {
                    return MaterialCollectData.CreateSpmxlist();
                }

                return null;
            }

            // Existing children are exposed only for SP-type hl items and for spmx or sp elements;
            // all other items return null.
            if (ElementType == ElementType.Hl && IsTypeOf(EnumMatType.SP))
            {
                return BcpItems;
            }

            if (ElementType == ElementType.Spmx || ElementType == ElementType.Sp)
            {
                return BcpItems;
            }

            return null;
        }

        public override void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            SQ?.NeedStoreInfo()?.ForEachStoreInfo(action, type);
            KZJ?.NeedStoreInfo()?.ForEachStoreInfo(action, type);
        }

        public IEnumerator GetEnumerator()
        {
            return new { Count = 0 }.CreateForeachObj();
        }

        /// <summary>
        /// 实体类型
        /// </summary>
        /// <returns></returns>
        public override EnumerableType GetEType()
        {
            return EnumerableType.HLItem;
        }

        public override bool GetExtPropValue(string name, ref object value)
        {
            // Each matched name returns true even when the value read is null. The provisional
            // values come from the prototype element. UNITPRICE reports the lock state as the text
            // "True" or "False".
            return (name == "实际工程数量" || name == "ACTUALPROQUANTITY")
                    ? (value = YSSL) != null || true :
                (name == "暂估材料" || name == "PROVISIONALMEAS")
                    ? (value = GetProtoElement().Zycl) != null || true :
                (name == "暂估材料标识" || name == "PROVISIONALMEASKEY")
                    ? (value = GetProtoElement().ZyClBs) != null || true :
                (name == "锁定单价" || name == "UNITPRICE")
                    ? (value = IsLockProperty(SeDataConstant.SR16_JeOptGclCnblQdy).ToString()) != null || true : base.GetExtPropValue(name, ref value);
        }

        public override object GetExtPropValue(string name)
        {
            object value = null;
            return GetExtPropValue(name, ref value) ? value : null;
        }

        #region IAnalzeElement 成员

        public AnalzeElementType GetAnalzeElementType()
        {
            return AnalzeElementType.HL;
        }

        /// <summary>
        /// 记录历史的综合单价
        /// </summary>
        public string LJSD
        {
            get; set;
        }

        public bool IsCustomAnalze
        {
            get; set;
        }

        /// <summary>
        /// 标题摘要是否可编辑
        /// </summary>
        public bool CanGs
        {
            get; set;
        }

        /// <summary>
        /// 审核标识
        /// </summary>
        public bool Verified
        {
            get; set;
        }

        public override bool SetExPropValue(string name, object value)
        {
            if (name == "实际工程数量" || name == "ACTUALPROQUANTITY")
            {
                // Writing the actual quantity also sets Checkslby to 1, which locks it.
                YSSL = value.SToD();
                Checkslby = 1;//锁定实际工程数量
                return true;
            }

            if (name == "暂估材料" || name == "PROVISIONALMEAS")
            {
                GetProtoElement().Zycl = value.SToBl();
                return true;
            }

            if (name == "暂估材料标识" || name == "PROVISIONALMEASKEY")
            {
                GetProtoElement().ZyClBs = value as string;
                return true;
            }

            if (name == "锁定单价" || name == "UNITPRICE")
            {
                Context.QdyCnblAssistClItemMode = true;
                // The stored value is the negation of the input, so a true UNITPRICE writes false.
                // Assist mode is on only for this write.
                Submit(SeDataConstant.Sr_QdyCnbl).Value = !value.SToBlIgnoreErr();
                Context.QdyCnblAssistClItemMode = false;
                return true;
            }

            return base.SetExPropValue(name, value);
        }

        /// <summary>
        /// 现改备价
        /// </summary>
        public string XGBJ
        {
            get;
            set;
        }

        /// <summary>
        /// 添加备价
        /// </summary>
        /// <param name="bj"></param>
        public void AddBj(string bj)
        {
            if (string.IsNullOrEmpty(bj))
                return;

            if (string.IsNullOrWhiteSpace(XGBJ))
            {
                XGBJ = bj;
            }
            else
            {
                // The newest price goes first. With XGBJ "a", AddBj("b") gives "b;a". An empty bj
                // is ignored, and a whitespace-only XGBJ is overwritten.
                XGBJ = bj + ";" + XGBJ;
            }

        }

        #endregion

        public override void AdjustValueTo(AdjustValueType type, double newValue)
        {
            if (type == AdjustValueType.SL)
            {
                // Only quantity adjustments are handled; other types are ignored. The quantity is
                // flagged as set by hand.
                Slby = 1;
                YSSL = newValue;
            }
        }

        public double GetSqSl()
        {
            if (SQ != null && SQ.IsChecked)
            {
                return SQ.SL;
            }
            else
            {
                return 0;
            }
        }


        public double GetSqHj()
        {
            if (SQ != null && SQ.IsChecked)
            {
                return SQ.HJ;
            }
            else
            {
                return 0;
            }
        }


        public double GetKzjSl()
        {
            if (KZJ != null && KZJ.IsChecked)
            {
                return KZJ.SL;
            }
            else
            {
                return 0;
            }
        }


        public double GetKzjHj()
        {
            if (KZJ != null && KZJ.IsChecked)
            {
                return KZJ.HJ;
            }
            else
            {
                return 0;
            }
        }

        public bool IsQzZhjBcRcj()
        {
            if (DataAccess.IsOldVersion())
            {
                // In the old version the first two characters must be "02", so "0201" qualifies.
                // YBH needs at least two characters.
                return YBH.Substring(0, 2).Contains("02");
            }
            else
            {
                return YBH.StartsWith("0203") || YBH.StartsWith("0204");
            }
        }
        /// <summary>
        /// 重新反算工程量，只适用于ExpSl是基本数量的清单
        /// 每次改材料的含量或用量，均会修改rbn_sl工程量，此方法则在<br />
        /// 调用后不需要调用CalcRealSlByOrderJssRecursive或者CalcRealSl(ref List&lt;int&gt;标志)
        /// </summary>
        public void ReBackYsl()
        {
            // Allows fixed children to be recalculated only for the duration of this repricing.
            TurnRequest.IsAllowFixedChild = true;

            UpdateJe();
            TurnRequest.IsAllowFixedChild = false;
        }

        /// <summary>
        /// 获取已经锁定的设置,XMBCP会使用此方法
        /// </summary>
        [XmlIgnore]
        public bool IsSpLqTonZx
        {
            get
            {
                return IsLockProperty(SeDataConstant.SR15_SCBQTZ)
                       || IsLockProperty(SeDataConstant.SR7_TzXs) //调整系数锁定
                       || IsLockProperty(RaldaZaProns.LqClixs) //材料调整系数锁定
                       || IsLockProperty(SeDataConstant.SR26_LqClFxtzxs)//费用
                       || IsLockProperty(RaldaZaProns.ClFh);//材料符号
            }
        }

        [XmlIgnore]
        public bool IsJxtbzx
        {
            get
            {
                return IsLockProperty(RaldaZaProns.ProJxtbzx);//交易税率5130
            }
        }

        [XmlIgnore]
        public string NewYBH
        {
            get
            {
                if (!DataAccess.IsOldVersion())
                {
                    return YBH;
                }
                if (this.YBH == "ND")
                {
                    return this.YBH;
                }

                // Codes ending with a configured suffix are returned unchanged.
                if (ClRuleConfig.DEBase.NEW_OLD_CATE_SUFFIX.Any(newV => YBH.EndsWith(newV, StringComparison.OrdinalIgnoreCase)))
                {
                    for (int i = ClRuleConfig.DEBase.NEW_OLD_CATE_SUFFIX.Length; i < YBH.Length; i++)
                    {
                        if (YBH[i] != SeDataConstant.StarItem)
                        {
                            return YBH;
                        }
                    }

                    return YBH;
                }

                if (YBH.Length > 3)
                {
                    int num;
                    // Digits after the third character are reparsed, which drops leading zeros.
                    // For example, "0200012" gives "0*12".
                    if (int.TryParse(YBH.Substring(3), out num))
                    {
                        return "0*" + num.ToString();
                    }
                }

                return YBH;
            }
        }

        #region 是否由清单复制方式产生

        public bool AddByQdFs
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 设置分项是否参与评级费计算
        /// </summary>
        /// <param name="setOrUnset"></param>
        public void SetJxStagnated(bool setOrUnset)
        {
            // Goes through the undo stack. The redo callback writes "1" or an empty string and
            // revalidates the properties that depend on SfType.
            Context.ProjectDocData.Copy.Undo.Execute(new ElementAttrCommand
                                                     {
                                                         ItemID = ID
                                                         , EDIT_ATTR = "Jxjzf" + RaldaZaProns.LockSuf
                                                         , Value = setOrUnset ? "1" : ""
                                                         , IsForceRedo = on =>
                                                                         {
                                                                             Jxjzf = on ? "1" : "";
                                                                             RevalidateExtPropValueInfo(new[] { SeDataConstant.JzProSfType });
                                                                         }
                                                     }
                    );
        }

        public override bool HasJxzx
        {
            get
            {
                return !GetHm().Contains(HmMarks.HM_QM);
            }
        }

        /// <summary>
        /// 调整系数
        /// </summary>
        public double TZXS
        {
            get;
            set;
        }

        /// <summary>
        /// 费用调整系数表达式
        /// </summary>
        public string ExpTzxs
        {
            get;
            set;
        }

        public override string GetHashCode(ClHashType hashType)
        {
            return hashType == ClHashType.ClAss
                   ? GetAssHashCodeByXmlSnippet()
                   : base.GetHashCode(hashType);
        }

        public void SetLb(string rbnLb)
        {
            Submit(SeDataConstant.SR13_CxXmLb).Value = rbnLb;
        }

        public void SetZcLb(string rbnLb)
        {
            Submit(SeDataConstant.SR17_ZcLb).Value = rbnLb;
        }

        /// <summary>
        /// 材料分配时计算
        /// </summary>
        /// <param name="dwJgClSbItem"></param>
        /// <param name="isMemento"></param>
        public void AssignKzj(RaldaZa.QD2013.Model.材料.DwJgclItem dwJgClSbItem, bool isMemento = false)
        {
            // The memento is taken before KZJ is replaced, so undo restores the previous KZJ. When
            // isMemento is true the call is a replay and records nothing. If there is no Memento
            // container, the memento is dropped.
            IMemento memento = !isMemento ? CreateDwJgclKzjMemento() : null;
            HLItem bcpItem = this;

            // SQ must be non-null here, because its flags and values are read directly. The result
            // is checked, with Jczk 2, only when SQ.Jczk is 1 and at least one DwEdmxList entry is
            // checked. Hl, Sl and HJ are copied from SQ.
            KZJ = new XmValueStoreInfo()
                  {
                      IsChecked = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null
                                  ? true
                                  : false
                      //是否竟争,满足两个条件：1、基础主控为是；2、存在独立工料机，独立材料任意的竞争
                      , Jckh = SQ.Jckh == "1" && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? "2" : "1"
                      //竟争措施扣除：未选择竞争措施时为1，选择且计算独立费时为2
                      , Jczk = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? 2 : 1
                      , Hl = bcpItem.SQ.Hl
                      , SL = bcpItem.SQ.SL
                      , HJ = bcpItem.SQ.HJ
                      , ZhqXs = 1
                  };

            if (!isMemento)
            {
                Context.ProjectDocData.Copy.Memento?.Add(memento);
            }
        }

        /// <summary>
        /// 材料分配时计算
        /// </summary>
        /// <param name="dwJgClSbItem"></param>
        /// <param name="isMemento"></param>
        public void AssignKzj(RaldaZa.QD2013.Model.材料.DwZyClSbItem dwJgClSbItem, bool isMemento = false)
        {
            // Same body as the other two overloads; only the memento factory differs. Keep all
            // three in step.
            IMemento memento = !isMemento ? CreateDwZyClKzjMemento() : null;
            HLItem bcpItem = this;

            KZJ = new XmValueStoreInfo()
                  {
                      IsChecked = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null
                                  ? true
                                  : false
                      //是否竟争,满足两个条件：1、基础主控为是；2、存在独立工料机，独立材料任意的竞争
                      , Jckh = SQ.Jckh == "1" && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? "2" : "1"
                      //竟争措施扣除：未选择竞争措施时为1，选择且计算独立费时为2
                      , Jczk = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? 2 : 1
                      , Hl = bcpItem.SQ.Hl
                      , SL = bcpItem.SQ.SL
                      , HJ = bcpItem.SQ.HJ
                      , ZhqXs = 1
                  };

            if (!isMemento)
            {
                Context.ProjectDocData.Copy.Memento?.Add(memento);
            }
        }

        /// <summary>
        /// 材料分配时计算
        /// </summary>
        /// <param name="dwJgClSbItem"></param>
        /// <param name="isMemento"></param>
        public void AssignKzj(RaldaZa.QD2013.Model.材料.XmZyClSbItem dwJgClSbItem, bool isMemento = false)
        {
            IMemento memento = !isMemento ? CreateXmZyClKzjMemento() : null;
            HLItem bcpItem = this;

            KZJ = new XmValueStoreInfo()
                  {
                      IsChecked = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null
                                  ? true
                                  : false
                      //是否竟争,满足两个条件：1、基础主控为是；2、存在独立工料机，独立材料任意的竞争
                      , Jckh = SQ.Jckh == "1" && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? "2" : "1"
                      //竟争措施扣除：未选择竞争措施时为1，选择且计算独立费时为2
                      , Jczk = SQ.Jczk == 1 && dwJgClSbItem.DwEdmxList.Find(x => x.IsChecked) != null ? 2 : 1
                      , Hl = bcpItem.SQ.Hl
                      , SL = bcpItem.SQ.SL
                      , HJ = bcpItem.SQ.HJ
                      , ZhqXs = 1
                  };

            if (!isMemento)
            {
                Context.ProjectDocData.Copy.Memento?.Add(memento);
            }
        }

        #region IXmValue 成员

        public bool GetExtPropYlValue(string name, ref object ret)
        {
            // Stores 0, 1 and 2 are tried in that order, and the first hit wins.
            foreach (var item in new[] { 0, 1, 2 })
            {
                if (GetStoreValue(item, name, ref ret))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        public string GetEffectiveLB()
        {
            return RuleValidateUtils.GetLbFromLbMatchMode(SfType, LB, XMLB, Context.ProjectDocData.ProjMcData.ItemPrjNumber);
        }

        /// <summary>
        /// 创建备忘: a snapshot of this item's data, taken now; UndoIt puts it back.
        /// </summary>
        public IMemento CreateMemento()
        {
            var memento = new ElementDataMemento(this);
            memento.Store(this);
            return memento;
        }

        [System.NonSerialized]
        private GcCatalog _parentCatalogSet;

        /// <summary>
        /// The nearest GcCatalog above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog ParentCatalog
        {
            get { return this._parentCatalogSet ?? this.ReversalParent<GcCatalog>(false); }
            set { this._parentCatalogSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Bm { get; set; }
        public string CJLB { get; set; }
        public bool CanDeleted { get; set; }
        public string Casing { get; set; }
        public int CcFlag { get; set; }
        public double CjfyQd { get; set; }
        public int ClitemType { get; set; }
        public override string Code { get; set; }
        public double Cyl { get; set; }
        public string DEBH { get; set; }
        public string DEL { get; set; }
        public double Da { get; set; }
        public string Data { get; set; }
        public string DjType { get; set; }
        public int Dwj { get; set; }
        public bool Edited { get; set; }
        public string ExClInfo { get; set; }
        public static string FLJS { get; set; }
        public double Fbfxgcl { get; set; }
        public double FeeBackRate { get; set; }
        public string FinalYsTimes { get; set; }
        public string Flag_Depth { get; set; }
        public string Flag_Lx12_3 { get; set; }
        public string Flag_Lx34 { get; set; }
        public double Flag_ZgjProvidePrice { get; set; }
        public double FxfyQd { get; set; }
        public bool FyLock { get; set; }
        public double GCL { get; set; }
        public static string GCLB_ID_SUB { get; set; }
        public double GkQd { get; set; }
        public double GlfyQd { get; set; }
        public static string H_TTDY { get; set; }
        public bool HasGclAndIsActive { get; set; }
        public string HlName { get; set; }
        public double HlPrice { get; set; }
        public bool IsChild1 { get; set; }
        public bool IsClCustom { get; set; }
        public string IsCz { get; set; }
        public bool IsDzyRltClmc { get; set; }
        public static bool IsEnabled { get; set; }
        public static bool IsEnabledA_DING { get; set; }
        public bool IsExec { get; set; }
        public bool IsFbHl { get; set; }
        public bool IsFromJgcl { get; set; }
        public bool IsHandleSet { get; set; }
        public bool IsInvalid { get; set; }
        public bool IsJxzxHl { get; set; }
        public string IsMarketPrice { get; set; }
        public bool IsOverridesceil { get; set; }
        public bool IsRoot { get; set; }
        public bool IsSyHl { get; set; }
        public bool IsTaxByTotal { get; set; }
        public bool IsTzgf { get; set; }
        public bool IsXHL { get; set; }
        public bool IsYFHl { get; set; }
        public bool IsZeroHl { get; set; }
        public string IsZl { get; set; }
        public string JSXMNAME1 { get; set; }
        public string JSXMNAME2 { get; set; }
        public string JSXMVALUE2 { get; set; }
        public double JtfyQd { get; set; }
        public string LBDM { get; set; }
        public static string LB_607 { get; set; }
        public static bool LB_CLZJ_IsEnabled { get; set; }
        public static string LB_Desc { get; set; }
        public static string LB_GSGGKS_CE { get; set; }
        public static string LB_Memo { get; set; }
        public static string LB_X { get; set; }
        public bool Locked { get; set; }
        public string MXYSLB { get; set; }
        public double MatSl { get; set; }
        public string MaterialCode { get; set; }
        public string MaterialID { get; set; }
        public string MaterialName { get; set; }
        public int MaterialType { get; set; }
        public string MaterialUnit { get; set; }
        public int Multiple { get; set; }
        public double MyQd { get; set; }
        public long ParentIdent { get; set; }
        public string PriceInfactType { get; set; }
        public string Re { get; set; }
        public int RelaSourceId { get; set; }
        public string Remark { get; set; }
        public string RepBh { get; set; }
        public double RepDj { get; set; }
        public string RepGg { get; set; }
        public string RepMc { get; set; }
        public double RggQd { get; set; }
        public double RgglQd { get; set; }
        public string SWITCHCORRESPONDID { get; set; }
        public bool Set { get; set; }
        public bool Sfbc { get; set; }
        public bool SfgdjOld { get; set; }
        public string SpecialHljslb { get; set; }
        public string SrcGg { get; set; }
        public string SrcMc { get; set; }
        public double TaxFeeBackRate { get; set; }
        public string UnitId { get; set; }
        public string Wzlx { get; set; }
        public string XDGCLBH { get; set; }
        public string XHL_COUNT { get; set; }
        public string XHL_MONEY { get; set; }
        public string XID_ORDER { get; set; }
        public int XiuGai { get; set; }
        public string XmTzValue { get; set; }
        public string XmValue { get; set; }
        public string XsExp { get; set; }
        public string XtName { get; set; }
        public string ZCBH { get; set; }
        public decimal ZHDJ { get; set; }
        public decimal ZHHJ { get; set; }
        public int ZeroHlCount { get; set; }
        public double ZeroOverSl { get; set; }
        public double Zhj { get; set; }
        public string Zjlx { get; set; }
        public string Znjicode { get; set; }
        public string Znjiunit { get; set; }
        public int fbdj { get; set; }
        public int fsdj { get; set; }
        public string fsf { get; set; }
        public string hsgsid { get; set; }
        public string hsgsmc { get; set; }
        public string rationKey { get; set; }
        public string remark1 { get; set; }
        public string remark3 { get; set; }
        public string remark4 { get; set; }
        public string remarkMessage { get; set; }
        public int rgcl { get; set; }
        public double sdfs { get; set; }
        public int x01 { get; set; }
        public string ysfg { get; set; }
        public double 单价 { get; set; }
        public string 名称 { get; set; }
        public string 编码 { get; set; }
        public double 调整量 { get; set; }
        public double Cqffj { get; set; }
        public double Discount { get; set; }
        public double DjNowTeHe { get; set; }
        public double Flag_Kgsl { get; set; }
        public bool IsMainMaterial { get; set; }
        public string YSDEBH { get; set; }
        public int fscbsfxzgg { get; set; }
        public string 修改后名称 { get; set; }
        public string AClbh { get; set; }
        public double DBSL { get; set; }
        public string Dh { get; set; }
        public string Dh2 { get; set; }
        public int EditKind { get; set; }
        public int EditScope { get; set; }
        public bool Editable { get; set; }
        public List<object> ExtInfos { get; set; }
        public string Fbrgf { get; set; }
        public string Fbzjf { get; set; }
        public string Fykz { get; set; }
        public string Flag_ZgjFlag { get; set; }
        public HlHsLb HsLb { get; set; }
        public int Index { get; set; }
        public double PJJ { get; set; }
        public double PSL { get; set; }
        public int Sequence { get; set; }
        public double Sjdj { get; set; }
        public int State { get; set; }
        public int Status { get; set; }
        public double TxDWJ { get; set; }
        public double TxSL { get; set; }
        public double? Xs { get; set; }
        public string Bcpbj { get; set; }
        public int Checkslby { get; set; }
        public string Fxlb { get; set; }
        public string SfType { get; set; }
        public int Slby { get; set; }
        public string XMLB { get; set; }
        public double AZF { get; set; }
        public double CLCost_QD { get; set; }
        public double CLF { get; set; }
        public decimal ClSbf { get; set; }
        public DateTime CreateDate { get; set; }
        public string GCLJS { get; set; }
        public string GCLMC { get; set; }
        public double GCSL { get; set; }
        public string HLJBH { get; set; }
        public string Hlbh { get; set; }
        public string Hlsjid { get; set; }
        public decimal Hlxs { get; set; }
        public double JXCost_QD { get; set; }
        public decimal Jsj { get; set; }
        public string MCGG { get; set; }
        public double NZGCL { get; set; }
        public double QTCost { get; set; }
        public double RYCost_QD { get; set; }
        public double RYCost_YunFei { get; set; }
        public double SH { get; set; }
        public double SLXS { get; set; }
        public double SUMGCLSL { get; set; }
        public decimal XdbzGlf { get; set; }
        public decimal XdmzGlf { get; set; }
        public string XHL_NAME { get; set; }
        public string XHL_UNIT { get; set; }
        public double YSF { get; set; }
        public decimal ZbWzzJe { get; set; }
        public decimal Zc { get; set; }
        public double ZCCost_QD { get; set; }
        public decimal Zj { get; set; }
        public decimal ZzsThf { get; set; }
        public double Bdjf { get; set; }
        public double BdjfUp { get; set; }
        public double Bf { get; set; }
        public double Bqdj { get; set; }
        public string CL_BHName { get; set; }
        public double ClJxzxHtje { get; set; }
        public double DGZJValue { get; set; }
        public string DJFXMC { get; set; }
        public decimal FixedUnitPrice { get; set; }
        public string Flag_Jslx { get; set; }
        public double Flag_ZgjHtje { get; set; }
        public string GCLB { get; set; }
        public string GclUnit { get; set; }
        public bool GpjHl { get; set; }
        public double GTHL { get; set; }
        public string HLTYPE { get; set; }
        public bool IsPercentHl { get; set; }
        public bool IsPlusHl { get; set; }
        public bool IsPricise { get; set; }
        public double JTHL { get; set; }
        public double LSDGZJValue { get; set; }
        public double RealHlHtje { get; set; }
        public double SbDj { get; set; }
        public string StringGcl { get; set; }
        public string SWITCHOID { get; set; }
        public string TableCode { get; set; }
        public string YsfRemark { get; set; }
        public bool RestoreJcSl { get; set; }

        /// <summary>
        /// 定额类型 (人材机定额, 暂估价项目的定额, 自动生成的定额)
        /// </summary>
        public DeType DeType { get; set; }

        /// <summary>
        /// 使用类型, set beside DeType by the items that mark their lines
        /// </summary>
        public UeType UeType { get; set; }

        /// <summary>
        /// 人材机信息: the default quota's info text the item was matched to
        /// </summary>
        public string Ryjxx { get; set; }

        /// <summary>
        /// 数量表达式 and its stored value; the item's own holders, cleared by setting Value
        /// </summary>
        [XmlIgnore]
        public System.Runtime.CompilerServices.StrongBox<string> Slx { get; } = new System.Runtime.CompilerServices.StrongBox<string>("");
        [XmlIgnore]
        public System.Runtime.CompilerServices.StrongBox<string> SlxStore { get; } = new System.Runtime.CompilerServices.StrongBox<string>("");

        /// <summary>
        /// 计算汇总数据费用: the fee amounts gathered under this item, by fee code
        /// </summary>
        public List<HlScopeValue> WithJshzDataFy { get; set; } = new List<HlScopeValue>();

        /// <summary>
        /// 执行范围: the fee amounts this item is set to carry on its own, by fee code (not saved
        /// with the document: the document's serializer takes lists, not dictionaries)
        /// </summary>
        [XmlIgnore]
        public HlScope ZxScope { get; set; } = new HlScope();

        /// <summary>
        /// 材料汇总 values read into the summary records (HLRec)
        /// </summary>
        public bool JzrgzccItem { get; set; }
        public bool SbJxItem { get; set; }
        public bool ZccjItem { get; set; }
        public bool JlDwItem { get; set; }
        public string CLLXSS { get; set; }
        public string MXMph { get; set; }
        public double ZGCBDJ { get; set; }
        public double RGJJ { get; set; }
        public double ZJL { get; set; }
        public double XSL { get; set; }
        public string WZ { get; set; }
        public int CLXMPx { get; set; }
        public string 基价材料BigType { get; set; }
        public string 基价材料MidType { get; set; }
        public string 基价材料SmallType { get; set; }

        /// <summary>
        /// Takes over every saved value of source (a copy through the item's own serializer), so
        /// nothing of this item is shared with it afterwards.
        /// </summary>
        public void DeepCopyFrom(HLItem source)
        {
            ReadFromString(source.WriteToString());
        }

        /// <summary>
        /// Whether the quota code (DEBH) carries the given code letter first, e.g. 'D' for the
        /// provisional-sum quotas.
        /// </summary>
        public bool Is(char code)
        {
            return !string.IsNullOrEmpty(DEBH) && DEBH[0] == code;
        }

        /// <summary>
        /// An item whose quantity is zero.
        /// </summary>
        public bool Zero()
        {
            return GetSl() == 0;
        }

        /// <summary>
        /// The lines below this one (its BcpItems), created empty on first use.
        /// </summary>
        [XmlIgnore]
        public HLList List
        {
            get { return _bcpItems ?? (_bcpItems = new HLList(this)); }
        }

        #region 换算、锁定与材料分配所用

        // Names of the submitted values IsLockEdit checks, besides YBH.
        protected const string SR3_Gljg = "Gljg";
        protected const string SR4_AddBz = "AddBz";
        protected const string SR5_SpecChildItem = "SpecChildItem";
        protected const string SR6_Name = "MC";
        protected const string SR9_XishuExp = "XsExp";

        /// <summary>
        /// What the lines of this item's document share.
        /// </summary>
        [XmlIgnore]
        public HlItemContext Context
        {
            get { return HlItemContext.Of(Document); }
        }

        [XmlIgnore]
        public ClRuleConfig ClRuleConfig
        {
            get { return Context.ClRuleConfig; }
        }

        [NonSerialized]
        HlItemAttrs _clItemBaseData;

        /// <summary>
        /// The values this line submits: its properties by name, other values by key.
        /// </summary>
        [XmlIgnore]
        public HlItemAttrs ClItemBaseData
        {
            get { return _clItemBaseData ?? (_clItemBaseData = new HlItemAttrs(this)); }
        }

        public HlItemAttr Submit(string key)
        {
            return ClItemBaseData.Submit(key);
        }

        /// <summary>
        /// Whether the property is locked: its lock value (name + LockSuf) reads as true.
        /// </summary>
        public bool IsLockProperty(string name)
        {
            return Submit(name + RaldaZaProns.LockSuf).Value.SToBlIgnoreErr();
        }

        /// <summary>
        /// 标准材料分类
        /// </summary>
        public EnumMatType Bzclfl { get; set; }

        public bool IsTypeOf(EnumMatType type)
        {
            return Bzclfl == type;
        }

        /// <summary>
        /// Whether the list holding this line is a T.
        /// </summary>
        public bool IsEtypeOf<T>() where T : class
        {
            return GetOwner() is T;
        }

        /// <summary>
        /// Runs action when the list holding this line is a T; tells whether it is.
        /// </summary>
        public bool IsEtypeOf<T>(Action action) where T : class
        {
            bool isType = IsEtypeOf<T>();
            if (isType)
            {
                action();
            }
            return isType;
        }

        /// <summary>
        /// Whether the list holding this line is of class className and the line has any of
        /// the properties.
        /// </summary>
        public bool IsEPropOf(string className, params string[] propNames)
        {
            var owner = GetOwner();
            return owner != null && owner.GetType().Name == className && propNames.Any(HasProperty);
        }

        /// <summary>
        /// The element whose provisional values the line shows: the line itself.
        /// </summary>
        public HLItem GetProtoElement()
        {
            return this;
        }

        /// <summary>
        /// Position of the line in the project: node, segment, page and index.
        /// </summary>
        public long X_NodeID { get; set; }
        public int Segment { get; set; }
        public int PageNumber { get; set; }
        public int IndexNumber { get; set; }

        public string YXMark { get; set; }
        /// <summary>
        /// 清单规则表达式
        /// </summary>
        public string Exp { get; set; }
        /// <summary>
        /// 树形规格
        /// </summary>
        public string ScSpec { get; set; }
        /// <summary>
        /// 规格属竞争措施
        /// </summary>
        public bool SpecIsJj { get; set; }
        /// <summary>
        /// Content taken when none is found.
        /// </summary>
        public double DefaultValue { get; set; }
        /// <summary>
        /// 数量尾分 and 调整主材 marks, matched with the material's.
        /// </summary>
        public string Slwf { get; set; }
        /// <summary>
        /// 参与降效费 ("1") or not ("")
        /// </summary>
        public string Jxjzf { get; set; }
        /// <summary>
        /// 换算标记
        /// </summary>
        public string Hm { get; set; }

        /// <summary>
        /// The category the line goes by (GetEffectiveLB).
        /// </summary>
        public override string EffectiveLb { get { return GetEffectiveLB(); } }

        /// <summary>
        /// The code with the added code: YBH, by which the lines below are looked up.
        /// </summary>
        public string YbhWithAddYbh { get { return YBH; } }

        /// <summary>
        /// The key of this line among the lines below its top line: its code.
        /// </summary>
        public string GetChildKey()
        {
            return YBH;
        }

        public string GetHm()
        {
            return Hm ?? string.Empty;
        }

        /// <summary>
        /// The order formula: the final formula in the form (old or current) the line has.
        /// </summary>
        public string GetOrderJss()
        {
            return GetFinalExp2(IsOldJss);
        }

        /// <summary>
        /// The formula as the materials take it; it is used as written ("" for none).
        /// </summary>
        public string GetClExp_NoCheck(string exp)
        {
            return exp ?? string.Empty;
        }

        /// <summary>
        /// The conversion factor in hsLogExp under the surcharge way dbxz; 1 when it holds none.
        /// isHsXs tells whether a factor was found.
        /// </summary>
        public double GetGljgDwcbclJs_Core(string hsLogExp, string dbxz, out bool isHsXs)
        {
            double xs;
            isHsXs = dbxz == DwDefine.DbxzXzkf && double.TryParse(hsLogExp, out xs);
            return isHsXs ? double.Parse(hsLogExp) : 1;
        }

        /// <summary>
        /// The unit price the amount is worked from; dwcbclJs tells that the price is adjusted
        /// from outside (IsDjWjtz) and its amount must not be written back.
        /// </summary>
        public double GetGljgDwcbclJs(out bool dwcbclJs)
        {
            dwcbclJs = IsDjWjtz;
            return HJ;
        }

        /// <summary>
        /// Writes the amount: unit price hj by the conversion factor of hsLogExp by the actual
        /// quantity.
        /// </summary>
        public void Gclblr2Je(double hj, string hsLogExp, string dbxz)
        {
            bool isHsXs;
            JE = hj * GetGljgDwcbclJs_Core(hsLogExp, dbxz, out isHsXs) * YSSL;
        }

        /// <summary>
        /// The indirect-cost share to deduct for a correction of kind op: xs for a content
        /// correction, none otherwise.
        /// </summary>
        public double GetFdIndirectCostModify(double xs, OpDDx op)
        {
            return op == OpDDx.XzHs ? xs : 0;
        }

        /// <summary>
        /// The price corrections logged on this line.
        /// </summary>
        [XmlIgnore]
        public List<HlHsModify> HsModifys { get; } = new List<HlHsModify>();

        public void AddHsModify(string ybh, double je, double hj, double modify, OpDDx op = OpDDx.Hs)
        {
            HsModifys.Add(new HlHsModify { Ybh = ybh, Je = je, Hj = hj, Modify = modify, Op = op });
        }

        /// <summary>
        /// After a rule change of code, formula or category: the document has changed.
        /// </summary>
        public void SpecSiblingChangeFinish()
        {
            SetDocumentChanged();
        }

        /// <summary>
        /// The 工料机 lines the current calculation summed: the lines below this one.
        /// </summary>
        public IEnumerable<HLItem> GetCurGColjh()
        {
            return List;
        }

        /// <summary>
        /// KZJ for a material that brings no 独立 list of its own: not competitive, values from SQ.
        /// </summary>
        public void AssignKzj(IMaterialData material, bool isMemento = false)
        {
            IMemento memento = !isMemento ? CreateMemento() : null;

            KZJ = new XmValueStoreInfo()
                  {
                      IsChecked = false
                      , Jckh = "1"
                      , Jczk = 1
                      , Hl = SQ.Hl
                      , SL = SQ.SL
                      , HJ = SQ.HJ
                      , ZhqXs = 1
                  };

            if (!isMemento)
            {
                Context.ProjectDocData.Copy.Memento?.Add(memento);
            }
        }

        /// <summary>
        /// Sets column to value, handed down from the top line.
        /// </summary>
        public void AssignMaterial(IMaterialData material, string column, object value, HLItem from)
        {
            SetPropertyValue(column, value);
        }

        /// <summary>
        /// The material's value of column (null when it has no such property).
        /// </summary>
        public object GetRealValue2(IMaterialData material, string column)
        {
            var property = material.GetType().GetProperty(column);
            return property == null ? null : property.GetValue(material, null);
        }

        public bool ExistAddinCol(string column)
        {
            return HasProperty(column);
        }

        /// <summary>
        /// Hands the material's KZJ on to the matching sibling target.
        /// </summary>
        public void FzMaterial(HLItem target, IMaterialData material)
        {
            if (target != null && target != this)
            {
                target.AssignKzj(material, true);
            }
        }

        public IMemento CreateDwJgclKzjMemento()
        {
            return CreateMemento();
        }

        public IMemento CreateDwZyClKzjMemento()
        {
            return CreateMemento();
        }

        public IMemento CreateXmZyClKzjMemento()
        {
            return CreateMemento();
        }

        /// <summary>
        /// Reads name from store 0 (SQ), 1 (KZJ) or 2 (the totals of the lines below).
        /// </summary>
        public bool GetStoreValue(int store, string name, ref object ret)
        {
            XmValueStoreInfo info = store == 0 ? SQ : store == 1 ? KZJ : _bcpItems?.Total;
            return info != null && info.GetPropertyValue(name, ref ret);
        }

        /// <summary>
        /// Tells the views that the values under these names may have changed.
        /// </summary>
        public void RevalidateExtPropValueInfo(string[] names)
        {
            foreach (var name in names)
            {
                OnPropertyChanged(name);
            }
        }

        /// <summary>
        /// Whether the line has been calculated since it last changed; the document's calc-state
        /// walk sets it.
        /// </summary>
        [XmlIgnore]
        public bool Calced { get; set; }

        public override void InternalSetCalcState(bool calced)
        {
            Calced = calced;
        }

        /// <summary>
        /// 自定义单价: null when not said, counted as custom.
        /// </summary>
        public bool? IfCustomDJ { get; set; }

        /// <summary>
        /// The unit price in the kind asked (Custom: DJ as set).
        /// </summary>
        public double GetDJ(DEnum.DeConstType type)
        {
            return DJ;
        }

        /// <summary>
        /// The total quantity in the kind asked (Custom: the actual quantity YSSL).
        /// </summary>
        public double GetHjSl(DEnum.DeConstType type)
        {
            return YSSL;
        }

        /// <summary>
        /// 损后量: the actual quantity with the loss rate SH (in percent) added.
        /// </summary>
        [XmlIgnore]
        public double ZcRiskSl
        {
            get { return YSSL * (1 + SH / 100); }
        }

        /// <summary>
        /// The lines below this one, as the project calculator walks them (List).
        /// </summary>
        [XmlIgnore]
        public HLList Children
        {
            get { return List; }
        }

        /// <summary>
        /// Forgets where the line's quantity came from (ClrSource), so the calculator collects
        /// it again.
        /// </summary>
        public void ClearSource()
        {
            ClrSource = null;
        }

        /// <summary>
        /// 类别映射: the kind of line the calculator treats apart.
        /// </summary>
        public LbMapType LbMapType { get; set; }

        #region 换算记录

        DeHsLogList _deHsLogs;

        /// <summary>
        /// The adjustment logs of this line, in the order they were made.
        /// </summary>
        public DeHsLogList _DeHsLogs
        {
            get { return _deHsLogs ?? (_deHsLogs = new DeHsLogList()); }
            set { _deHsLogs = value; }
        }

        /// <summary>
        /// The latest log of kind hsLb; null when there is none.
        /// </summary>
        public BaseDeHsLog this[HlHsLb hsLb]
        {
            get { return _DeHsLogs.LastOrDefault(x => x.HsLb == hsLb); }
        }

        /// <summary>
        /// The line's calculated values (JE, SL): the line itself.
        /// </summary>
        [XmlIgnore]
        public HLItem CalulateValue
        {
            get { return this; }
        }

        GcKeyValueList<GcKeyValue> _gcKeyValues;

        /// <summary>
        /// The line's feature values, matched by the adjustments' expressions.
        /// </summary>
        public GcKeyValueList<GcKeyValue> GcKeyValues
        {
            get { return _gcKeyValues ?? (_gcKeyValues = new GcKeyValueList<GcKeyValue>(this)); }
            set { _gcKeyValues = value; }
        }

        /// <summary>
        /// Logs an adjustment on this line (made on its code); a log of the same adjustment and
        /// kind is replaced.
        /// </summary>
        public bool AddHs(BaseDeHsLog log)
        {
            log.Bh = BH;
            _DeHsLogs.RemoveAll(x => x.HsId == log.HsId && x.HsLb == log.HsLb);
            _DeHsLogs.Add(log);
            return true;
        }

        /// <summary>
        /// Inserted adjustment (乘入): the quantity becomes base bj by factor xs.
        /// </summary>
        public bool BeCrHs(HLList list, long hsId, double bj, double xs)
        {
            SL = bj * xs;
            return AddHs(new DeHsLogZrCr { HsId = hsId, HsLb = HlHsLb.JrSr, Value = bj, Value1 = xs });
        }

        /// <summary>
        /// Unit-price adjustment: the price by opr1 with value1, then by opr2 with value2.
        /// </summary>
        public bool BeDjHs(HLList list, long hsId, double value1, double value2, string opr1, string opr2, char opr, int priority)
        {
            HJ = ApplyOpr(ApplyOpr(HJ, opr1, value1), opr2, value2);
            return AddHs(new DeHsLogDj { HsId = hsId, HsLb = HlHsLb.Dj, Value1 = value1, Value2 = value2, Opr1 = opr1, Opr2 = opr2, Opr = opr, Priority = priority });
        }

        /// <summary>
        /// Whole-list adjustment (J1X1): the quantity becomes base value by factor value1.
        /// </summary>
        public bool BeJ1X1Hs(HLList list, long hsId, double value, double value1)
        {
            SL = value * value1;
            return AddHs(new DeHsLogItem { HsId = hsId, HsLb = HlHsLb.Gc, Value = value, Value1 = value1 });
        }

        static double ApplyOpr(double value, string opr, double operand)
        {
            switch (opr)
            {
                case "+":
                    return value + operand;
                case "-":
                    return value - operand;
                case "/":
                    return operand == 0 ? value : value / operand;
                default:
                    return value * operand;
            }
        }

        #endregion

        /// <summary>
        /// Hash of the line's saved XML.
        /// </summary>
        public string GetAssHashCodeByXmlSnippet()
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(WriteToString()));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        #endregion

        /// <summary>
        /// 母号: the code of the line this line belongs to, null for a line of its own
        /// (DePubHsLog.Excute looks for conversion lines with neither Mh nor DEBH).
        /// </summary>
        public string Mh { get; set; }

        // IAnalzeElement's analysis values (AnalzeElementValues): not an indicator, no divisions;
        // amount GetJe, quantity GetHjYl, feature factor TZXS.
        bool IAnalzeElement.Iszb { get { return false; } }
        bool IAnalzeElement.Fbcc { get { return false; } }
        List<FbfxEl> IAnalzeElement.fbfxElss { get { return AnalzeElementValues.FbfxEls(this); } }
        FyhzZbItem IAnalzeElement.GcFyhzZbItem { get { return AnalzeElementValues.ZbItem(this); } }
        double IAnalzeElement.JeForzb() { return GetJe(); }
        double IAnalzeElement.JeForzj() { return GetJe(); }
        double IAnalzeElement.SlForzb() { return GetHjYl(); }
        double IAnalzeElement.SlForzj() { return GetHjYl(); }
        double IAnalzeElement.ZBMJ() { return TZXS; }
        double IAnalzeElement.ZBMJZB() { return TZXS; }
        double IAnalzeElement.GetTotalValueAsFloat(Analyze.FeeProKey key, float baseValue, string name) { return AnalzeElementValues.TotalValue(this, baseValue, name); }
        string IAnalzeElement.ElementXmGuid { get { return ItemParent == null ? null : ItemParent.Guid; } }
        string IAnalzeElement.Group { get { return GetAnalzeElementType().ToString(); } }
        #region 材料汇总
        /// <summary> 消耗量所属清单项目的对应标识 </summary>
        public string CorrespondId { get; set; }
        /// <summary> 所属清单项目的项目编码 </summary>
        public string XmCode { get; set; }
        /// <summary> 汇总时关联的清单项目对应标识与项目编码 </summary>
        public string CORRESPONDID_REL { get; set; }
        public string HJXMCODE_REL { get; set; }
        /// <summary> 材料编码 </summary>
        public string CLCODE { get; set; }
        /// <summary> 消耗量类别代码（"18" 为参与价格更新的材料） </summary>
        public string CategoryHLKind { get; set; }
        /// <summary> 材料单价、材料价值与材料数量 </summary>
        public float? CLDWDJ { get; set; }
        public double CLJZ { get; set; }
        public double CLLIANG { get; set; }
        /// <summary> 汇总的数量与三个汇总比例（安设、施工草图、控制价） </summary>
        public double DrQuantity { get; set; }
        public double AsSl { get; set; } = 1.0;
        public double SqSl { get; set; } = 1.0;
        public double KzjSl { get; set; } = 1.0;
        /// <summary> 上一次汇总给的汇总序号（0 为未汇总） </summary>
        public int HzIndex { get; set; }
        /// <summary> 消耗量的汇总结果 </summary>
        [XmlIgnore]
        public 工具类.ClHz.HzJgList hzJgList { get; set; }
        /// <summary> 消耗量所在清单项目的汇总记录；没有时为 null </summary>
        [XmlIgnore]
        public HzXmRec HzXmRec { get; set; }

        public HzXmRec getHzXmRec()
        {
            return this.HzXmRec;
        }

        /// <summary> 消耗量的切换记录（SWITCHCORRESPONDID、SWITCHOID） </summary>
        public HlSwitchRec SwitchRec
        {
            get { return new HlSwitchRec { CORRESPONDID = this.SWITCHCORRESPONDID, OID = this.SWITCHOID }; }
        }

        /// <summary> 品牌 </summary>
        public string PPJ { get; set; }

        /// <summary> 以备忘把消耗量恢复到备忘时的数据 </summary>
        public void roolback(IMemento memento)
        {
            if (memento != null)
                memento.UndoIt();
        }

        /// <summary> 把改动记入材料汇总的日志，并标记文档已修改 </summary>
        public void SaveChanges(工具类.ClHz.ClHzJournal journal)
        {
            journal.Log(this);
            if (this.Document != null)
                this.Document.IsModified = true;
        }
        #endregion
        /// <summary>
        /// 单价是否自动取得(而非用户输入)
        /// </summary>
        private bool isAutoDj;

        public bool IsAutoDj()
        {
            return this.isAutoDj;
        }

        public void IsAutoDj(bool value)
        {
            this.isAutoDj = value;
        }

        /// <summary>
        /// 读 DGZJValue 之前: 临时的调价值(LSDGZJValue)有值时取为当前调价值
        /// </summary>
        public void TemporaryComparerClMarkup()
        {
            if (this.LSDGZJValue != 0)
                this.DGZJValue = this.LSDGZJValue;
        }

        /// <summary>
        /// 单价的说明：单价的来源价格（市场价、信息价等）与其标志
        /// </summary>
        public UnitPriceExplain UnitPriceExplain
        {
            get { return this._unitPriceExplain ?? (this._unitPriceExplain = new UnitPriceExplain()); }
            set { this._unitPriceExplain = value; }
        }
        private UnitPriceExplain _unitPriceExplain;

        /// <summary> 来源材料的调整类型（如 市场价调整） </summary>
        public string LYClTzlx { get; set; }

        /// <summary> 安拆费 </summary>
        public double ZCFY { get; set; }

        /// <summary> 商品混凝土含安拆费的调整价 </summary>
        public double DJ4 { get; set; }

        /// <summary> 单价说明的一份副本（市场价等于信息价之前的） </summary>
        public UnitPriceExplain E_1 { get; set; }

        /// <summary>
        /// A percentage line (HLMode.百分比): its amount is its quantity (a percent) of the amounts of the other lines
        /// of its ration that are not deleted and not percentages.
        /// </summary>
        public void SetPercentHlValueAndBmjsbds(RaldaZa.QD2013.PrjCalc.CalcInfoStack calcInfoStack)
        {
            XmItem deItem = this.GetXmItem();
            if (deItem == null)
            {
                return;
            }
            double total = deItem.HLItems.Where(p => p != this && !p.Deleted && !p.IsPercentHl).Sum(p => p.HJ);
            this.HJ = total * this.SL / 100.0;
        }

        /// <summary>
        /// A profit-and-loss line (损益) priced at 45 or less has its contract amount worked out as quantity × price
        /// (to cents); a dearer line keeps the amount it was given.
        /// </summary>
        public void SetHtje_By_Price_Le_45()
        {
            if (this.DJ <= 45.0)
            {
                this.RealHlHtje = RaldaZa.Framework.Extension.CnMath.Round(this.SL * this.DJ);
            }
        }

        /// <summary> 主材单价（替换品牌价时随汇总项取得） </summary>
        public double ZCDJ { get; set; }

        /// <summary> 合并材料时记下合并之前辅材含量的消耗量的编码 </summary>
        public const string OriginHL = "OriginHL";

        /// <summary> 编码所在的字段名 </summary>
        public string CodeFieldName
        {
            get { return "BH"; }
        }

        /// <summary> 按字段名设值：有该名的可写属性时设属性，否则设为扩展值 </summary>
        public void SetFieldValue(string name, object value)
        {
            var property = this.GetType().GetProperty(name);
            if (property != null && property.CanWrite && (value == null || property.PropertyType.IsInstanceOfType(value)))
                property.SetValue(this, value, null);
            else
                this.SetField(name, value);
        }

        /// <summary> 消耗量带的记录（合并材料记下的合并之前的辅材含量） </summary>
        public Xml数据管理类.DecDataRec DecDatacontent { get; } = new Xml数据管理类.DecDataRec();

        /// <summary> 消耗量在材料汇总中的记录 </summary>
        public 工具类.ClHz.HLRec ContainsHLRec
        {
            get { return (工具类.ClHz.HLRec)this; }
        }

        /// <summary> 编码与类别的字段名（记下改动时用） </summary>
        public static string dynBhName = "BH";
        public static string dynLbName = "LB";

        /// <summary> 消耗量上由别的数据得出的值（消耗量本身不缓存这样的值） </summary>
        public 工具类.ClHz.ClhzDynamics Dynamics
        {
            get { return new 工具类.ClHz.ClhzDynamics(null); }
        }

        /// <summary>
        /// 按装材库的规格文字更新装材：“规格型号”或“规格型号,单方数量”，数量为数时也取作数量
        /// </summary>
        public void UpdateClItemInfo(string info)
        {
            string[] parts = (info ?? string.Empty).Split(',');
            GG = parts[0];
            double sl;
            if (parts.Length > 1 && double.TryParse(parts[1], out sl))
                SL = sl;
        }

        /// <summary>
        /// 装材能否套子墙：这里没有套子墙的规则，都不能
        /// </summary>
        public bool CanTzc()
        {
            return false;
        }

        /// <summary>
        /// 装材所在的价表（项目的价表）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public long[] Bkids
        {
            get
            {
                XmItem xm = GetXmItem();
                return xm == null ? new long[0] : new[] { xm.BkID };
            }
        }

        /// <summary>
        /// 清单描述行：装材的名称规格写入它的说明（备注为空时）
        /// </summary>
        public void SetQdMsRow()
        {
            if (string.IsNullOrEmpty(BZ))
                BZ = (MC + " " + GG).Trim();
        }

        /// <summary>
        /// 装材库中找不到的装材：数量为 0
        /// </summary>
        public void UpdateClItemInfo_Sl0()
        {
            SL = 0;
        }

        /// <summary> 消耗量所在工程文件的种类：控制价工程(IsKzjGc)为清单控制价，其余为投标报价 </summary>
        [XmlIgnore]
        public DocumentTreeItemType2 DocTempType
        {
            get
            {
                var document = GetDocument();
                return document != null ? document.DocTempType : DocumentTreeItemType2.投标报价;
            }
        }

        /// <summary> 消耗量所在分部的名称（选材料对话框的提示），没有时为空 </summary>
        [XmlIgnore]
        public string HL_分部 { get; set; }

        /// <summary> 主材行（类别为"主"）：品牌价等先改它们 </summary>
        [XmlIgnore]
        public bool IsPriority
        {
            get { return LB == "主"; }
        }

        /// <summary> 名为 name 的表达式值："品牌"为品牌价(PPJ)，其余为同名的扩展值；没有时为空 </summary>
        public string GetExp(string name)
        {
            if (name == "品牌")
                return PPJ;
            return GetFieldValue(name);
        }

        /// <summary> 名为 name 的表达式值（同 GetExp；withDefault 不改取法） </summary>
        public string GetExp(string name, bool withDefault)
        {
            return GetExp(name);
        }

        /// <summary> 把名为 name 的表达式值设为 value（"品牌"设品牌价 PPJ，其余设扩展值） </summary>
        public void SetExp(string name, string value)
        {
            if (name == "品牌")
                PPJ = value;
            else
                SetField(name, value);
        }

        /// <summary> 行的种类：消耗量的一行是工料机 </summary>
        [XmlIgnore]
        public GclType GclType
        {
            get { return GclType.工料机; }
        }

        /// <summary> 消耗量自己的表达式值（计算基数等算出的值） </summary>
        [XmlIgnore]
        public Dictionary<string, object> InnerExps { get; } = new Dictionary<string, object>();

        /// <summary> 消耗量所属的项目；没有时为空 </summary>
        [XmlIgnore]
        public XmItem ItemParent
        {
            get { return (this.Owner as HLList)?.Parent; }
        }

        /// <summary>
        /// 套定额: the line's consumptions in the analysis projects (by key), its own quantity formula
        /// (null: none), whether it may be edited locally, and its price source.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, 分析消耗Item> 分析工程对应分析消耗 { get; } = new Dictionary<string, 分析消耗Item>();

        [XmlIgnore]
        public string isNewSl { get; set; }

        [XmlIgnore]
        public bool isCanLocalEdit { get; set; }

        [XmlIgnore]
        public string 价格来源 { get; set; }

        /// <summary>
        /// 所属项目的标识: the identity of the item the line stands under (0 when none)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public long ParentXmItemId
        {
            get
            {
                XmItem xm = this.GetXmItem();
                return xm == null ? 0 : xm.Ident;
            }
        }

        /// <summary> 本条所在清单的种类：清单（Bq）、措施清单（CsBq）或不计的补充（BuheBq）；默认为清单 </summary>
        public BqType BqType { get; set; } = BqType.Bq;

        /// <summary> 本条所属的清单项；不在清单项下时为 null </summary>
        public XmItem GCParent
        {
            get { return this.Parent as XmItem; }
        }

        /// <summary> 本条在各清单项中换算材料价所按的倍数；没有时为空 </summary>
        [XmlIgnore]
        public List<ClSjbj> Clsjbj { get; } = new List<ClSjbj>();

        /// <summary>
        /// 定额消耗量勘误：本行取另一行（source）的消耗量，并记下它的编号（createId）
        /// </summary>
        public void CopyReSources(HLItem source, string createId)
        {
            SL = source.SL;
            ReSourceId = createId;
        }

        /// <summary>
        /// 消耗量所取自的行的编号（定额消耗量勘误）
        /// </summary>
        public string ReSourceId { get; set; }

        /// <summary>
        /// 工料的计算数据表（各表一行）；本程序的工料没有，为空表
        /// </summary>
        public List<GcData> GetGcList()
        {
            return new List<GcData>();
        }

        // A line a group conversion stands for (GrHsForm): the mark, the code of the ration it is tied to, and the
        // texts and figures the dialog takes over onto that ration's row.

        [XmlIgnore]
        public bool Cghs { get; set; }

        [XmlIgnore]
        public string Xmdll { get; set; }

        [XmlIgnore]
        public string BZNr1 { get; set; }

        [XmlIgnore]
        public string Cldj3 { get; set; }

        [XmlIgnore]
        public string Czy1 { get; set; }

        [XmlIgnore]
        public string Cgcj1 { get; set; }

        [XmlIgnore]
        public string Cgdj3 { get; set; }

        [XmlIgnore]
        public string Clyj2 { get; set; }

        [XmlIgnore]
        public double Xsdj { get; set; }

        [XmlIgnore]
        public double Xsf { get; set; }

        [XmlIgnore]
        public string Clf3 { get; set; }

        [XmlIgnore]
        public string Bz3 { get; set; }

        /// <summary>
        /// The cells of a line an automatic conversion made (AutoHsMate): the conversion's name (left), its value with
        /// the values behind it (right), whether the line's rule matched (Xmrgf), and the line's detail rows.
        /// </summary>
        [XmlIgnore]
        public HSMemberItem LeftMemberItem { get; set; } = new HSMemberItem();

        [XmlIgnore]
        public HSMemberItem RightMemberItem { get; set; } = new HSMemberItem();

        [XmlIgnore]
        public HSMemberItem XmrgfValueMemberItem { get; set; } = new HSMemberItem();

        [XmlIgnore]
        public System.Collections.Generic.List<HSMxItem> DataSource { get; } = new System.Collections.Generic.List<HSMxItem>();

        /// <summary>
        /// The identity of the resource the line stands for, as another program names it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RgsItemIdentity { get; set; }

        /// <summary>
        /// Whether the line's price is taken into the item's price (甲供 lines are not).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool JgzIsInPrice { get; set; }
        /// <summary>材料指引: a main-material line (LB 主).</summary>
        [XmlIgnore]
        public bool MainSource
        {
            get { return this.IsPriority; }
        }

        /// <summary>材料指引: the line's other category: 暂估材料 for a provisional one, else its special mark (甲供, ...).</summary>
        [XmlIgnore]
        public string QtLb
        {
            get { return this.Zycl ? "暂估材料" : (this.ClTsbz ?? string.Empty); }
        }

        /// <summary>材料指引: the ids the line had before it was replaced; none are kept.</summary>
        [XmlIgnore]
        public List<long> BeforeIdSet { get; } = new List<long>();

        /// <summary>材料指引: the line when the selector gives the value for it, else null.</summary>
        public HLItem FindNodeWithMethod(Func<HLItem, string> selector, string value)
        {
            return selector(this) == value ? this : null;
        }

        /// <summary>
        /// The relation id of the ration a line was loaded with from the ration library (unit-price conversion), and
        /// what it carries under a key ("dedetail": the ration itself).
        /// </summary>
        [XmlIgnore]
        public string HLId { get; set; }

        [XmlIgnore]
        public System.Collections.Generic.Dictionary<string, XmItem> XmMetadata { get; } = new System.Collections.Generic.Dictionary<string, XmItem>();

        public XmItem GetXmByMetadataKey(string key)
        {
            XmItem xm;
            return XmMetadata.TryGetValue(key, out xm) ? xm : null;
        }

        /// <summary>
        /// The coefficients a line's coefficient code (XDGCLBH) brings (none without one) and the codes of them.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<string> MaterialKinds { get; set; }

        [XmlIgnore]
        public System.Collections.Generic.List<string> xdgclbhdmxs { get; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The colour (ARGB; 0: none) and the row category (the 批量设置-行 category index; 0: none) the
        /// material summary row of this line was given.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int RowColor { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int RowSymbol { get; set; }

        /// <summary>
        /// The element the line sits under in the document (null for a line not placed).
        /// </summary>
        [XmlIgnore]
        public Element DocumentNode
        {
            get { return this.Parent; }
        }

        /// <summary>
        /// The resource the line's price is kept for: the line itself.
        /// </summary>
        [XmlIgnore]
        public object AssociateItem
        {
            get { return this; }
        }

        /// <summary>
        /// Before the line's price is exchanged: its amount so far (Bdjf) is kept as the previous amount (BdjfUp).
        /// </summary>
        public void OnExchange()
        {
            this.BdjfUp = this.Bdjf;
        }

        /// <summary>
        /// The equipment unit price (SbDj) follows the line's unit price.
        /// </summary>
        public void CalculateSbf()
        {
            this.SbDj = this.DJ;
        }

        /// <summary>
        /// The line's fee (Bf): quantity times the equipment unit price, to the cent.
        /// </summary>
        public void CalculateDlfBf()
        {
            this.Bf = Math.Round(this.SL * this.SbDj, 2);
        }

        /// <summary>
        /// The line's amount (Bdjf): quantity times unit price, to the cent.
        /// </summary>
        public void CalculateRjf()
        {
            this.Bdjf = Math.Round(this.SL * this.DJ, 2);
        }

        /// <summary>
        /// The line's price was changed while the given lines were selected: its equipment price, fee and amount follow.
        /// </summary>
        public void OnChange(System.Collections.Generic.IEnumerable<HLItem> selection)
        {
            this.OnExchange();
            this.CalculateSbf();
            this.CalculateDlfBf();
            this.CalculateRjf();
        }

        public string Color { get; set; }

        public double Fhxs { get; set; }

        public bool Isxxphs { get; set; }

        /// <summary>The ration this line belongs to.</summary>
        internal new XmItem Quota { get; set; }

        public string Sbdm { get; set; }

        public string Sbmc { get; set; }

        public string Value { get; set; }

        public double Rate { get; set; }

        public double Sl { get; set; }

        public RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.Unit Units { get; set; }

        /// <summary>
        /// 理论量相关定额：the ration this consumption line stands under, with the line's amount in it (its quantity
        /// per unit times the ration's quantity); none for a line under no ration.
        /// </summary>
        public List<LllRelationDe> GetLllRelationDe()
        {
            var de = this.ReversalParent<XmItem>(false);
            var list = new List<LllRelationDe>();
            if (de != null)
                list.Add(new LllRelationDe(de, this.SL * de.SL));
            return list;
        }

        /// <summary>The line as the marking window reads it: itself.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public HLItem Model { get { return this; } }

        /// <summary>The consumption as set (its SL).</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public double Ybhl { get { return SL; } }

        /// <summary>The name shown for the line.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string DisplayName { get { return 名称; } }

        /// <summary>The marker set for the line (主要材料 marking); none until set.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string 设置标识 { get; set; }
    }

    /// <summary>
    /// 一张计算数据表
    /// </summary>
    public class GcData
    {
        public System.Data.DataTable Data { get; set; } = new System.Data.DataTable();
    }
}
