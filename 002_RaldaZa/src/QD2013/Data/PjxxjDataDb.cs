/*
 * Concrete Access database type that closes MyAccessDb over itself.
 */
using Dapper.Rainbow.Access;

namespace RaldaZa.QD2013.Data
{
    public class PjxxjDataDb : MyAccessDb<PjxxjDataDb>
    {
    }
}
