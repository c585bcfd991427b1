namespace RaldaZa.QD2013.IContent
{
    /// <summary>
    /// Converts and checks what is typed into a navigation grid.
    /// </summary>
    public interface IConvertAndValidate
    {
    }
}
