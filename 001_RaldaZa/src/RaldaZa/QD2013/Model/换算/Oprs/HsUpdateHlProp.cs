/*
 * Changes one named property, PropName, on the HL items of an XmItem that match the operation's
 * BH, and records the operation in that item's conversion log. Excute picks the targets and
 * computes each new value from Exp. It then copies that value to directly linked items, applies
 * the @self. node and unit rules, and passes each target to hsChildProcess, which rewrites row
 * children through updateRowChild. HsCopy replays the change from a source item onto another
 * item's matching rows, logging each overwritten linked value before replacing it. ToString builds
 * a description from PropName, Exp and IsSingle, and IsSameOpr treats two operations as the same
 * when BH and PropName match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

using RaldaZa.QD2013.Logic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Model.换算.Oprs
{
    /// <summary>
    /// 换算操作类：操作换算列的属性
    /// 把换算列的bh对应的换算条目的属性替换成指定名称的属性
    /// 需要进一步把相关联条目的属性信息也讲解析
    /// father用理算项的bh定位
    /// self用本理算列的bh定位
    /// </summary>
    public class HsUpdateHlProp : HsHlItemOpr
    {
        /// <summary>
        /// Names the HLItem property read and written through GetValue and SetValue. It also picks
        /// the branch taken in ToString and updateRowChild.
        /// </summary>
        private string propName;

        public string PropName
        {
            get { return propName; }
            set { propName = value; }
        }
        private string exp;

        public string Exp
        {
            get { return exp; }
            set { exp = value; }
        }

        /// <summary>
        /// Calling this again with the same hsId overwrites that log entry's Json, description and
        /// time rather than adding a second entry.
        /// </summary>
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // Project always ends up as the item most recently passed in.
            if (this.Project == null || this.Project != xmItem) this.Project = xmItem;

            DePubHsLog newHsLog;

            // An existing entry with ID hsId is reused. Otherwise a new BaseDeHsLog is made with
            // the item's log collection as Owner; it is not added to that collection here but is
            // handed over through GlHlProps and GLHsAppendLog at the end.
            if (xmItem.DePubHsLog.Any(p => p.ID == hsId))
                newHsLog = xmItem.DePubHsLog.FirstOrDefault(p => p.ID == hsId);
            else
                newHsLog = new BaseDeHsLog() { Owner = xmItem.DePubHsLog };
            // Serialized before any items change, so the stored Json holds this operation's public
            // settings as they were at call time.
            newHsLog.Json = JsonConvert.SerializeObject(this);
            newHsLog.ID = hsId;
            newHsLog.Description = getOprDescription();
            newHsLog.OprTime = DateTime.Now;

            // Two fixed IDs choose which HlId record in the log groups the touched items: 102 when
            // Exp carries @father.归属费率项名称, and 101 otherwise. hsChildProcess applies the same
            // rule, so both look up the same record.
            int explogHlID = 101;
            if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.Contains("@father.归属费率项名称"))
                explogHlID = 102;

            // Targets are chosen in steps, each overriding the one before. First come items whose
            // BH equals this BH. With BH blank, items whose IsHL matches are used instead. For a
            // single operation aimed at the father, items whose BH is a prefix of this BH are
            // used, so BH 0102 picks 01 and 0102 but not 0103. The query is deferred and runs
            // again at every enumeration below.
            var toUpdatehlList = xmItem.HLItems.Where(p => p.BH == BH);
            if (string.IsNullOrWhiteSpace(BH) == true)
            {
                toUpdatehlList = xmItem.HLItems.Where(p => IsHL == p.IsHL);//包含p.IsHL&&p.IsHlMateria + p.IsHlJxrgcf;
            }
            if (this.Target == HlOprTarget.Father && this.IsSingle == true)
                toUpdatehlList = xmItem.HLItems.Where(p => BH.StartsWith(p.BH));//父级项目使用前缀

            // These are the items linked to this BH through ISZGXDBH. They take the new value when
            // a target's value changes.
            var fooHlList = xmItem.HLItems.Where(p => p.ISZGXDBH == BH);//直接关联的条目
            // This bookkeeping runs only when the log already holds an entry whose Value equals
            // Exp. If a record with explogHlID exists, this description is appended when it
            // differs. Otherwise a new record is added both to the log's owner and to its
            // HlIdList.
            if (newHsLog.HlIdList.Where(p => p.Value == Exp).Count() > 0)
            {
                BaseDeHsLogHlId cyHsLogHlId = new BaseDeHsLogHlId();
                if (newHsLog.HlIdList.Has(p => p.ID == explogHlID, out cyHsLogHlId))
                {
                    if (cyHsLogHlId.Description != getOprDescription())
                        cyHsLogHlId.Description = cyHsLogHlId.Description + getOprDescription();
                }
                else
                {
                    cyHsLogHlId = new BaseDeHsLogHlId()
                    {
                        ID = explogHlID,
                        HLs = new HLList().SetOwner<HLList>(cyHsLogHlId),
                        Owner = newHsLog.Owner,
                        Value = Exp,
                        Description = getOprDescription()
                    };
                    newHsLog.Owner.Add(cyHsLogHlId);
                    newHsLog.HlIdList.Add(cyHsLogHlId);
                }
                // Only HL items that are neither titles nor CgFbfx rows are recorded. Items
                // already in the record are skipped, so repeated runs add no duplicates.
                var newhlList = toUpdatehlList.Where(p => p.IsHL && p.IsHlCgFbfx == false && p.IsHlTitle == false);

                var dd = newhlList.Where(p => cyHsLogHlId.HLs.Contains(p) == false);
                dd.ForEach(p => cyHsLogHlId.HLs.Add(p));
            }


            foreach (HLItem oldHL in toUpdatehlList)
            {
                // With a blank Exp, valAfter stays empty, so a target whose value is not empty
                // sets the property to an empty string on its matching linked items.
                string valAfter = string.Empty;
                if (string.IsNullOrWhiteSpace(this.Exp) == false)
                {
                    // This is true when Exp contains neither @self. nor &.; together with IsSingle
                    // and @father., it decides between copying a property of the same item and
                    // calling GetUpdatedValue.
                    bool oldHLToUpdateIsChild = (this.Exp.Contains("@self.") || this.Exp.Contains("&.")) == false;//对应条目属性是直接子表

                    if (!this.IsSingle && oldHLToUpdateIsChild == false && this.Exp.Contains("@father.") == false)//多子写方式，不加上these ,else 表示自己和兄弟
                    {
                        //多个&&还是=都无所谓，多写而已，只是兄弟级方式的属性赋值，不跨级赋值
                        string[] exparr = this.Exp.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the first &&-separated part is used, and the text after its first
                        // '=' names the property to read. Example: Exp @self.A=LB_Memo&&@self.B=C
                        // yields oldHL's LB_Memo. A part without '=' is used whole, since IndexOf
                        // returns -1 and Substring then starts at 0.
                        valAfter = oldHL.GetValue(exparr[0].Substring(exparr[0].IndexOf('=') + 1));//修改这个属性并全部重新计算,不是增改集合
                    }
                    else
                    {
                        valAfter = GetUpdatedValue(xmItem, oldHL, oldHLToUpdateIsChild, this.IsSingle);
                    }
                }

                // The target's own property is not written at this step. Only linked items that
                // still hold the target's current value are moved to valAfter; linked items
                // carrying any other value are left alone.
                if (oldHL.GetValue(PropName) != valAfter)
                {
                    fooHlList.Where(p => p.GetValue(PropName).Equals(oldHL.GetValue(PropName))).ForEach(p =>
                    {
                        p.SetValue(PropName, valAfter);
                    });
                }

                if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.Contains("@self.节点归属"))
                {
                    // Sets hl.H_JDGSYZ to the BH of the HyZjg that matches the target's H_JDGSYZ,
                    // or to 0 when none matches. Example: a target holding A3, with no HyZjg A3,
                    // puts 0 on every item updated.
                    Action<HLItem> updateHLOwner = (hl) =>
                    {
                        HyZjg item;
                        var jdgsyz = xmItem.HyZjgs.Has(p => p.BH == oldHL.H_JDGSYZ, out item) == false ? "0" : item.BH;
                        if (hl.H_JDGSYZ != jdgsyz)
                            hl.H_JDGSYZ = jdgsyz;
                    };

                    // Batch operations and root targets reset every target. A single operation on
                    // a non-root target resets only that target.
                    if (this.IsSingle == false || oldHL.IsRoot == true)
                    {
                        toUpdatehlList.ForEach(updateHLOwner);
                    }
                    else { updateHLOwner(oldHL); }
                }
                else if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.StartsWith("@self.单位=父工程"))
                {
                    HLItem hl = null;
                    // The text after the prefix is the BH looked up.
                    if (oldHL.Has(p => p.BH == this.Exp.Substring("@self.单位=父工程".Length), out hl))
                    {
                        // DW is copied only when a matching item is found and its unit differs.
                        // With no match, the unit stays as it was.
                        if (oldHL.DW != hl.DW)
                            oldHL.DW = hl.DW;
                    }
                }

                // Row children are processed after the target's own rules, using the same log so
                // they can consult its HlId records.
                hsChildProcess(xmItem, oldHL, valAfter, newHsLog);
            }

            // The log is attached to the item only after every target has been processed.
            xmItem.GlHlProps = newHsLog;
            xmItem.GLHsAppendLog(newHsLog);
            return this;
        }

        /// <summary>
        /// Replays the change from the source item xm onto the rows of curDeItem that match BH, or
        /// that match IsHL when BH is blank. Source-side items are added to bhChangedHlList only
        /// for batch operations.
        /// </summary>
        public override void HsCopy(XmItem xm, DePubHsLog dePubHsLog, XmItem curDeItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            this.Project = xm;
            var hooHL = xm.HLItems.Where(p => p.BH == BH);
            if (string.IsNullOrWhiteSpace(BH)) hooHL = xm.HLItems.Where(p => IsHL == p.IsHL);//包含p.IsHL&&p.IsHlMateria + p.IsHlJxrgcf;
            var targetHl = curDeItem.HLItems.Where(p => p.BH == BH);
            if (string.IsNullOrWhiteSpace(BH)) targetHl = curDeItem.HLItems.Where(p => IsHL == p.IsHL);

            foreach (HLItem hl in targetHl)
            {
                // The target's value is read before replay, because source items holding that same
                // value are the ones reported as changed.
                string valBefore = hl.GetValue<string>(PropName, this);
                HLItem p = hooHL.FirstOrDefault();
                // When BH is set, hooHL already holds only items with that BH, so the h.BH != BH
                // filter leaves nothing. The filter can match only when BH is blank and hooHL was
                // selected by IsHL.
                hooHL.Where(h => h.BH != BH).Where(h => h.GetValue<string>(PropName, this) == valBefore).ForEach(h => { if (this.IsSingle == false) { bhChangedHlList.Add(h); }; });
                // This is null when the source has no matching item. The target is then still set
                // from GetUpdatedValue, and the value-object loop below is skipped.
                var foovaList = p == null ? null : p.ValObj.Where(q => string.IsNullOrWhiteSpace(q.Exp) == false && q.Exp.Contains(PropName));
                string val = GetUpdatedValue(xm, p);
                // A blank computed value leaves the target unchanged rather than clearing it.
                if (string.IsNullOrWhiteSpace(val) == false)
                    hl.SetValue(PropName, val);

                if (foovaList == null) continue;

                foreach (joValObj valObj in foovaList)
                {
                    if (this.IsSingle == false) bhChangedHlList.Add(valObj.HLItem);

                    // idx is the source row's position in the linked item's value list. When no
                    // entry has the source BH, idx is -1 and val keeps the value from the previous
                    // computation.
                    var bei = valObj.HLItem.ValObj.FirstOrDefault(o => o.BH == p.BH);
                    var idx = valObj.HLItem.ValObj.IndexOf(bei);
                    if (idx > -1)
                        val = GetUpdatedValue(xm, p, valObj.HLItem, idx);

                    if (string.IsNullOrWhiteSpace(val) == false)
                    {
                        // The entry is built before SetValue so it captures the old value and a
                        // JSON snapshot of valObj. Its ID is one more than the highest existing
                        // ID, or 0 for an empty list; for example, IDs 0 and 3 give 4.
                        BaseDeHsLogHlVal oldHsLogVal = new BaseDeHsLogHlVal()
                        {
                            ID = dePubHsLog.HlVals.Count == 0 ? 0 : dePubHsLog.HlVals.Max(q => q.ID) + 1,
                            BH = valObj.BH,
                            HlPropGuid = valObj.XGBH,
                            Value = valObj.GetValue(PropName),
                            Description = valObj.GetValue(PropName),
                            JsonObj = JsonConvert.SerializeObject(valObj),
                            Owner = dePubHsLog,
                            IndexOfParentVal = idx
                        };
                        valObj.SetValue(PropName, val);
                        dePubHsLog.HlVals.Add(oldHsLogVal);
                    }
                }
            }
        }

        /// <summary>
        /// Branch order decides the text. The memo, description, fee, H_TTDY and LB_GSGGKS_CE
        /// checks come first, then a blank Exp with LB_X, then the Exp markers, then the remaining
        /// PropName checks. A generic 更新 text is the fallback.
        /// </summary>
        public override string ToString()
        {
            string val = string.Empty;
            if (PropName == nameof(HLItem.LB_Memo))
                if (this.IsSingle == false)
                {
                    if (this.Target == HlOprTarget.Father) val = "批量新增列备注"; else val = "批量新增行备注";
                }
                else
                    val = "新增列备注";
            else if (PropName == nameof(HLItem.LB_Desc))
                if (this.IsSingle == false) val = "批量新增行说明"; else val = "新增行说明";
            else if (PropName == nameof(HLItem.GCLB_ID_SUB))
                if (this.IsSingle == false) val = "批量新增取费属性"; else val = "新增取费属性";
            else if (PropName == nameof(HLItem.H_TTDY))
                if (this.IsSingle == false) val = "批量新增桩台底油厚"; else val = "新增桩台底油厚";
            else if (PropName == nameof(HLItem.LB_GSGGKS_CE))
                if (this.IsSingle == false) val = "批量新增过slop率"; else val = "新增过slop率";
            else if (string.IsNullOrWhiteSpace(Exp) == true && PropName == nameof(HLItem.LB_X)) val = "替换表达式";
            else if (string.IsNullOrWhiteSpace(Exp) == false && Exp.Contains("@father.节点归属") == true)
            {
                val = "归属项下父级整理";
            }
            else if (string.IsNullOrWhiteSpace(Exp) == false && Exp.Contains("@father.归属费率项名称") == true)
            {
                val = "归属父级费率项名称";
            }
            else if (string.IsNullOrWhiteSpace(Exp) == false && Exp.Contains("@self.节点归属") == true)
            {
                val = "父级合量替换比例";
            }
            else if (string.IsNullOrWhiteSpace(Exp) == false && Exp.StartsWith("@self.单位=父工程") == true)
            {
                val = "父级单位替换";
            }
            else if (PropName == nameof(HLItem.JLDWStr))
            {
                if (this.IsSingle == false) val = "批量替换计量单位"; else val = "替换计量单位";
            }
            else if (PropName == nameof(HLItem.FLJS))
            {
                if (this.IsSingle == false) val = "批量替换计算公式"; else val = "替换计算公式";
            }
            else if (PropName == nameof(HLItem.LB_607))
            {
                if (this.IsSingle == false) val = "批量新增影响425表达式"; else val = "新增影响425表达式";
            }
            else if (PropName == nameof(HLItem.LB_X))
                if (this.IsSingle == false) val = "批量替换表达式"; else val = "替换表达式";
            else if (PropName == nameof(HLItem.IsEnabled))
            {
                // Only the exact text true selects the allowing description. Any other Exp,
                // including True or null, gives the disallowing one.
                if (Exp == "true")
                    val = "允许新建自定义计算基础";
                else val = "不允许新建自定义计算基础";
            }
            else if (PropName == nameof(HLItem.IsEnabledA_DING))
            {
                if (Exp == "true")
                    val = "允许新建自定义定额";
                else val = "不允许新建自定义定额";
            }
            else if (PropName == nameof(HLItem.LB_CLZJ_IsEnabled))
            {
                if (Exp == "true")
                    val = "允许新建自定义基价";
                else val = "不允许新建自定义基价";
            }
            else if (PropName == nameof(HLItem.SubPropIDArr))
            {
                // With Exp a.b&c, the first part is the text after the last '.', which is b&c. The
                // second part is the text after the last '&', which is c.
                val = $"替换自子级的{Exp.Substring(Exp.LastIndexOf('.')+1)}属性替换成自子级的{Exp.Substring(Exp.LastIndexOf('&') + 1)}";
            }
            else if (PropName.EndsWith("&工作特征"))
            {
                val = $"替换工期特征";
            }
            else
            {
                
                //替换
                if (val == string.Empty)
                {
                    if (string.IsNullOrWhiteSpace(Exp))
                        val = $"更新{nameof(HLItem)}的{PropName}属性";
                    else
                        val = $"更新{nameof(HLItem)}的{PropName}属性为{Exp}";
                }
            }
            // Both the blank-Exp LB_X case and the single LB_X case arrive here. A batch operation
            // gets the depth form, so deep 2 with PropName LB_X gives 替换离本级2级及以下子级项LB_X表达式, while
            // a single one gets 替换LB_X表达式.
            if (val == "替换表达式")
            {
                if (IsSingle == false)
                {
                    val = string.Format("替换离本级{0}级及以下子级项{1}表达式", deep, PropName);
                }
                else
                    val = "替换" + PropName + "表达式";
            }
            return val;
        }

        /// <summary>
        /// Only BH and PropName are compared, so two operations that differ only in Exp, IsSingle
        /// or Target count as the same.
        /// </summary>
        public override bool IsSameOpr(HsOpr opr)
        {
            HsUpdateHlProp other = opr as HsUpdateHlProp;
            return other != null && other.BH == this.BH && other.PropName == this.PropName;
        }

        /// <summary>
        /// Acts only for batch operations on targets that have row children. Children linked back
        /// to the target or to the UpdateNewFoothyid1 key are rewritten through updateRowChild.
        /// Other children may only copy values from their ISZGXDBHXM, and only when the log records
        /// them.
        /// </summary>
        private void hsChildProcess(XmItem xmItem, HLItem oldHL, string valAfter, DePubHsLog hsLog)
        {
            int explogHlID = 101;
            if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.Contains("@father.归属费率项名称"))
            {
                explogHlID = 102;
            }
            if (this.IsSingle == false && oldHL.RowChildHLList.Count > 0)//对子记录进行写值
            {
                oldHL.RowChildHLList.ForEach(p =>
                {
                    HLItem r;
                    // The condition reads A || (B && C), since && binds tighter. It matches
                    // ISZGXDBH equal to the target's BH, or, when UpdateNewFoothyid1 is set,
                    // ISZGXDBHSCD equal to the text before its first '='; for K1=X that key is K1.
                    if (p.Has(q => q.ISZGXDBH == oldHL.BH || !string.IsNullOrWhiteSpace(UpdateNewFoothyid1) && q.ISZGXDBHSCD == UpdateNewFoothyid1.Split('=')[0], out r))//说明是这个
                    {
                        var parentXgbh = oldHL.BH;
                        // parentXgbh becomes the whole UpdateNewFoothyid1, for example K1=X, when
                        // the found item's ISZGXDBHSCD equals the key. Otherwise it stays
                        // oldHL.BH.
                        if (!string.IsNullOrWhiteSpace(UpdateNewFoothyid1) && r.ISZGXDBHSCD == UpdateNewFoothyid1.Split('=')[0])
                            parentXgbh = UpdateNewFoothyid1;
                        this.updateRowChild(p, Exp, parentXgbh);//先修改自己的刷新,这次没有批量操作,四修改自己的
                    }
                    else if (!string.IsNullOrWhiteSpace(UpdateNewFoothyid1) && p.ISZGXDBH != oldHL.BH && p.ISZGXDBH.StartsWith(UpdateNewFoothyid1.Split('=')[0]))//保留前缀,修改关联编号
                    {
                        // Children whose ISZGXDBH only starts with the key keep their own ISZGXDBH
                        // as the value passed on.
                        this.updateRowChild(p, Exp, p.ISZGXDBH);
                    }
                    else//说明是同级父级修改EXP
                    {
                        BaseDeHsLogHlId cyHsLogHlId = new BaseDeHsLogHlId();
                        // Only children already recorded under this operation's HlId record are
                        // touched, and only for the two @father. markers. They copy values from
                        // the item they link to instead of writing Exp.
                        if (hsLog.HlIdList.Has(q => q.ID == explogHlID, out cyHsLogHlId)
                            && cyHsLogHlId.HLs.Has(h => h.BH == p.BH))//有update 的p项目
                        {

                            if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.Contains("@father.节点归属"))//不修改父级条目,到时候重新操作输出的换算是把子级的属性替换了
                            {
                                if (p.H_JDGSYZ != p.ISZGXDBHXM.H_JDGSYZ)
                                    p.H_JDGSYZ = p.ISZGXDBHXM.H_JDGSYZ;
                            }
                            else if (string.IsNullOrWhiteSpace(this.Exp) == false && this.Exp.Contains("@father.归属费率项名称"))
                            {
                                p.LB_SL_FORMAT = p.ISZGXDBHXM.LB_SL_FORMAT;
                                p.JLDWStr = p.ISZGXDBHXM.JLDWStr;
                                //费率项的数量保留格式也应该做为子级替换掉
                            }
                        }
                    }
                });
            }
        }


        /// <summary>
        /// 子级条目统一刷新
        /// </summary>
        private void updateRowChild(HLItem tobeupdatedhlItem, string exp, string newFoothyid)
        {
            // Most properties receive exp as is. LB_X is first converted with valStr2valArrayChuan
            // against newFoothyid whenever UpdateNewFoothyid1 is set.
            if (this.PropName == nameof(HLItem.LB_X))
            {
                if (!string.IsNullOrWhiteSpace(UpdateNewFoothyid1))
                    tobeupdatedhlItem.LB_X = valStr2valArrayChuan(exp, newFoothyid);
                else
                    tobeupdatedhlItem.LB_X = exp;
            }
            else if (this.PropName == nameof(HLItem.LB_Memo))
            {
                tobeupdatedhlItem.LB_Memo = exp;
            }
            else if (this.PropName == nameof(HLItem.LB_Desc))
            {
                tobeupdatedhlItem.LB_Desc = exp;
            }
            else if (this.PropName == nameof(HLItem.FLJS))
            {
                tobeupdatedhlItem.FLJS = exp;
            }
            else if (this.PropName == nameof(HLItem.H_TTDY))
            {
                tobeupdatedhlItem.H_TTDY = exp;
            }
            else if (this.PropName == nameof(HLItem.LB_GSGGKS_CE))
            {
                tobeupdatedhlItem.LB_GSGGKS_CE = exp;
            }
            else if (this.PropName == nameof(HLItem.LB_607))
            {
                tobeupdatedhlItem.LB_607 = exp;
            }
            else if (this.PropName == nameof(HLItem.IsEnabled))
            {
                // Flags become true only for the exact text true. True or any other text sets them
                // to false.
                tobeupdatedhlItem.IsEnabled = exp == "true";
            }
            else if (this.PropName == nameof(HLItem.IsEnabledA_DING))
            {
                tobeupdatedhlItem.IsEnabledA_DING = exp == "true";
            }
            else if (this.PropName == nameof(HLItem.LB_CLZJ_IsEnabled))
            {
                tobeupdatedhlItem.LB_CLZJ_IsEnabled = exp == "true";
            }
            else if (this.PropName == "GCLB_ID_SUB")
            {
                tobeupdatedhlItem.GCLB_ID_SUB = exp;
            }
            else // 表达式+属性统一使用解析和赋值方法
            {
                //这个表达式是统一赋值的基础
                if (PropName.EndsWith("&工作特征"))
                {
                    // This branch converts with UpdateNewFoothyid1 itself, not with the
                    // newFoothyid argument. Its only caller, hsChildProcess, runs with IsSingle
                    // false, so the conversion depends on UpdateNewFoothyid1 alone.
                    if (IsSingle == false && !string.IsNullOrWhiteSpace(UpdateNewFoothyid1))
                        tobeupdatedhlItem.SetValue(PropName, valStr2valArrayChuan(Exp, UpdateNewFoothyid1));
                    else
                        tobeupdatedhlItem.SetValue(PropName, Exp);
                    // Returning here keeps the GetUpdatedValue path below from overwriting the
                    // value just set.
                    return;
                }
                // The computed value is preferred, and when it is blank the raw Exp is written
                // instead. On this path the item is always written.
                var val = GetUpdatedValue(tobeupdatedhlItem.Project, tobeupdatedhlItem);

                if (!string.IsNullOrWhiteSpace(val))
                {
                    if (!string.IsNullOrWhiteSpace(UpdateNewFoothyid1))
                        tobeupdatedhlItem.SetValue(PropName, valStr2valArrayChuan(val, UpdateNewFoothyid1));
                    else
                        tobeupdatedhlItem.SetValue(PropName, val);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(UpdateNewFoothyid1))
                        tobeupdatedhlItem.SetValue(PropName, valStr2valArrayChuan(Exp, UpdateNewFoothyid1));
                    else
                        tobeupdatedhlItem.SetValue(PropName, Exp);
                }
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool IsSingle { get; set; }
    }

}
