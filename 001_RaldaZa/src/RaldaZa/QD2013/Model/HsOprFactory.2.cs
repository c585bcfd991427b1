/*
 * Operations form a hierarchy rooted at HsOpr, which carries an HsOprKind and an enabled flag. One
 * branch adds a long deId, which the add and delete link operations inherit. Another branch adds a
 * long hlId, and HsHlItemOpr then adds item fields shared by the add, delete and HsHlZcXsOpr
 * subclasses. The two Demc operations each record a single string.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public class HsAddDeLinkOpr : HsBaseDeItemOpr
    {
    }
    public class HsAddDemcOpr : HsOpr
    {
        private string addedMc;
    }
    public class HsAddHlItemOpr : HsHlItemOpr
    {
    }
    public class HsBaseDeItemOpr : HsOpr
    {
        private long deId;
    }
    public class HsBaseHlItemOpr : HsOpr
    {
        private long hlId;
    }
    public class HsDeleteDeLinkOpr : HsBaseDeItemOpr
    {
    }
    public class HsDeleteDemcOpr : HsOpr
    {
        private string removedMc;
    }
    public class HsDeleteHlItemOpr : HsHlItemOpr
    {
    }
    public class HsExpHelper : IDisposable
    {
        internal HlHsExpList expList;
    }
    public class HsHlItemOpr : HsBaseHlItemOpr
    {
        private string itemBh;
        private long linkedId;
        private bool isReplaced;
        private int itemIndex;
    }
    /// <summary>
    /// Alongside the inherited item fields, this keeps an expression, an HlHsLb category and old
    /// and new values as strings.
    /// </summary>
    public class HsHlZcXsOpr : HsHlItemOpr
    {
        private string exp;
        private HlHsLb hsLb;
        private string oldValue;
        private string newValue;
    }
    public class HsOpr
    {
        private HsOprKind kind;
        private bool enabled;
    }
    public abstract class HsOprFactory
    {
    }
}
