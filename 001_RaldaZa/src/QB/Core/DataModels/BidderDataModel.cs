/*
 * Wraps a Bidder for a bound list. Credential, name and prices are read straight from the wrapped
 * bidder, and the biddings and two commands are fixed at construction. Selected is the one
 * writable property; it is set through SetProperty. The one-argument constructor chains to the
 * full one with an empty bidding list and null commands.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Fx;
using QB.Model;

namespace QB.Core.DataModels
{
    [ComVisible(false)]
    [Serializable]
    public class BidderDataModel : BindableBase
    {
        private readonly Bidder _bidder;
        private readonly List<BiddingDataModel> _biddings;
        private readonly ICommand _removeCommand;
        private readonly ICommand _doubleClickCommand;


        public Bidder Bidder
        {
            get { return _bidder; }
        }

        public List<BiddingDataModel> Biddings
        {
            get
            {
                return _biddings;
            }
        }
        public ICommand RemoveCommand { get { return _removeCommand; } }
        public ICommand DoubleClickCommand { get { return _doubleClickCommand; } }


        /// <summary>
        /// A bidder shown for choosing (no biddings, no commands).
        /// </summary>
        public BidderDataModel(Bidder bidder)
            : this(bidder, new List<BiddingDataModel>(), null, null)
        {
        }

        private bool _selected;

        /// <summary>
        /// The bidder is chosen for the comparison.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set { SetProperty(ref _selected, value); }
        }

        /// <summary>
        /// These read the wrapped bidder on every access, so a null bidder makes them throw
        /// NullReferenceException.
        /// </summary>
        public string Credential { get { return _bidder.Credential; } }

        public string Name { get { return _bidder.Name; } }

        public BidderPrices Prices { get { return _bidder.Prices; } }

        /// <summary>
        /// Stores the arguments as given, with no null checks. The list is kept by reference, so
        /// later changes the caller makes to it show through Biddings.
        /// </summary>
        public BidderDataModel(Bidder bidder, List<BiddingDataModel> biddings, ICommand removeCommand, ICommand doubleClickCommand)
        {
            _bidder = bidder;
            _biddings = biddings;
            _removeCommand = removeCommand;
            _doubleClickCommand = doubleClickCommand;
        }
    }
}
