namespace RaldaZa.Framework
{
    /// <summary>
    /// The windows whose size and place are kept apart.
    /// </summary>
    public enum enumWindowType
    {
        Main = 0,
        Code1640200 = 1640200,
    }
}
