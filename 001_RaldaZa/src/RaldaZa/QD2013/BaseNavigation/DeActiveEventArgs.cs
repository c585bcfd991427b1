namespace RaldaZa.QD2013.BaseNavigation
{
    using System;

    /// <summary>
    /// The ration a user activated (double-clicked) in the ration picker.
    /// </summary>
    public class DeActiveEventArgs : EventArgs
    {
        public DeActiveEventArgs(RationData ration)
        {
            this.Ration = ration;
        }

        public RationData Ration { get; private set; }
    }
}
