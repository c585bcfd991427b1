/*
 * Snapshot of a rate item. The name, rate and system rate are copied when constructed, so later
 * edits to the item do not change them. The matched fee item and the tag are set afterwards by
 * callers.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一个费率项在某一刻的记录：名称、费率、系统费率，及对上的定额取费项（DFfItem）与标记（Tag，默认表的为 "*"）
    /// </summary>
    public class FlMemento
    {
        public FlMemento(FlItem item)
        {
            Item = item;
            Zwmc = item.Zwmc;
            Fl = item.Fl;
            XtFl = item.XtFl;
        }

        public FlItem Item { get; private set; }

        public string Zwmc { get; private set; }

        public double Fl { get; private set; }

        public double XtFl { get; private set; }

        public FyDeFyItem DFfItem { get; set; }

        public string Tag { get; set; }
    }
}
