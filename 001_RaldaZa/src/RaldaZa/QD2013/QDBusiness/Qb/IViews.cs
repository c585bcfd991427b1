/*
 * Three view interfaces, each with one method: two return a bool, and one returns a string.
 */
namespace RaldaZa.QD2013.QDBusiness.Qb
{
    public interface IMessageView
    {
        bool ShowDialog();
    }

    public interface ISetCustomInstallLocationView
    {
        bool SetCustomInstallLocation();
    }

    public interface ISetKzjXmlView
    {
        string SetKzjXml();
    }
}
