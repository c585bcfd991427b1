namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What a check file (.kzjxml) says of itself: whether it was made from a bid document (ADWJZ).
    /// </summary>
    public class KzjCustomFileInfo
    {
        public bool IsKzjFileCreateFromADWJZ { get; set; }
    }
}
