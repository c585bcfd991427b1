/*
 * Pairs one EvalTemplate entity with an update command and a remove command, so a bound view can
 * show the template and run those commands against it. All three values come in through the
 * constructor and are only exposed by getters afterwards, so the object never changes and raises
 * no property notifications.
 */
using System;
using System.Windows.Input;
using QB.Fx;
using QB.Main.Modules.Domain;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 评估模板的数据模型
    /// </summary>
    [Serializable]
    public class EvaTemPlateDataModel : BindableBase
    {
        #region 定义
        /// <summary>
        /// Readonly, so only the constructor can set it; the property exposes it unchanged.
        /// </summary>
        private readonly ICommand updateCommand;
        private readonly ICommand removeCommand;
        /// <summary>
        /// Holds the same entity reference the caller passed in; edits made through it reach that
        /// caller's object.
        /// </summary>
        private readonly EvalTemplate evalTemplate;

        /// <summary>
        /// 修改命令
        /// </summary>
        public ICommand UpdateCommand
        {
            get { return updateCommand; }
        }
        /// <summary>
        /// 删除命令
        /// </summary>
        public ICommand RemoveCommand
        {
            get { return removeCommand; }
        }


        /// <summary>
        /// 评估模板的实体类
        /// </summary>
        public EvalTemplate EvalTemplate
        {
            get { return evalTemplate; }
        }

        #endregion

        #region 构造方法
        /// <summary>
        /// 初始化评估模板的数据模型
        /// </summary>
        /// <param name="evalTemplates">模板实体</param>
        /// <param name="removeCommand">删除命令</param>
        /// <param name="updateCommand">更新命令</param>
        public EvaTemPlateDataModel(EvalTemplate evalTemplates, ICommand removeCommand, ICommand updateCommand)
        {
            // Arguments are stored exactly as given, and nulls are accepted without checks.
            evalTemplate = evalTemplates;
            this.removeCommand = removeCommand;
            this.updateCommand = updateCommand;
        }
        #endregion
    }
}
