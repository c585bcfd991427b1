// Stands in for the client of the licence and sign-in server (the "dog" server that registers lock
// numbers and signs users on and off). The server is not rebuilt and none can be reached: every
// sign-in is refused and nothing is registered.
using System;

/// <summary>
/// The products the server knows.
/// </summary>
public enum ProductCode
{
    QD2103
}

/// <summary>
/// The server's answer to a sign-in.
/// </summary>
public class DogClientRequest
{
    public bool Success { get; set; }

    public string ExceptionInfoString { get; set; }
}

public static class DogClientSession
{
    /// <summary>
    /// Signs a lock number in against the server's database; refused, as there is no server.
    /// </summary>
    public static DogClientRequest LoginClientInDb(object session, ProductCode product, string dogNo, string baseInfo)
    {
        return new DogClientRequest { Success = false, ExceptionInfoString = "没有可用的授权服务器" };
    }

    /// <summary>
    /// Signs a user off by lock id; there is no session to end.
    /// </summary>
    public static void Logoff(ProductCode product, string userId, string lockId)
    {
    }

    /// <summary>
    /// Signs a user off the server's database; there is no session to end.
    /// </summary>
    public static void LogoffFromDb(ProductCode product, string userId)
    {
    }
}

public class DogOnlyService
{
    public static readonly DogOnlyService Instance = new DogOnlyService();

    /// <summary>
    /// Registers a lock number's machine info with the server; refused, as there is no server.
    /// </summary>
    public void PostNewOnlyInfo(string dogNo, string baseInfo)
    {
        throw new InvalidOperationException("没有可用的授权服务器");
    }
}
