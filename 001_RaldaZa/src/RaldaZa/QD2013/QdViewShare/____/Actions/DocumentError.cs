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
       protected DocumentError(CheckArg arg)
       {
           this.Arg = arg;
       }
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
    }
}
