namespace QB.Infrastructure.Modules.QuickBill
{
    /// <summary>
    /// The host's database service: the database documents are loaded through.
    /// </summary>
    public interface IDbService
    {
        DbEngine GetCurrentDb();
    }

    /// <summary>
    /// The program's own local store stands as the host's database: one engine for the session.
    /// </summary>
    public class DbService : IDbService
    {
        private readonly DbEngine _engine = new DbEngine();

        public DbEngine GetCurrentDb()
        {
            return _engine;
        }
    }
}
