using System;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
   /// <summary>
   /// Base for one analysis row. Arg is fixed by the constructor. IsSelect is the flag that the
   /// DefaultSet overrides in AdjustFyError and LockAqwmsgfError test before acting.
   /// </summary>
   public  abstract class DocumentError
    {
       private int _Index = 0;
       /// <summary>
       /// CheckAndCrate builds an error this way and then sets Document and Workspace from its CheckArg.
       /// </summary>
       protected DocumentError()
       {
       }
       protected DocumentError(CheckArg arg)
       {
           this.Arg = arg;
       }

       /// <summary>
       /// 被分析的工程文档
       /// </summary>
       public Document Document { get; set; }

       public IDocumentWorkspace Workspace { get; set; }

       /// <summary>
       /// 问题类型：0 表示没有问题（或已修复），大于 0 为各检查自己的问题编号。
       /// </summary>
       public int ErrType { get; set; }
       public abstract bool Operation();
       public abstract bool GetParams();
       public abstract void DefaultSet();

       public abstract void Check();

       protected CheckArg Arg;
       /// <summary>
       /// Subclasses may override Index with their own backing field. When they do, this base field
       /// is not updated.
       /// </summary>
       public virtual int Index { get { return _Index; } set { _Index = value; } }
       
       public bool IsSelect
       {
           get;
           set;
       }
       public string ItemName { get; set; }
       public string Static { get; set; }
       public bool IsSet { get; set; }
       public string SetContent { get; set; }
       public string ErrorContent { get; set; }
       public bool ShowSetButton { get; set; }

       /// <summary>
       /// Brings the project's extension data up to the template set in the add-in settings; true when any changed.
       /// No extension data is kept apart from the items, so nothing changes.
       /// </summary>
       public bool TryUpdateExtand()
       {
           return false;
       }

       /// <summary>
       /// Where a running mend sends its messages; a row's mend gets one of its own.
       /// </summary>
       public RaldaZa.QD2013.QDBusiness.WorkMessages Work { get; set; } = new RaldaZa.QD2013.QDBusiness.WorkMessages();
       /// <summary>
       /// True once a mend has fully run.
       /// </summary>
       public bool IsSucess { get; set; }

       /// <summary>
       /// The key under which a mended error is remembered (so the same error is not shown again): its kind and row.
       /// </summary>
       public static string GetExpirationKey(DocumentError error)
       {
           return error.GetType().Name + ":" + error.Index;
       }
    }
}
