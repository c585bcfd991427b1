/*
 * Pairs one Document with four commands handed in by its creator: view details, set ZYCL, set ZYXM
 * and delete. Every field is readonly and exposed through a getter only, so an instance never
 * changes after construction. The class does not derive from BindableBase and raises no
 * property-change notifications of its own.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 组价文件数据模型
    /// </summary>
    [Serializable]
    public class DocumentDataModel
    {
        private readonly Brush _brush;
        private readonly Document _document;
        private readonly ICommand _viewDetailsCommand;
        private readonly ICommand _setZYCLCommand;
        private readonly ICommand _setZYXMCommand;
        private readonly ICommand _deleteCommand;

        /// <summary>
        /// Each argument is stored as given with no null check, so a null command appears as a null
        /// property and the view receives no command for that action.
        /// </summary>
        public DocumentDataModel(Document document, ICommand viewDetailsCommand, ICommand setZYCLCommand, ICommand setZYXMCommand, ICommand deleteCommand)
        {
            _document = document;
            _viewDetailsCommand = viewDetailsCommand;
            _setZYCLCommand = setZYCLCommand;
            _setZYXMCommand = setZYXMCommand;
            _deleteCommand = deleteCommand;
        }

        /// <summary>
        /// 标识画刷
        /// </summary>
        public Brush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// 组价文件
        /// </summary>
        public Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// 查看详情命令
        /// </summary>
        public ICommand ViewDetailsCommand
        {
            get { return _viewDetailsCommand; }
        }

        /// <summary>
        /// 设置组材料命令
        /// </summary>
        public ICommand SetZYCLCommand
        {
            get { return _setZYCLCommand; }
        }

        /// <summary>
        /// 设置专业项目命令
        /// </summary>
        public ICommand SetZYXMCommand
        {
            get { return _setZYXMCommand; }
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return _deleteCommand; }
        }
    }
}
