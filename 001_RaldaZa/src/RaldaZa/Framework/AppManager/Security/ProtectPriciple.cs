namespace RaldaZa.Framework.AppManager.Security
{
    /// <summary>
    /// The protection rules of one edition.
    /// </summary>
    public class ProtectPriciple
    {
        public ProtectPriciple(ProductTemplate template)
        {
            Template = template;
        }

        public ProductTemplate Template { get; private set; }
    }
}
