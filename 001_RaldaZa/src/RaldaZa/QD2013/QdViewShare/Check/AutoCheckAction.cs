/*
 * Runs a configured check plan over a document's catalog tree and reports the results per element,
 * through events or dictionaries. The constructor loads the plan by name and builds an
 * ElementCheckHelper around it. Each walk goes through the GcCatalog children whose Mc is listed
 * in the plan's ScpoePaths. For each such node it visits the elements of seven bound collections
 * and passes each one to CheckElement. A shared CancellationTokenSource links DoCancel to the
 * walks: the per-element delegates test it and throw a private exception, which the walk's catch
 * turns into an early stop. Callers must construct with a plan that exists before any walk is
 * started, because the walks read _helper without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Windows.Forms;
using System.Threading;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// Ties together one check plan, its helper, a workspace and a form; the parameterless
    /// constructor sets none of these, so that instance cannot run a walk.
    /// </summary>
    public sealed class AutoCheckAction : IDisposable
    {
        /// <summary>
        /// Shared by every walk: DoCancel requests cancellation and the per-element delegates test
        /// it. Dispose releases it and sets it to null; the walks read it without a null check, so
        /// they must run before Dispose.
        /// </summary>
        public CancellationTokenSource _cancelTokenSource;
        ElementCheckPlan _curPlan;
        ElementCheckHelper _helper;
        /// <summary>
        /// Set to false when DoCheckSync or DoCheck starts and to true in their finally block. It
        /// therefore reads true once a walk has ended, whether it completed, was cancelled or
        /// threw.
        /// </summary>
        public bool _checkFinished = false;

        public event ProgressIncreaseHandler ProgressIncrease;

        public event ProgressResetHandler ProgressReset;

        public event CheckFinishedHandler CheckFinished;

        /// <summary>
        /// Receives one text line per reported element: the element's display text followed by its
        /// failure messages, or a no-problem line.
        /// </summary>
        public event SetCheckStatusHandler SetCheckStatus;

        /// <summary>
        /// 绑定检查返回
        /// </summary>
        public event BindErrorInfoHandler BindErrorInfo;


        /// <summary>
        /// 当前工作区
        /// </summary>
        IDocumentWorkspace Workspace
        {
            get;
            set;
        }

        /// <summary>
        /// Form whose Invoke moves work onto its UI thread; every walk also stops between catalog
        /// nodes once this form is disposed.
        /// </summary>
        Form HandleForm { get; set; }

        public AutoCheckAction()
        {

        }

        /// <summary>
        /// Sets up cancellation, the workspace and the form, then looks for the plan named aPlan
        /// (招标 when omitted). Any exception raised here is caught inside the constructor, so a null
        /// GetHelper() is how a caller learns that no helper was built.
        /// </summary>
        public AutoCheckAction(Form handler,IDocumentWorkspace workspace
            ,string aPlan="招标")
        {
            try
            {
                _cancelTokenSource = new CancellationTokenSource();
                this.Workspace = workspace;
                this.HandleForm = handler;
                //加载检查方案
                this.BandCheckPlan(aPlan);
                // No matching plan: a message box is shown and the method returns before _helper
                // is created, so _helper stays null.
                if (this._curPlan == null)
                {
                    MessageBox.Show("请添加检查方案!");
                    return;
                }
                this._helper = new ElementCheckHelper(_curPlan, workspace);
                if (ProgressReset != null)
                {
                    ProgressReset();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Releases the token source and sets it to null, so a second call finds null and does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (this._cancelTokenSource != null)
            {
                this._cancelTokenSource.Dispose();
                this._cancelTokenSource = null;
            }
        }

        /// <summary>
        /// Returns null when no plan matched or when the constructor failed before building the
        /// helper.
        /// </summary>
        public ElementCheckHelper GetHelper()
        {
            return this._helper;
        }

        /// <summary>
        /// 加载检查方案
        /// </summary>
        private void BandCheckPlan(string aPlan="")
        {
            // An empty name picks the first configured plan. Any other name picks the first plan
            // whose PlanName equals it exactly. No match, or an empty list, leaves _curPlan null.
            var checkPlans = RaldaZa.QD2013.Model.Config.Assemble.GetCheckPlans();
            if (string.IsNullOrEmpty(aPlan))
            {
                this._curPlan = checkPlans.FirstOrDefault();
            }
            else
            {
                this._curPlan = checkPlans.FirstOrDefault(p=> p.PlanName == aPlan);
            }
        }

        /// <summary>
        /// 终止验证
        /// </summary>
        public void DoCancel()
        {
            // Cancels at most once. Application.DoEvents then processes pending window messages
            // before DoCancel returns.
            if(this._cancelTokenSource != null&&!this._cancelTokenSource.IsCancellationRequested)
            {
                this._cancelTokenSource.Cancel();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Thrown from inside the nested ForEach calls so that one throw leaves all of them at
        /// once; the surrounding catch ends the walk there.
        /// </summary>
        private class CheckCaccelException : Exception
        {
            public CheckCaccelException()
            {
            }
        }

        /// <summary>
        /// Runs the walk on the calling thread, and SetCheckStatus handlers are called on that same
        /// thread.
        /// </summary>
        public void AutoCheckSync()
        {
            DoCheckSync(this._helper);
        }

        /// <summary>
        /// Runs the same walk through HandleForm.Invoke. The walk therefore executes on the form's
        /// UI thread, and the caller blocks until it ends.
        /// </summary>
        public void AutoCheck()
        {
            this.HandleForm.Invoke(new System.Action(() => { DoCheckSync(this._helper); }));
        }

        /// <summary>
        /// 执行验证动作
        /// </summary>
        /// <param name="helper"></param>
        private void DoCheckSync(ElementCheckHelper helper)
        {
            // Cleared first, so anyone polling _checkFinished sees the new run as still in
            // progress.
            _checkFinished = false;
            // Per-element step. CheckElement returns check items paired with message text, and
            // each message is added with one trailing space. For example, messages "A" and "B"
            // produce the content "A B ", which is reported after the element's display text.
            Action<RaldaZa.QD2013.Model.Element> action = element =>
            {
                // 进行取消动作
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    throw new CheckCaccelException();
                }

                var keyValues = helper.CheckElement(element);
                if (keyValues.Count > 0)
                {
                    // 格式化内容
                    string content = "";
                    foreach (var item in keyValues)
                    {
                        content += string.Format("{0} ", item.Value);
                    }
                    SetCheckStatus(string.Format("{0}: {1} ", element.GetDisplayText(3), content));
                    
                }
                else
                {
                    // 设置当前验证状态
                    switch (element.ElementType)
                    {
                        // These element types report nothing when they pass; any other type that
                        // passes gets a "检查结果没有问题。" line.
                        case ElementType.细项:
                        case ElementType.子目:
                        case ElementType.定额标题:
                        case ElementType.补子目:
                        case ElementType.材料:
                            //不显示材料验证
                            break;
                        default:
                            SetCheckStatus(string.Format("{0}: 检查结果没有问题。", element.GetDisplayText(3)));
                            break;
                    }
                }
            };

            // The path list comes from this._helper's plan, while the elements themselves are
            // checked with the helper argument.
            var paths = this._helper.Plan.ScpoePaths;
            try
            {
                //添加多个验证
                foreach (var glcatalog in helper.Workspace.Document.GcCatalog.GetAllChildren())
                {
                    // Checked once per catalog node, so a form closed mid-node still lets that
                    // node's collections finish.
                    if (this.HandleForm.IsDisposed)
                    {
                        break;
                    }

                    if (paths.Contains(glcatalog.CatalogData.Mc))
                    {
                        // The seven collections are visited in this fixed order and null ones are
                        // skipped. Each one contributes every element its GetAllChildren returns.
                        if (glcatalog.BindXm != null)
                        {
                            glcatalog.BindXm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindQtf != null)
                        {
                            glcatalog.BindQtf.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindDbyxm != null)
                        {
                            glcatalog.BindDbyxm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindDbyzm != null)
                        {
                            glcatalog.BindDbyzm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindCldb != null)
                        {
                            glcatalog.BindCldb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindCllb != null)
                        {
                            glcatalog.BindCllb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindSbcl != null)
                        {
                            glcatalog.BindSbcl.GetAllChildren().ForEach(p => action(p));
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // Runs after completion, cancellation or any exception: the flag is set and
                // CheckFinished is raised on the form's thread through Invoke.
                _checkFinished = true;
                this.HandleForm.Invoke(new System.Action(() => { CheckFinished(); }));
            }
        }
        /// <summary>
        /// 执行验证动作，在界面线程上报告状态
        /// </summary>
        /// <param name="helper"></param>
        private void DoCheck(ElementCheckHelper helper)
        {
            // Same walk and status rules as DoCheckSync, except that each status line is sent to
            // the form's thread through Invoke. This lets the walk itself run on another thread.
            this._checkFinished = false;
            Action<RaldaZa.QD2013.Model.Element> action = element =>
            {
                // 进行取消动作
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    throw new CheckCaccelException();
                }

                var keyValues = helper.CheckElement(element);
                if (keyValues.Count > 0)
                {
                    // 格式化内容
                    string content = "";
                    foreach (var item in keyValues)
                    {
                        content += string.Format("{0} ", item.Value);
                    }
                    HandleForm.Invoke(new System.Action(() => { SetCheckStatus(string.Format("{0}: {1} ", element.GetDisplayText(3), content)); }));
                }
                else
                {
                    // 设置当前验证状态
                    switch (element.ElementType)
                    {
                        case ElementType.细项:
                        case ElementType.子目:
                        case ElementType.定额标题:
                        case ElementType.补子目:
                        case ElementType.材料:
                            //不显示材料验证
                            break;
                        default:
                            HandleForm.Invoke(new System.Action(() => { SetCheckStatus(string.Format("{0}: 检查结果没有问题。", element.GetDisplayText(3))); }));
                            break;
                    }
                }
               
            };

            var paths = this._helper.Plan.ScpoePaths;
            try
            {
                foreach (var glcatalog in helper.Workspace.Document.GcCatalog.GetAllChildren())
                {
                    if (this.HandleForm.IsDisposed)
                    {
                        break;
                    }

                    if (paths.Contains(glcatalog.CatalogData.Mc))
                    {
                        if (glcatalog.BindXm != null)
                        {
                            glcatalog.BindXm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindQtf != null)
                        {
                            glcatalog.BindQtf.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindDbyxm != null)
                        {
                            glcatalog.BindDbyxm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindDbyzm != null)
                        {
                            glcatalog.BindDbyzm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindCldb != null)
                        {
                            glcatalog.BindCldb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindCllb != null)
                        {
                            glcatalog.BindCllb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glcatalog.BindSbcl != null)
                        {
                            glcatalog.BindSbcl.GetAllChildren().ForEach(p => action(p));
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                _checkFinished = true;
                this.HandleForm.Invoke(new System.Action(() => { CheckFinished(); }));
            }
        }

        /// <summary>
        /// 修复当前分项工程
        /// </summary>
        public bool RepairXm(Element element, ElementCheckItem check)
        {
            // A null element is rejected before the try block, so it surfaces as
            // ArgumentNullException instead of a false result.
            if (element == null) throw new ArgumentNullException("element");

            try
            {
                // The element's state is captured before the fix, so ChangeValue can record the
                // change against the element's XmItem. Any exception while fixing or recording
                // returns false.
                var eleState = new ElementState(element);
                RaldaZa.QD2013.Model.工具类.ElementActionHelper.DoFixProblemByCheck(element, check);
                this.Workspace.Document.ChangeValue(eleState,
                    element.GetXmItem());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 绑定验证出错信息
        /// </summary>
        public Dictionary<RaldaZa.QD2013.Model.Element, List<ElementCheckItem>> BandErrorInfo()
        {
            // Maps every visited element to the check items it failed. An element that passes
            // still gets an entry, with an empty list.
            Dictionary<RaldaZa.QD2013.Model.Element, List<ElementCheckItem>> result = new Dictionary<Element, List<ElementCheckItem>>();

            Action<RaldaZa.QD2013.Model.Element> action = element =>
            {
                // 进行取消动作
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    throw new CheckCaccelException();
                }

                List<ElementCheckItem> items = new List<ElementCheckItem>();
                var keyValues = this._helper.CheckElement(element);
                if (keyValues.Count > 0)
                {
                    foreach (var item in keyValues)
                    {
                        items.Add(item.Key);
                    }
                }
                // Dictionary.Add throws if the same element is reached twice. Like a cancellation,
                // that exception ends the walk, and the entries collected so far are returned.
                result.Add(element, items);

            };

            var paths = this._helper.Plan.ScpoePaths;
            try
            {
                foreach (var glcatalog in this.Workspace.Document.GcCatalog.GetAllChildren())
                {
                    if (this.HandleForm.IsDisposed)
                    {
                        break;
                    }

                    if (paths.Contains(glcatalog.CatalogData.Mc))
                    {
                        // The bound collections are not null-checked here. A null one throws, and
                        // the catch then ends the walk, returning the entries gathered up to that
                        // point.
                        glcatalog.BindXm.GetAllChildren().ForEach(p => action(p));
                        
                        glcatalog.BindQtf.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindDbyxm.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindDbyzm.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindCldb.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindCllb.GetAllChildren().ForEach(p => action(p));
                        glcatalog.BindSbcl.GetAllChildren().ForEach(p => action(p));
                        
                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// 绑定验证出错信息（相反的对应关系）
        /// </summary>
        /// <returns></returns>
        public Dictionary<ElementCheckItem, List<Element>> BandErrorInfo1()
        {
            Dictionary<ElementCheckItem,List<Element>> result = new Dictionary<ElementCheckItem,List<Element>>();

            Action<RaldaZa.QD2013.Model.Element> action = element =>
            {
                // 进行取消动作
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    throw new CheckCaccelException();
                }

                // Only failing elements raise BindErrorInfo. Each call carries one pair: the
                // element and the keys of its check results.
                var keyValues = this._helper.CheckElement(element);
                if (keyValues.Count > 0)
                {
                    Dictionary<Element, List<ElementCheckItem>> r = new Dictionary<Element, List<ElementCheckItem>>();
                    r.Add(element, new List<ElementCheckItem>(keyValues.Keys));
                    BindErrorInfo(r.FirstOrDefault());
                }
            };

            var paths = this._helper.Plan.ScpoePaths;
            try
            {
                foreach (var glcatalog in this.Workspace.Document.GcCatalog.GetAllChildren())
                {
                    if (this.HandleForm.IsDisposed)
                    {
                        break;
                    }

                    if (paths.Contains(glcatalog.CatalogData.Mc))
                    {
                        glcatalog.BindXm.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindQtf.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindDbyxm.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindDbyzm.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindCldb.GetAllChildren().ForEach(p => action(p));

                        glcatalog.BindCllb.GetAllChildren().ForEach(p => action(p));
                        glcatalog.BindSbcl.GetAllChildren().ForEach(p => action(p));


                    }
                }
            }
            catch
            {

            }
            return result;
        }

        private void CheckAndBindErrorInfo()
        {
            // Raises BindErrorInfo for every visited element, with an empty list when the element
            // passes. This method has no catch, so a cancellation exception thrown per element
            // propagates out through Invoke to the caller; cancellation seen between catalog nodes
            // stops the walk quietly.
            Action<RaldaZa.QD2013.Model.Element> action = element =>
            {
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    throw new CheckCaccelException();
                }

                List<ElementCheckItem> list = new List<ElementCheckItem>();
                foreach (KeyValuePair<ElementCheckItem, string> keyValuePair in this._helper.CheckElement(element))
                {
                    list.Add(keyValuePair.Key);
                }
                this.BindErrorInfo(new KeyValuePair<Element, List<ElementCheckItem>>(element, list));
            };
            this.HandleForm.Invoke(new System.Action(() =>
            {
                var paths = this._helper.Plan.ScpoePaths;

                foreach (var glCatalog in this.Workspace.Document.GcCatalog.GetAllChildren())
                {
                    if (this._cancelTokenSource.IsCancellationRequested)
                    {
                        break;
                    }

                    if (this.HandleForm.IsDisposed)
                    {
                        break;
                    }

                    if (paths.Contains(glCatalog.CatalogData.Mc))
                    {
                        if (glCatalog.BindXm != null)
                        {
                            glCatalog.BindXm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindQtf != null)
                        {
                            glCatalog.BindQtf.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindDbyxm != null)
                        {
                            glCatalog.BindDbyxm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindDbyzm != null)
                        {
                            glCatalog.BindDbyzm.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindCldb != null)
                        {
                            glCatalog.BindCldb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindCllb != null)
                        {
                            glCatalog.BindCllb.GetAllChildren().ForEach(p => action(p));
                        }
                        if (glCatalog.BindSbcl != null)
                        {
                            glCatalog.BindSbcl.GetAllChildren().ForEach(p => action(p));
                        }
                    }
                }
            }));
        }

        /// <summary>
        ///     进度增加事件函数
        /// </summary>
        public delegate void ProgressIncreaseHandler();

        /// <summary>
        ///     进度条重设事件函数
        /// </summary>
        public delegate void ProgressResetHandler();

        /// <summary>
        ///     当检查完毕的时候所触发的事件函数
        /// </summary>
        public delegate void CheckFinishedHandler();

        /// <summary>
        /// 设置验证状态
        /// </summary>
        /// <param name="status"></param>
        public delegate void SetCheckStatusHandler(string status);

        /// <summary>
        /// 绑定错误信息函数
        /// </summary>
        public delegate void BindErrorInfoHandler(KeyValuePair<Element, List<ElementCheckItem>> value);
    }
}
