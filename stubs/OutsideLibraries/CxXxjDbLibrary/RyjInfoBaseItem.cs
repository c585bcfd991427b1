// Stands in for the base class RyjInfoBaseItem of the price-library assembly CxXxjDbLibrary, which
// no registry serves. The workspace's equipment and software record classes (YJXX, JMSBXX, RJXX)
// derive from it and use none of its members.
namespace CxXxjDbLibrary
{
    public abstract class RyjInfoBaseItem
    {
    }
}
