/*
 * View that builds separate column sets from the bidders through three calls, including the TbSl
 * and KZJ column groups.
 */
using System.Collections.Generic;
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
    public interface ICompareMMaterails : IView
    {
        void CreateColumns(IEnumerable<Bidder> bidders);
        void CreateTbSlColumns(IEnumerable<Bidder> bidders);
        void CreateKZJColumns(IEnumerable<Bidder> bidders);
    }
}
