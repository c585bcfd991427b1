/*
 * View that swaps its bindings for each fee section of the comparison. Four calls take a useRate
 * flag together with the bidders, two take only the bidders, and two take nothing at all.
 */
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
    public interface ICompareNonCompeteFeeView : IView
    {
        void ChangeBinding(bool useRate, Bidder[] bidders);

        void ChangeQTBinding(bool useRate, Bidder[] bidders);

        void ChangeFcBinding(bool useRate, Bidder[] bidders);

        void ChangeSmzBinding(bool useRate, Bidder[] bidders);

        void ChangeOtherBinding(Bidder[] bidders);

        void ChangeCszljmcBinding(Bidder[] bidders);

        void ChangeCSBinding();

        void ChangeCSBindingByFee();

        /// <summary>
        /// The comparison as the view shows it, as HTML.
        /// </summary>
        string ExportHtml();
    }
}
