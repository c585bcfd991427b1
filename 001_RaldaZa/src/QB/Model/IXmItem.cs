namespace QB.Model
{
    public interface IXmItem
    {
    }
}
