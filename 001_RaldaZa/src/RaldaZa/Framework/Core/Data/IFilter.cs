namespace RaldaZa.Framework.Core.Data
{
    /// <summary>
    /// One filter of a chain; each passes the context on to the next.
    /// </summary>
    public interface IFilter
    {
        IFilter Next { get; set; }

        void Execute(FilterContext context);
    }
}
