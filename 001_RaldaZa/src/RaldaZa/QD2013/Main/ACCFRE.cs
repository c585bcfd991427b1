namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The client's connection to the material price files service: acws is the service the client
    /// is connected to, null while it is connected to none (the main window then keeps the material
    /// price files menu hidden).
    /// </summary>
    public class ACCFRE
    {
        public static readonly ACCFRE Instance = new ACCFRE();

        public object acws { get; set; }
    }
}
