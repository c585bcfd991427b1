/*
 * Two document states: edit, which is 0 and the default, and preview.
 */
namespace RaldaZa.QD2013.PrepareExplanation
{
    public enum DocStats
    {
        dsEdit,
        dsPreview,
    }
}
