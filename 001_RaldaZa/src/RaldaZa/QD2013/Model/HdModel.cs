/*
 * Extension helpers for HdLogInfo error state, plus several HsOpr subclasses whose Excute applies
 * one conversion step to an XmItem. CheckForDzError and the CheckWarringError overloads pass log
 * infos to Deployment.CheckHdWarringError and either throw what it finds or report it. Assign
 * copies the flags, messages and detail lists of one log into another, and Clear resets them. Each
 * Excute calls a helper (DxxsHelper, WzgHelper or the memento code) and builds a new operation of
 * the same type from what that helper returns.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Cache.Manager;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public static class HdLogInfoExtension
    {
        /// <summary>
        /// 检查是否含有错误，当有错时，是否需要抛出异常
        /// </summary>
        /// <param name="hdLogInfo"></param>
        /// <param name="throwError"></param>
        /// <param name="doCheckWarringError">判断是否需要检查警告，在分项工程编辑中需置为FALSE</param>
        public static bool CheckForDzError(this HdLogInfo hdLogInfo, bool throwError, bool doCheckWarringError)
        {
            HdLogWarringException warringError;
            // The warning check runs before the system-error test, but its result is only used
            // when there is no system error.
            if (doCheckWarringError)
                warringError = RaldaZa.QD2013.Cache.Manager.Deployment.CheckHdWarringError(hdLogInfo, true);
            else
                warringError = null;
            // With a system error, the method throws when throwError is set and otherwise returns
            // true. Without one, any warning found is thrown regardless of throwError, and
            // otherwise it returns false.
            if (hdLogInfo.hasSysError)
            {
                // 发现系统错误
                if (throwError)
                {
                    string msg = String.Format("系统发生内部错误!错误消息头是：{0}", hdLogInfo.firstSysErrorMsg);
                    throw new Exception(msg);
                }
            }
            else
            {
                if (warringError != null)
                {
                    throw warringError;
                }
                return false;
            }
            return true;
        }

        public static T CloneLogElement<T>(this T logElement) where T : RyjInfoLogBaseElement, new()
        {
            // Null-safe copy through Clone2, so a null element gives null instead of an exception.
            return logElement == null ? null : logElement.Clone2<T>();
        }
        #region 判断错误
        /// <summary>
        /// Lazy iterator: nothing is cloned until the result is enumerated, a null sequence yields
        /// nothing, and null entries stay null in the output.
        /// </summary>
        public static IEnumerable<T> CloneLogElements<T>(this IEnumerable<T> logElements) where T : RyjInfoLogBaseElement, new()
        {
            if (logElements == null)
                yield break;
            foreach (T item in logElements)
            {
                yield return item == null ? null : item.Clone2<T>();
            }
        }

        public static bool HasError(this HdItem item)
        {
            // The item and its LogInfo must not be null, because the property is read directly.
            return item.LogInfo.HasError;
        }

        public static bool HasError(this CspItem item)
        {
            return item.LogInfo.HasError;
        }

        public static bool HasError(this SoftWareItem item)
        {
            return item.LogInfo.HasError;
        }

        public static HdLogWarringException CheckWarringError(this IEnumerable<HdItem> items)
        {
            // A null collection returns null without calling Deployment, and null entries are
            // filtered out before their LogInfo is read; the two overloads below follow the same
            // pattern.
            if (items == null)
                return null;
            return RaldaZa.QD2013.Cache.Manager.Deployment.CheckHdWarringError(
                from x in items where x != null select x.LogInfo, false);
        }

        public static HdLogWarringException CheckWarringError(this IEnumerable<CspItem> items)
        {
            if (items == null)
                return null;
            return RaldaZa.QD2013.Cache.Manager.Deployment.CheckHdWarringError(
                from x in items where x != null select x.LogInfo, false);
        }

        public static HdLogWarringException CheckWarringError(this IEnumerable<SoftWareItem> items)
        {
            if (items == null)
                return null;
            return RaldaZa.QD2013.Cache.Manager.Deployment.CheckHdWarringError(
                from x in items where x != null select x.LogInfo, false);
        }
        #endregion
        #region 方法
        /// <summary>
        /// 将logElement的内容（不包括hdLog属性的内容，如果是分项工程则不包括配合比内容）复制给当前对象
        /// </summary>
        /// <param name="logElement"></param>
        /// <param name="otherLogInfo">被复制的对象</param>
        /// <param name="isClear">是否做清除子对象的操作</param>
        public static void Assign(this HdLogInfo logElement, HdLogInfo otherLogInfo, bool isClear)
        {
            logElement.hasSysError = otherLogInfo.hasSysError;
            logElement.hasErrorInternalue = otherLogInfo.hasErrorInternalue;
            logElement.firstInValidMsg = otherLogInfo.firstInValidMsg;
            logElement.firstSysErrorMsg = otherLogInfo.firstSysErrorMsg;
            logElement.GcfsErrorMsg = otherLogInfo.GcfsErrorMsg;
            logElement.isBcCl = otherLogInfo.isBcCl;
            logElement.isCtlRuleError = otherLogInfo.isCtlRuleError;
            logElement.isDiffError = otherLogInfo.isDiffError;
            logElement.isFjClError = otherLogInfo.isFjClError;
            logElement.isGcClError = otherLogInfo.isGcClError;
            logElement.isLsdeError = otherLogInfo.isLsdeError;
            logElement.isMcGgError = otherLogInfo.isMcGgError;
            logElement.isMmNameGgCzError = otherLogInfo.isMmNameGgCzError;
            logElement.isMtZlError = otherLogInfo.isMtZlError;
            logElement.isQdlxError = otherLogInfo.isQdlxError;
            logElement.isSgZlFticCheckError = otherLogInfo.isSgZlFticCheckError;
            logElement.isTjkdError = otherLogInfo.isTjkdError;
            logElement.isZjfError = otherLogInfo.isZjfError;
            logElement.logInfoType = otherLogInfo.logInfoType;
            // The detail object is updated through its own Assign rather than replaced.
            logElement.qdgc02Detail.Assign(otherLogInfo.qdgc02Detail);
            // Without isClear, the cloned entries are appended after the ones the target already
            // has, so its lists can end up holding both sets.
            if (isClear)
            {
                logElement.EmptyGcMms();
                logElement.ClearHdLxList();
                logElement.ClearZjfList();
            }
            // Each entry is cloned, so the two logs do not share list items.
            EnumerableHelper.ForEach(otherLogInfo.gcMnList,
                (x, i) => logElement.gcMnList.Add(x.Clone()));
            EnumerableHelper.ForEach(otherLogInfo.hdlxList,
                (x, i) => logElement.hdlxList.Add(x.Clone()));
            EnumerableHelper.ForEach(otherLogInfo.zjfList,
                (x, i) => logElement.zjfList.Add(x.Clone()));
        }

        public static void Clear(this HdLogInfo hdLogInfo)
        {
            // Resets the same flags, messages and lists that Assign copies, but leaves logInfoType
            // unchanged.
            hdLogInfo.hasSysError = false;
            hdLogInfo.hasErrorInternalue = false;
            hdLogInfo.firstInValidMsg = String.Empty;
            hdLogInfo.firstSysErrorMsg = String.Empty;
            hdLogInfo.GcfsErrorMsg = String.Empty;
            hdLogInfo.isBcCl = false;
            hdLogInfo.isCtlRuleError = false;
            hdLogInfo.isDiffError = false;
            hdLogInfo.isFjClError = false;
            hdLogInfo.isGcClError = false;
            hdLogInfo.isLsdeError = false;
            hdLogInfo.isMcGgError = false;
            hdLogInfo.isMmNameGgCzError = false;
            hdLogInfo.isMtZlError = false;
            hdLogInfo.isQdlxError = false;
            hdLogInfo.isSgZlFticCheckError = false;
            hdLogInfo.isTjkdError = false;
            hdLogInfo.isZjfError = false;
            hdLogInfo.qdgc02Detail.Clear();
            hdLogInfo.EmptyGcMms();
            hdLogInfo.ClearHdLxList();
            hdLogInfo.ClearZjfList();
        }
        #endregion
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Applies dynamic labor and machine quota factors to an item.
    /// </summary>
    public class HsDxxsOpr : HsOpr
    {
        #region 属性
        /// <summary>
        /// Labor quota factor that is passed to the helper; on the returned operation it holds the
        /// value the helper gives back.
        /// </summary>
        public double RgdxXs { get; set; }

        public double JxdxXs { get; set; }
        #endregion
        #region 操作
        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // The helper receives both factors, the conversion id and the item id, and returns a
            // single double. That value becomes RgdxXs of the returned operation, while JxdxXs is
            // copied unchanged.
            double oldDxxs = DxxsHelper.hs_dxxs_updatehddxxs(RgdxXs, JxdxXs, hsId, xmItem.ID);
            return new HsDxxsOpr() { RgdxXs = oldDxxs, JxdxXs = JxdxXs, Kind = HsOprKind.HsDxxsOpr };
        }
        #endregion

        public override string ToString()
        {
            return String.Format("{0}-人工定额系数({1}). 机械定额系数({2})", "动态调整", RgdxXs, JxdxXs);
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    public class HsHlZcXsOpr : HsHlItemOpr
    {
        #region 属性
        public string Exp { get; set; }

        public HlHsLb HsLb { get; set; }

        /// <summary>
        /// 换算的机械编号；
        /// </summary>
        public string Jxbh { get; set; }
        /// <summary>
        /// 转成机械的编号
        /// </summary>
        public string Zcbh { get; set; }
        #endregion

        #region 操作
        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // getHlItem's result is passed on to GetChangeEqInfo, which fills the equipment
            // fields, including eqId.
            string hlItem = DxxsHelper.getHlItem(xmItem, hsId, Exp, HsLb, Jxbh);
            string eqCode;
            string eqName;
            string eqAmount;
            string eqZlHtl;
            string eqExp;
            string eqGkBm;
            string eqId;

            DxxsHelper.GetChangeEqInfo(xmItem, HsLb, hsId, Exp, Zcbh, hlItem,
                out eqCode, out eqName, out eqAmount, out eqZlHtl, out eqExp, out eqGkBm, out eqId);

            // Records six RYJBGL field values taken from the out values, for use by the joined
            // operation below.
            var builder = new ElementPropsMementoBuilder();
            builder.Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_BH, eqCode).
                Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_XH, eqName).
                Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_NUMBER, eqAmount).
                Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_ZLHTL, eqZlHtl).
                Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_EXP, eqExp).
                Add(TnameConst.T_RYJBGL, FnameConst.RYJBGL_GK_BH, eqGkBm);
            // Called after the helper calls and before the returned operation is built.
            DoAfterExcute();
            // The returned operation copies this one's settings and uses eqId as its ItemId. Its
            // joinOpr comes from delegateOpr, which receives the item, a call to update_hd_ryj for
            // eqId, and the builder's field values.
            return new HsHlZcXsOpr
            {
                mType = EditOprType.HsHlxtStatementOpr,
                HsLb = HsLb,
                Exp = Exp,
                Jxbh = Jxbh,
                Zcbh = Zcbh,
                ItemId = eqId,
                joinOpr = delegateOpr(xmItem, (a) => a.hdlxDetail.update_hd_ryj(eqId), builder)
            };
        }
        #endregion

        public override string ToString()
        {
            return QdxxFactory.getHsLilstString(EditOprType.HsHlxtStatementOpr, HsLb, Exp, "?", Zcbh);
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    public class HsUpdateDePropOpr : HsBaseDeItemOpr
    {
        #region 属性
        /// <summary>
        /// 属性名
        /// </summary>
        public string PropName { get; set; }

        /// <summary>
        /// 属性的新值
        /// </summary>
        public string PropValue { get; set; }
        #endregion
        #region 操作
        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // Builds a one-field memento for the RYJBGL row identified by ItemId.
            var memento = new ElementPropsMementoBuilder().Add(TnameConst.T_RYJBGL, this.PropName, this.PropValue).
                CreateMemento(ItemId, TnameConst.T_RYJBGL);

            // Here DoAfterExcute runs before the memento is handed to DoSqlTranferOfChangeItem.
            DoAfterExcute();
            // The result of DoSqlTranferOfChangeItem is indexed by PropName, and that entry,
            // converted to a string, becomes PropValue of the returned operation.
            return new HsUpdateDePropOpr() { PropName = this.PropName, PropValue = DoSqlTranferOfChangeItem(memento, xmItem, ItemId)[this.PropName].ToString(), mType = EditOprType.HsItemWordProps, ItemId = ItemId };
        }
        #endregion

        public override string ToString()
        {
            return String.Format("{0}-属性({1}),新值({2})", "换算", PropName, PropValue);
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    public class HsWzgOpr : HsOpr
    {
        /// <summary>
        /// 费用方量
        /// </summary>
        public double FyFl { get; set; }
        #region 操作方法
        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // The helper receives the new cost quantity and the item id, and the value it returns
            // becomes FyFl of the returned operation.
            double aFyFl = WzgHelper.hs_update_wzgfyfl(FyFl, xmItem.ID);
            return new HsWzgOpr() { FyFl = aFyFl, Kind = HsOprKind.HsWzgOpr };
        }
        #endregion

        public override string ToString()
        {
            // F3 shows the quantity with three decimals, so 2.5 is shown as 2.500.
            return String.Format("{0}-费用方量({1:F3})", "二次搬运调整", FyFl);
        }
    }
}
