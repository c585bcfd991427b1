namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// A catalog by its id (IID).
    /// </summary>
    public class JACatalog
    {
        public string IID { get; set; }
    }
}
