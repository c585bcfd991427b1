namespace QB.Model
{
    public interface IClItem
    {
    }
}
