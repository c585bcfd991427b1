// Stands in for the client library of the Micro lock device, the hardware key that carries the
// product licence. The device is not rebuilt and none is present: no card is found and no licence
// is read.
using System;

public static class Micro
{
    /// <summary>
    /// The id of the lock card in the machine; empty, as there is none.
    /// </summary>
    public static String AnGetCadId()
    {
        return String.Empty;
    }

    /// <summary>
    /// Reads the licensed year and branch code from the card; refuses every card.
    /// </summary>
    public static bool AnReadLicence(String cadId, out decimal year, out decimal code)
    {
        year = 0;
        code = 0;
        return false;
    }
}
