namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A named part hung on a document (e.g. its specialty's bill list).
    /// </summary>
    public interface IPart
    {
        /// <summary>
        /// The document the part hangs on; setting it hangs the part there.
        /// </summary>
        Document ParentElement { get; set; }

        IPart Clone();
    }
}
