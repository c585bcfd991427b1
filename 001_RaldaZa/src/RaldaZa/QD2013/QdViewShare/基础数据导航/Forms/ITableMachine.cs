using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A table that takes machine lines.
    /// </summary>
    public interface ITableMachine
    {
        void Insert(XmItem item);
    }
}
