/*
 * Brings a project's cost summary lines into line with the latest history record of its step
 * totals. FixZjhzKzj and FixZjhzKzj2 each look up one history record for the login user and
 * project. They read a total from its memento and part values from its second row memento, then
 * derive two amounts clamped at zero. They store these, with the part values, through AdjustCSF
 * into CurrentGcBase.CsValues. Each then traces the stored amounts with SaveExpressModifyLog and
 * appends new records to Utility.History. CurrentGcBase is shared by every method here and is
 * rebuilt when the workspace's document changes.
 */
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// Both result overrides below have empty bodies, so calling AllowGetResults or GetResults on
    /// this controller does nothing.
    /// </summary>
    public class AdjustQDController : AdjustQDMethods
    {


        /// <summary>
        /// 允许获取成绩.
        /// </summary>
        /// <param name="_allowGetResults"></param>
        public override void AllowGetResults(bool _allowGetResults)
        {

        }


        /// <summary>
        /// 获取成绩
        /// </summary>
        public override void GetResults()
        {

        }





        /// <summary>
        /// 强制设定 支出合计 的费用值等于 第五步合计的值。
        /// </summary>
        public void FixZjhzKzj()
        {
            // theGcBase and this.CurrentGcBase are the same object for the whole method, because
            // the getter rebuilds only when the workspace's document changes.
            Model.GcBase theGcBase = CurrentGcBase;
            GcProj mProj = theGcBase.GetProj();

            CxUser loginUser = UserControllerX.用户登录因子;
            string loginUserName = loginUser.用户姓名;


            string bidderXmlId = CurrentGcBase.XmlId;
            string dataKeyGcbaseIdPropertyName =
                theGcBase.MainProj.GetPropertyNameRequireExcludableFilter();


            // The lookup is keyed by the GcZjGljSj property name and the all-files-changed event.
            // Its result is dereferenced with no check, so it must not be null.
            var filteredComplete = Utility.查询历史记录并倒序且LIMIT1(
                this.CurrentGcBase
                , this.CurrentGcBase.GetGcZjGljSjlPropertyName()
                , CxXmGcJsEventType.当期所有计价文件发生变更
                , loginUserName
                , bidderXmlId
                , dataKeyGcbaseIdPropertyName
                , false);
            
            
            // The total is the memento's input A step. Every other value comes from
            // RowMementos[1], the second row memento, so the record must hold at least two of
            // them.
            double fzapValue = Convert.ToDouble(  filteredComplete.FzMemento.投标人工作输入因子.A步);

            double JojiLogValue = Convert.ToDouble( filteredComplete.RowMementos[1].投标人工作输入因子.A步);
            double WxxxhjLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.A步);
            double DbcjdfbtsLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.C步);
            double AqwmfyLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输入因子.B步);
            double MdglhjjgafpfLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.D步);
            double MdhthjLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.F步);
            double lawzfymd1LogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.E步);
            double ZjhzFzapLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.H步);


            // The residual is the total less the known parts. For example, a total of 100 less (20
            // + 10 + 5 + 15) gives 50.
            double totalExpRate =
                (fzapValue - (JojiLogValue
                              + AqwmfyLogValue + MdglhjjgafpfLogValue
                              + lawzfymd1LogValue));

            // The G step is scaled by 0.01 before the tax value is taken off. With G at 500 and
            // tax at 15 this gives 5 − 15 = −10, which the clamp below turns into 0.
            double totalExpRate2 =
                (this.CurrentGcBase.TheGcZjGljSj.G步 * 0.01
                 - ( lawzfymd1LogValue));



            // Rounding both sides to 8 places keeps float noise such as 2.000000001 against 2.0
            // from counting as a difference. Only on a real difference do E and F take G and H.
            if (Math.Round(this.CurrentGcBase.TheGcZjGljSj.E步, 8) != Math.Round(this.CurrentGcBase.TheGcZjGljSj.G步, 8))
            {
                this.CurrentGcBase.TheGcZjGljSj.E步 = this.CurrentGcBase.TheGcZjGljSj.G步;
                this.CurrentGcBase.TheGcZjGljSj.F步 = this.CurrentGcBase.TheGcZjGljSj.H步;
            }

            // Each SortedList maps a part number of a summary line to an amount from history.
            // AdjustCSF adds the line's own amount under key -1.
            SortedList<int, double> hetongqian安全文明费修改Values = new SortedList<int, double>();
            hetongqian安全文明费修改Values[3] = AqwmfyLogValue;

            SortedList<int, double> hetongqian施工配合费修改Values = new SortedList<int, double>();
            hetongqian施工配合费修改Values[1] = MdglhjjgafpfLogValue;

            SortedList<int, double> hetongqian规费修改Values = new SortedList<int, double>();
            // The fee line gets two parts: part 1 from output step C and part 2 from output step
            // A.
            hetongqian规费修改Values[1] = DbcjdfbtsLogValue;
            hetongqian规费修改Values[2] = WxxxhjLogValue;

            SortedList<int, double> hetongqian税金修改Values = new SortedList<int, double>();
            hetongqian税金修改Values[1] = lawzfymd1LogValue;
            
            SortedList<int, double> 造价员核准的恒价钱合计修改Values = new SortedList<int, double>();
            造价员核准的恒价钱合计修改Values[0] = ZjhzFzapLogValue;



            double tssp = totalExpRate > 0 ? totalExpRate : 0;    // 这项一定是变大，防止出现变小；否则会造成后面的删除不掉。
            double tssp2 = totalExpRate2 > 0 ? totalExpRate2 : 0;    // 这项一定是变大，防止出现变小；否则会造成后面的删除不掉。

            // Every AdjustCSF call here passes calc false, so nothing is recalculated in this
            // method; the calls only store values and mark the document modified. tssp goes only
            // with the 安全文明费 part, and tssp2 serves the other three lines.
            this.AdjustCSF(CsdisplayXh.恒价钱合计, tssp, ExpField.金额, hetongqian安全文明费修改Values, false, false);

            this.AdjustCSF(CsdisplayXh.恒价钱合计, tssp2, ExpField.金额, hetongqian施工配合费修改Values, false, false);
            this.AdjustCSF(CsdisplayXh.规费合计, tssp2, ExpField.金额, hetongqian规费修改Values, false, false);
            this.AdjustCSF(CsdisplayXh.税金, tssp2, ExpField.金额, hetongqian税金修改Values, false, false);


            SortedList<int, double> InputValues2 = new SortedList<int, double> {[3] = AqwmfyLogValue};

            // This stores a zero amount plus part 3 under the same 恒价钱合计.金额 key used by the two
            // calls above.
            this.AdjustCSF(CsdisplayXh.恒价钱合计, 0,
                ExpField.金额, InputValues2, false, false);    // 强制刷新.

            


            // This is the last write to 恒价钱合计.金额 in the method. ZjhzFzapLogValue becomes both the
            // line amount (key -1) and part 0.
            this.AdjustCSF(CsdisplayXh.恒价钱合计, ZjhzFzapLogValue, ExpField.金额,
                    造价员核准的恒价钱合计修改Values, false, false);    // 强制设定 恒价钱合计 值.


            this.SaveExpressModifyLog(CurrentGcBase, CurrentGcBase.GetGcZjGljSjlPropertyName(), CxXmGcJsEventType.当期所有计价文件发生变更);

            // Adds records for both step-total property names, not only the one read above.
            更新当前mementos至历史记录(theGcBase);


        }






        /// <summary>
        /// 强制设定 支出合计 的费用值等于 第二步合计的值。
        /// </summary>
        public void FixZjhzKzj2(bool doSetGcDzInfo = false)
        {
            Model.GcBase theGcBase = CurrentGcBase;
            GcProj mProj = theGcBase.GetProj();

            CxUser loginUser = UserControllerX.用户登录因子;
            string loginUserName = loginUser.用户姓名;
            string bidderXmlId = CurrentGcBase.XmlId;
            string dataKeyGcbaseIdPropertyName =
                theGcBase.MainProj.GetPropertyNameRequireExcludableFilter();


            // The lookup matches FixZjhzKzj except that it uses the GcZzjGljSj property name. The
            // rest of the method mirrors FixZjhzKzj on TheGcZzjGljSj.
            var filteredComplete = Utility.查询历史记录并倒序且LIMIT1(
                this.CurrentGcBase
                , this.CurrentGcBase.GetGcZzjGljSjlPropertyName()
                , CxXmGcJsEventType.当期所有计价文件发生变更
                , loginUserName
                , bidderXmlId
                , dataKeyGcbaseIdPropertyName
                , false);
            
            
            // Here the total is the memento's input E step, not A step. The part values still come
            // from RowMementos[1].
            double fzapValue = Convert.ToDouble(  filteredComplete.FzMemento.投标人工作输入因子.E步);

            double JojiLogValue = Convert.ToDouble( filteredComplete.RowMementos[1].投标人工作输入因子.A步);
            double WxxxhjLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.A步);
            double DbcjdfbtsLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.C步);
            double AqwmfyLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输入因子.B步);
            double MdglhjjgafpfLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.D步);
            double MdhthjLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.F步);
            double lawzfymd1LogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.E步);
            double ZjhzFzapLogValue = Convert.ToDouble(filteredComplete.RowMementos[1].投标人工作输出因子.H步);


            // This runs only when asked. It copies the catalog's ZXJ into the 招标单价费取费日期 property
            // if present, then writes the platform year and the bill pricing mode into the
            // project.
            if (doSetGcDzInfo)
            {
                var zqrqPropertyItem = CurrentGcBase.ProjectInfo.ElementProperties.FirstOrDefault(x => x.Name == "招标单价费取费日期");
                if (zqrqPropertyItem != null)
                    zqrqPropertyItem.Value = CurrentGcBase.MainGcCatalog.ZXJ;

                var ptSetting = CxUser.BaseDataManager.Check_工程指标定额年份();
                if (ptSetting != null)
                {
                    var ptS = (ptSetting as 平台设置);
                    if (ptS != null)
                    {   // 写进造价员的取费依据里.

                        // A setting that does not parse, such as "abc", leaves tgzbdeYearV at 0,
                        // and that 0 is still written.
                        int tgzbdeYearV; int.TryParse(ptS.工程指标定额年份, out tgzbdeYearV);
                        
                        CurrentGcBase.SetProp_工程指标定额年份(tgzbdeYearV);
                        CurrentGcBase.SetGcQfpzInfo(cglQfpzBase.计价模式_清单计价);
                    }
                }
            }

            


            double totalExpRate =
                (fzapValue - (JojiLogValue
                              + AqwmfyLogValue + MdglhjjgafpfLogValue
                              + lawzfymd1LogValue));

            // Uses TheGcZzjGljSj's B step scaled by 0.01, less the tax value.
            double totalExpRate2 =
                (this.CurrentGcBase.TheGcZzjGljSj.B步 * 0.01
                 - ( lawzfymd1LogValue));



            // This is the same 8-place comparison as in FixZjhzKzj, here on A and B. On a
            // difference, A takes B and D takes E.
            if (Math.Round(this.CurrentGcBase.TheGcZzjGljSj.A步, 8) != Math.Round(this.CurrentGcBase.TheGcZzjGljSj.B步, 8))
            {
                this.CurrentGcBase.TheGcZzjGljSj.A步 = this.CurrentGcBase.TheGcZzjGljSj.B步;
                this.CurrentGcBase.TheGcZzjGljSj.D步 = this.CurrentGcBase.TheGcZzjGljSj.E步;
            }

            SortedList<int, double> hetongqian安全文明费修改Values = new SortedList<int, double>();
            hetongqian安全文明费修改Values[3] = AqwmfyLogValue;

            SortedList<int, double> hetongqian施工配合费修改Values = new SortedList<int, double>();
            hetongqian施工配合费修改Values[1] = MdglhjjgafpfLogValue;

            SortedList<int, double> hetongqian规费修改Values = new SortedList<int, double>();
            hetongqian规费修改Values[1] = DbcjdfbtsLogValue;
            hetongqian规费修改Values[2] = WxxxhjLogValue;

            SortedList<int, double> hetongqian税金修改Values = new SortedList<int, double>();
            hetongqian税金修改Values[1] = lawzfymd1LogValue;
            
            SortedList<int, double> 造价员核准的恒价钱合计修改Values = new SortedList<int, double>();
            造价员核准的恒价钱合计修改Values[0] = ZjhzFzapLogValue;



            double tssp = totalExpRate > 0 ? totalExpRate : 0;    // 这项一定是变大，防止出现变小；否则会造成后面的删除不掉。
            double tssp2 = totalExpRate2 > 0 ? totalExpRate2 : 0;    // 这项一定是变大，防止出现变小；否则会造成后面的删除不掉。

            this.AdjustCSF(CsdisplayXh.恒价钱合计, tssp, ExpField.金额, hetongqian安全文明费修改Values, false, false);

            this.AdjustCSF(CsdisplayXh.恒价钱合计, tssp2, ExpField.金额, hetongqian施工配合费修改Values, false, false);
            this.AdjustCSF(CsdisplayXh.规费合计, tssp2, ExpField.金额, hetongqian规费修改Values, false, false);
            this.AdjustCSF(CsdisplayXh.税金, tssp2, ExpField.金额, hetongqian税金修改Values, false, false);


            SortedList<int, double> InputValues2 = new SortedList<int, double> {[3] = AqwmfyLogValue};

            this.AdjustCSF(CsdisplayXh.恒价钱合计, 0,
                ExpField.金额, InputValues2, false, false);    // 强制刷新.

            

            this.AdjustCSF(CsdisplayXh.恒价钱合计, ZjhzFzapLogValue, ExpField.金额,
                    造价员核准的恒价钱合计修改Values, false, false);    // 强制设定 恒价钱合计 值.



            // This log uses the GcZzjGljSj property name only, while the history update below adds
            // records for both property names.
            this.SaveExpressModifyLog(CurrentGcBase, CurrentGcBase.GetGcZzjGljSjlPropertyName(), CxXmGcJsEventType.当期所有计价文件发生变更);


            更新当前mementos至历史记录(theGcBase);

        }






        /// <summary>
        /// The bill page's controller on the page's tree (viewName is the page's name).
        /// </summary>
        public AdjustQDController(IDocumentWorkspace workspace, TreeList treeList, string viewName)
            : base(workspace, treeList, viewName)
        {
        }

        /// <summary>
        /// Holds the cache behind CurrentGcBase, tied to the document it was built from.
        /// </summary>
        private Model.GcBase _currentGcBase;

        /// <summary>
        /// The cost base of the project the page works on.
        /// </summary>
        public Model.GcBase CurrentGcBase
        {
            get
            {
                // The GcBase is rebuilt when there is none yet or when the workspace holds another
                // document. Callers that kept an older reference keep the old object.
                if (_currentGcBase == null || _currentGcBase.Document != workspace.Document)
                    _currentGcBase = new Model.GcBase(workspace.Document);
                return _currentGcBase;
            }
        }

        /// <summary>
        /// Sets the amount of a cost summary line (on the field given) and the amounts of its parts
        /// (by part number); the project is then changed.
        /// </summary>
        public void AdjustCSF(CsdisplayXh xh, double value, ExpField field, SortedList<int, double> inputValues, bool recordMemento, bool calc)
        {
            // Copying the list means that adding key -1 leaves the caller's list unchanged. Any -1
            // already in inputValues is replaced by value.
            var values = new SortedList<int, double>(inputValues);
            values[-1] = value;
            // The key joins the enum names, so 税金 and 金额 give "税金.金额". For example, value 50 with
            // inputValues {3: 10} stores {-1: 50, 3: 10}.
            CurrentGcBase.CsValues[xh + "." + field] = values;
            workspace.Document.IsModified = true;
            // With calc false, the only effects are the stored values and the modified flag.
            if (calc) workspace.Document._CalcAll();
        }

        /// <summary>
        /// Writes a line of the amounts set to the program's log.
        /// </summary>
        public void SaveExpressModifyLog(Model.GcBase gcBase, string propertyName, CxXmGcJsEventType eventType)
        {
            // Each entry prints as its key and its -1 slot, such as "恒价钱合计.金额=50". AdjustCSF
            // always sets -1 on the lists it stores. The line goes to Trace under the category
            // "Debug".
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1} {2}: {3}", gcBase.XmlId, propertyName, eventType,
                string.Join(", ", gcBase.CsValues.Select(p => p.Key + "=" + p.Value[-1]))), "Debug");
        }

        /// <summary>
        /// Records the project's step totals as they now stand in the history of the check.
        /// </summary>
        public void 更新当前mementos至历史记录(Model.GcBase gcBase)
        {
            // Both records use the login user name and the same event type that the Fix methods
            // look up.
            string user = UserControllerX.用户登录因子.用户姓名;
            Utility.History.Add(Utility.NewRecord(gcBase, gcBase.GetGcZjGljSjlPropertyName(), CxXmGcJsEventType.当期所有计价文件发生变更, user));
            Utility.History.Add(Utility.NewRecord(gcBase, gcBase.GetGcZzjGljSjlPropertyName(), CxXmGcJsEventType.当期所有计价文件发生变更, user));
        }
    }
}
