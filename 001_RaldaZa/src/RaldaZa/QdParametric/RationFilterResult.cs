namespace RaldaZa.QdParametric
{
    /// <summary>
    /// Holds the rule text that evaluated true and the ration chosen with it. Ration may be null.
    /// </summary>
    public class RationFilterResult
    {
        /// <summary>
        /// Ration
        /// </summary>
        private Ration ration;
        /// <summary>
        /// Rule
        /// </summary>
        private string rule;
        /// <summary>
        /// Ration
        /// </summary>
        public Ration Ration { get => this.ration; set => this.ration = value; }
        /// <summary>
        /// Rule
        /// </summary>
        public string Rule { get => this.rule; set => this.rule = value; }
    }
}
