namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A ration (定额) that stands in a guide list only, not yet put into the project.
    /// </summary>
    public class TempDe : DeItem
    {
    }
}
