/*
 * MaterialDataEngine, which the listing and ration navigation managers hold in static fields.
 */
namespace RaldaZa.QD2013.DataCenter
{
    public class MaterialDataEngine
    {
    }
}
