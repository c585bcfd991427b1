/*
 * An option class with no members; its instances carry no settings.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class ExportOption
    {

    }
}
