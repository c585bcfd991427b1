/*
 * Declares the abstract base for file content types. The base keeps extensions, a name,
 * FileTypeFlags and a filter string in fields that derived classes and this assembly can reach.
 * Each derived type must implement OnLoad, which parses an input stream, with its open parameters,
 * into an object. A sealed EventArgs class for rendered tiles is declared beside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 定义文件内容类型的虚基类
    /// </summary>
    public abstract class FileType : IExpansion
    {
        #region ** fields

        protected internal string[] extensions;
        protected internal string name;
        protected internal FileTypeFlags flags;
        protected internal string filter;

        #endregion

        #region ** methods

        /// <summary>
        /// 当文件被加载时调用。
        /// 派生类需要实现该抽象方法实现将从一个未确定类型输入流，
        /// 解析为某一类型实例的方法。
        ///</summary>
        ///<param name="input">含有文件内容的输入流</param>
        ///<param name="param">打开文件参数信息</param>
        ///<returns>根据文件内容解析出来的实例对象</returns>
        protected abstract Object OnLoad(Stream input, OpenFileParams param);
        #endregion

        #region ** object model 成员列表

        public string Name { get; }

        public Boolean SupportsLoading { get; }

        public Boolean SupportsList { get; }
        #endregion
    }

public sealed class RenderedTileEventArgs : EventArgs
{
 int tileNumber;
 int threadId;
  public int TileNumber { get; }
}
}
