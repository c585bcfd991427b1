namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A ration's line that is itself a ration (定额工料机): the unit of its quantity (DEGCLDW).
    /// </summary>
    public class DeHlItem : HLItem
    {
        public string DEGCLDW { get; set; }
    }
}
