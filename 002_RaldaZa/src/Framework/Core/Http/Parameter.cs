namespace RaldaZa.Framework.Core.Http
{
    /// <summary>
    /// One named value sent with a request (a header, query or form value).
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
