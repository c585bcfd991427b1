/*
 * Detects and mends template problems on the selected template rations of system-function items.
 * CheckAndCrate, active only while the add-in setting QdtJsmsl is set, returns the first selected
 * ration whose wrapping error has a positive ErrType. Operation goes on only after Activate finds
 * a template item, and only for ErrType 3. It first tries FYXTZOperation, which converts the
 * QdtJsmsl template into the document for one fee type and uploads a marker file. If that
 * declines, Operation resets the IsSaveOver flags of templates sharing TempInfo's code, refreshes
 * rations and fees, and commits a memento tagged with this error's expiration key.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Model.工具类;
    using RaldaZa.QD2013.TemplateCenter;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class TemplatesError : DocumentError
    {
        private int _index;
        private TemplateInfoItem _tempInfo;
        private string _ration;
        /// <summary>
        /// Set by FYXTZOperation when the workspace's fee combo reads 单独取费. Operation then also
        /// uses it for the fee refresh, and it keeps its last value between calls.
        /// </summary>
        public bool IsSaveOtherFee;

        public static TemplatesError CheckAndCrate(CheckArg arg)
        {
            if (string.IsNullOrWhiteSpace(CSettings.AddinSetting.QdtJsmsl))
            {
                return null;
            }
            foreach (Dwgc dwgc in arg.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (item.FunctionType != "系统功能")
                    {
                        continue;
                    }
                    // Func is matched on TEMPLATE by upper-casing it, so a Func containing
                    // Template or template qualifies too.
                    if (item.Func.ToUpper().IndexOf("TEMPLATE") < 0)
                    {
                        continue;
                    }
                    if (item.IsSelected == 0)
                    {
                        continue;
                    }
                    foreach (RationItem item2 in item.XmChildren.Rations)
                    {
                        // Only rations whose IsSelected is exactly 1 are wrapped. Errors with
                        // ErrType 0 or less are passed over, and the first positive one ends the
                        // scan.
                        if (item2.IsSelected != 1)
                        {
                            continue;
                        }
                        TemplatesError error1 = new TemplatesError();
                        error1.TempInfo = item2.TempInfo;
                        error1.Document = arg.Document;
                        error1.Workspace = arg.Workspace;
                        error1.Ration = item2.RationNO;
                        TemplatesError error = error1;
                        if (error1.ErrType <= 0)
                        {
                            continue;
                        }
                        return error;
                    }
                }
            }
            return null;
        }

        private bool FYXTZOperation()
        {
            if (base.ErrType != 3)
            {
                return false;
            }
            // Each refusal below clears ErrType to 0 and returns false, and Operation then carries
            // on with its own template path.
            string str = CSettings.AddinSetting.QdtJsmsl;
            if (string.IsNullOrWhiteSpace(str))
            {
                base.ErrType = 0;
                return false;
            }
            string templateTypeByCode = TemplateCate.Instance.GetTemplateTypeByCode(this.Ration);
            this.IsSaveOtherFee = false;
            // Reads the fee-mode combo of the shared workspace instance. With 单独取费, only the three
            // direct-fee template types are allowed and any other type is refused.
            if (Actions.Workspace.Instance.CmbFxChoose.Text == "单独取费")
            {
                this.IsSaveOtherFee = true;
            }
            if (this.IsSaveOtherFee && !(templateTypeByCode == "人工费" || templateTypeByCode == "材料费" || templateTypeByCode == "施工机具使用费"))
            {
                base.ErrType = 0;
                return false;
            }
            string str3 = null;
            string str4 = null;
            string str5 = null;
            string str6 = null;
            // Maps the template type to four values: a fee name that later becomes the uploaded
            // CodeAndLb, two strings written to the marker file, and the CodeAndLb set on the
            // template's first ration. Example: 材料费 gives CF, ZGCLF and 99.1. Any other type
            // leaves str3 null and is refused.
            if (templateTypeByCode == "人工费")
            {
                str3 = "人工费";
                str4 = "AF";
                str5 = "ZGRGF";
                str6 = "99.0";
            }
            else
            {
                if (templateTypeByCode == "材料费")
                {
                    str3 = "材料费";
                    str4 = "CF";
                    str5 = "ZGCLF";
                    str6 = "99.1";
                }
                if (templateTypeByCode == "施工机具使用费")
                {
                    str3 = "施工机具使用费";
                    str4 = "MF";
                    str5 = "ZGJXF";
                    str6 = "99.2";
                }
            }
            if (str3 == null)
            {
                base.ErrType = 0;
                return false;
            }
            // Works on the first Dwgc. Its memento is taken before CreateSwitchMemento, so the
            // final commit pairs it with the state after the conversion. A non-null switch memento
            // is applied to the workspace document and to the views.
            Dwgc dwgc = base.Document.Dwgcs.FirstOrDefault<Dwgc>();
            IMemento parentMemento = base.Document.GetMemento<Dwgc>(dwgc);
            IMemento hashCodeMemento = QdMemento.CreateSwitchMemento(base.Document, dwgc, 3);
            if (hashCodeMemento != null)
            {
                base.Workspace.Document.UpdateData(hashCodeMemento);
                base.Document.UpdateViews(hashCodeMemento);
            }
            // The first rule entry that matches the document picks the fee type with the same
            // Jjlx; with no match the type stays null for SettingsFee. No fee numbers means a
            // refusal.
            List<ExFeeType> jjflDatas = ProjectRuleItem.Get(base.Document.ProjectInfo.GlgsBm);
            ProjectRuleItem item = (from p in jjflDatas
                                    where p.Matching(base.Document, null) == RuleMatchingType.Matching
                                    select p).FirstOrDefault<ProjectRuleItem>();
            ExFeeType type = null;
            if (item != null)
            {
                type = jjflDatas.FirstOrDefault<ExFeeType>((Func<ExFeeType, bool>)(p => (p.Jjlx == item.Jjlx)));
            }
            List<string> feeNos = SettingsFee.Get(type, this.IsSaveOtherFee);
            if ((feeNos == null) || (feeNos.Count == 0))
            {
                base.ErrType = 0;
                return false;
            }
            // The QdtJsmsl setting names an inner file whose text is parsed as a product; empty
            // text is a refusal.
            string str7 = RationData.LoadSingleInnerFile(str);
            if (string.IsNullOrWhiteSpace(str7))
            {
                base.ErrType = 0;
                return false;
            }
            Product product = XmlToDocument.ReadFromText(str7);
            Dwgc dwgc2 = product.Dwgcs.FirstOrDefault<Dwgc>();
            RationItem item3 = dwgc2.XmItems[0].XmChildren.Rations.First<RationItem>();
            item3.TempInfo.CodeAndLb = str5;
            item3.TempInfo.SaveOver = false;
            // With separate fees the product is parsed once, and UpdateRation runs for its first
            // ration. UpdateQdFje and UpdateRationFxf then run on the first item only, and only if
            // that item's ColType is 1 or 2, because TakeWhile stops at the first other type and
            // each loop breaks after one pass. Example: ColTypes [1, 3] process item 0, while [3,
            // 1] process nothing.
            if (this.IsSaveOtherFee)
            {
                new UpdateRation(product, item3.RationNO).Start();
                foreach (XmItem item4 in dwgc2.XmItems.TakeWhile<XmItem>(delegate(XmItem p) {
                    if (p.ColType == 1) {
                        return true;
                    }
                    return p.ColType == 2;
                }))
                {
                    new UpdateQdFje(product, item4.xmbh, feeNos, this.IsSaveOtherFee).Start();
                    break;
                }
                foreach (XmItem item5 in dwgc2.XmItems.TakeWhile<XmItem>(delegate(XmItem p) {
                    if (p.ColType == 1) {
                        return true;
                    }
                    return p.ColType == 2;
                }))
                {
                    new UpdateRationFxf(product, item5.XmChildren.Rations.First<RationItem>().RationNO).Start();
                    break;
                }
            }
            else
            {
                // Otherwise the text is re-parsed for each ration of the first item, and the
                // updates run on that fresh product. The loop enumerates the first parse's
                // rations, so reassigning dwgc2 does not change it. The conversion below uses the
                // product of the last ration, or the first parse when there are none.
                foreach (RationItem item6 in dwgc2.XmItems[0].XmChildren.Rations)
                {
                    product = XmlToDocument.ReadFromText(str7);
                    new UpdateRation(product, item6.RationNO).Start();
                    dwgc2 = product.Dwgcs.FirstOrDefault<Dwgc>();
                    foreach (XmItem item7 in dwgc2.XmItems.TakeWhile<XmItem>(delegate(XmItem p) {
                        if (p.ColType == 1) {
                            return true;
                        }
                        return p.ColType == 2;
                    }))
                    {
                        new UpdateQdFje(product, item7.xmbh, feeNos, this.IsSaveOtherFee).Start();
                        break;
                    }
                    foreach (XmItem item8 in dwgc2.XmItems.TakeWhile<XmItem>(delegate(XmItem p) {
                        if (p.ColType == 1) {
                            return true;
                        }
                        return p.ColType == 2;
                    }))
                    {
                        new UpdateRationFxf(product, item8.XmChildren.Rations.First<RationItem>().RationNO).Start();
                        break;
                    }
                }
            }
            // Converts dwgc2's rations into the document using the sample chapter info of the
            // document's first Dwgc, then commits the whole change as one memento.
            ConvertData data = new ConvertData {
                ChapterInfo = ChapterCodeLib.CreateSampleInfo(dwgc),
                UpdateSampleAfterConvert = false,
                RationData = new RationData(dwgc2, true, false)
            };
            ConvertUtils.RationConvert(this.Document, data);
            IMemento memento3 = base.Document.GetMemento<Dwgc>(dwgc);
            base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, memento3));
            // Writes the marker file as four UTF-8 byte arrays one after another.
            // BinaryWriter.Write(byte[]) adds no lengths or separators, so a reader must know each
            // field's size.
            string str8 = PathManager.Instance.CreateTemplatesTempFileName(true);
            using (FileStream stream = new FileStream(str8, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.UTF8.GetBytes(str6));
                    writer.Write(Encoding.UTF8.GetBytes(str4));
                    writer.Write(Encoding.UTF8.GetBytes(this.TempInfo.Code));
                    writer.Write(Encoding.UTF8.GetBytes(this.Ration));
                }
            }
            base.Work.SendMessage("开始上传保存模板!");
            // Upload gets three callbacks. The first declines a blank FilePath and throws for a
            // missing file. The second fills size, date, type, MD5, bytes, fee name and
            // description from the file and sets SaveOver. The third clears ErrType and marks
            // success.
            this.TempInfo.Upload(str8, delegate (TemplateInfoItem template) {
                if (string.IsNullOrWhiteSpace(template.FilePath))
                {
                    return false;
                }
                if (!File.Exists(template.FilePath))
                {
                    throw new Exception("保存模板前在沟通过程中选择的模板文件不存在,无法保存到本地模板!");
                }
                return true;
            }, delegate (TemplateInfoItem template) {
                FileInfo info = new FileInfo(template.FilePath);
                template.FileSize = info.Length;
                template.ModifiedDate = info.LastWriteTime;
                template.FileType = (int) MathUtils.QueryGeneralType(info.Name);
                byte[] bytes = File.ReadAllBytes(template.FilePath);
                template.FileMd5 = FileHelper.GeFileMd5(bytes);
                template.ByteArray = bytes;
                template.CodeAndLb = str3;
                template.Description = templateTypeByCode + "保存模板";
                template.SaveOver = true;
                return true;
            }, delegate {
                base.ErrType = 0;
                base.IsSucess = true;
                return true;
            }, null);
            // True is returned once Upload returns, whatever its callbacks decided.
            return true;
        }

        public override bool Operation()
        {
            // Activate re-runs DefaultSet. Without a template item the error is cleared and the
            // mend is refused with a message to Work.
            if (!this.Activate())
            {
                base.Work.SendMessage("Sorry,目前错误的类型与当前activate()选中的项目不符合，请进入正确的item之后再尝试执行代码修复，谢谢！");
                base.ErrType = 0;
                return false;
            }
            // Types 1 and 2, and any other value but 3, are refused without changes.
            if (base.ErrType == 2)
            {
                return false;
            }
            if (base.ErrType == 1)
            {
                return false;
            }
            if (base.ErrType != 3)
            {
                return false;
            }
            // A successful FYXTZOperation ends the mend. After a refusal ErrType is 0, and the
            // template path below still runs.
            if (this.FYXTZOperation())
            {
                return true;
            }
            this.TempInfo.IsSaveOver = true;
            List<TemplateInfoItem> items = new List<TemplateInfoItem>();
            // Splits the selected templates: those with TempInfo's code are kept in items, and
            // every other one loses IsSaveOver.
            foreach (TemplateInfoItem item in TemplateCate.Instance.XzMbItems)
            {
                if (item.Code == this.TempInfo.Code)
                {
                    items.Add(item);
                    continue;
                }
                item.IsSaveOver = false;
            }
            List<TemplateInfoItem> list2 = new List<TemplateInfoItem>();
            // The parent memento comes from the first save template still flagged IsSaveOver,
            // taken before the next loop clears the flags of other codes; with none flagged it
            // stays null.
            IMemento parentMemento = null;
            foreach (TemplateInfoItem item2 in TemplateCate.Instance.SaveMbItems)
            {
                if (item2.IsSaveOver)
                {
                    parentMemento = TemplateCate.Instance.GetMemento(item2);
                    break;
                }
            }
            foreach (TemplateInfoItem item3 in TemplateCate.Instance.SaveMbItems)
            {
                if (item3.Code == this.TempInfo.Code)
                {
                    list2.Add(item3);
                    continue;
                }
                item3.IsSaveOver = false;
            }
            // The item search and the fee refresh below run on the document itself.
            Document document = base.Document;
            bool handled = false;
            using (ProjectRuleCache.BeginTemporaryCache())
            {
                using (TemplateMonitor.BeginRead())
                {
                    foreach (Dwgc dwgc in document.Dwgcs)
                    {
                        foreach (XmItem item4 in dwgc.XmItems)
                        {
                            if (item4.FunctionType != "系统功能")
                            {
                                continue;
                            }
                            if (item4.Func.ToUpper().IndexOf("TEMPLATE") < 0)
                            {
                                continue;
                            }
                            if (item4.IsSelected == 0)
                            {
                                continue;
                            }
                            // Only the first qualifying template item is acted on. If any selected
                            // template shares the code, those are re-flagged and the search ends.
                            // With no save template of that code, the inner loop ends unhandled
                            // and the next Dwgc is searched. Otherwise the save templates are
                            // flagged, and TemplateCate updates that code with TempInfo, 1 and its
                            // LastUpdateDate.
                            if (items.Count != 0)
                            {
                                foreach (TemplateInfoItem item5 in items)
                                {
                                    item5.IsSaveOver = true;
                                }
                                handled = true;
                                break;
                            }
                            if (list2.Count == 0)
                            {
                                break;
                            }
                            foreach (TemplateInfoItem item6 in list2)
                            {
                                item6.IsSaveOver = true;
                            }
                            TemplateCate instance = TemplateCate.Instance;
                            string code = this.TempInfo.Code;
                            HashSet<TemplateInfoItem> tzTemplates = new HashSet<TemplateInfoItem>();
                            tzTemplates.Add(this.TempInfo);
                            instance.UpdateItems(code, tzTemplates, 1, this.TempInfo.LastUpdateDate);
                            handled = true;
                            break;
                        }
                        if (handled)
                        {
                            break;
                        }
                    }
                }
            }
            // Rations and fees are refreshed whether or not a template item was handled. The JZFL
            // types are passed only when IsSaveOtherFee is set, and the negation of IsSaveOtherFee
            // is passed alongside them.
            new RefreshRationTools(document).Start();
            uint[] jZflTypes = null;
            if (this.IsSaveOtherFee)
            {
                jZflTypes = RationData.JZFL_TYPES;
            }
            base.Work.SendMessage("开始刷新费用!");
            RefreshQdFee.Process(document, true, 0, -1, jZflTypes, !this.IsSaveOtherFee, true);
            IMemento memento3 = base.Document.GetMemento<Dwgc>(base.Document.Dwgcs.FirstOrDefault<Dwgc>());
            string str = "自动修复模板文件";
            // The commit is labelled 自动修复模板文件 and 自动修复, and the returned memento's errInfo is set
            // to this error's expiration key. The error is then cleared and HasErrorOverProcess is
            // raised on Work.
            base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, memento3, str, "自动修复")).errInfo = DocumentError.GetExpirationKey(this);
            base.ErrType = 0;
            base.IsSucess = true;
            base.Work.HasErrorOverProcess = true;
            return true;
        }

        public override bool GetParams()
        {
            // Replaces TempInfo with the template that a new TemplateCate returns for the same
            // code. TempInfo must already be set, and the method always returns true.
            this.TempInfo = new TemplateCate().GetTemplateByCode(this.TempInfo.Code);
            return true;
        }

        public override void DefaultSet()
        {
            // Without a Work nothing is searched and XmItem keeps its earlier value, so Activate
            // then answers from that value. With a Work, XmItem is reset and then set to the first
            // selected template item across all Dwgcs, and a missing item or TempInfo is reported
            // to Work.
            if (this.Work != null)
            {
                this.XmItem = null;
                if (this.Document != null)
                {
                    foreach (Dwgc dwgc in this.Document.Dwgcs)
                    {
                        foreach (XmItem item in dwgc.XmItems)
                        {
                            if (item.FunctionType != "系统功能")
                            {
                                continue;
                            }
                            if (item.Func.ToUpper().IndexOf("TEMPLATE") < 0)
                            {
                                continue;
                            }
                            if (item.IsSelected == 0)
                            {
                                continue;
                            }
                            this.XmItem = item;
                            break;
                        }
                        if (this.XmItem != null)
                        {
                            break;
                        }
                    }
                }
                if (this.XmItem != null)
                {
                    if (this.TempInfo == null)
                    {
                        this.Work.SendMessage("错误修复，XmItem.TempInfo == null");
                    }
                }
                else
                {
                    this.Work.SendMessage("Sorry,错误修复代码失败，XmItem == null!");
                }
            }
        }

        public override void Check()
        {
        }

        public override int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public TemplateInfoItem TempInfo
        {
            get
            {
                return this._tempInfo;
            }
            set
            {
                this._tempInfo = value;
            }
        }

        public string Ration
        {
            get
            {
                return this._ration;
            }
            set
            {
                this._ration = value;
            }
        }
        /// <summary>
        /// What the template form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly TemplatesError Success = new TemplatesError();
        public static readonly TemplatesError Cancle = new TemplatesError();

        /// <summary>
        /// The template item the mend works on (found by DefaultSet).
        /// </summary>
        public XmItem XmItem { get; set; }

        /// <summary>
        /// Selects the item the error is about (as DefaultSet finds it); false when the document holds none.
        /// </summary>
        public bool Activate()
        {
            this.DefaultSet();
            return this.XmItem != null;
        }
    }
}
