namespace RaldaZa.QdParametric.Store
{
    /// <summary>
    /// Turns protected bytes of the stores back into text.
    /// </summary>
    public interface IDataProtector
    {
        string Unprotect(byte[] bytes, int num = 32);
    }
}
