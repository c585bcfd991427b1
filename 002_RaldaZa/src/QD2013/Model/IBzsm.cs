/*
 * IBzSm exposes content and template content as settable RTF strings.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IBzSm
    {
        string DataAsRtf { get; set; }
        string TempleteDataAsRtf { get; set; }
    }
}
