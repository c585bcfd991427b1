namespace RaldaZa.Framework.AppManager.Security
{
    /// <summary>
    /// The editions whose protection rules the product applies.
    /// </summary>
    public enum ProductTemplate
    {
        /// <summary>
        /// Licensed on this machine's lock card for the product's year.
        /// </summary>
        单机 = 0,

        /// <summary>
        /// Licensed through the network licence service.
        /// </summary>
        网络 = 1,

        /// <summary>
        /// The 一通 version of the system.
        /// </summary>
        一通 = 2,
    }
}
