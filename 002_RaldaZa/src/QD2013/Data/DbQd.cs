namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// Qd 库操作
    /// </summary>
    public class DbQd : MySqliteDb<DbQd>
    {
    }
}
