
/*
 * An empty class that declares no members.
 */
namespace RaldaZa.QD2013.Model
{
    public class FyHelper
    {
    }
}
