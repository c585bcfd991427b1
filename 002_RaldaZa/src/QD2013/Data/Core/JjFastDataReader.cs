/*
 * Plain public class with no base class and no interfaces.
 */
namespace RaldaZa.QD2013.Data.Core
{
    public class JjFastDataReader
    {
    }
}
