namespace RaldaZa.BinarySerializer.Infrastructure.Security
{
    /// <summary>
    /// A custom encryption a serializer can be given; each registers under an enum code.
    /// </summary>
    public interface ICrypto
    {
    }
}
