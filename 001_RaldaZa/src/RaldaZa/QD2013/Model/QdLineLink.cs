namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A link from a bill line to the element it stands for; the check on close (工程.关闭) drops
    /// the errors of a link that is no longer valid.
    /// </summary>
    public class QdLineLink : Element
    {
        /// <summary>
        /// Whether the linked element still exists.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
