// Stands in for two classes of the maker's protected library whose names were obfuscated (aawm,
// aawy): they count the records written on a day and hash a record for the record ids of the
// time-indexed resource logs (RyjInfoLogByTimeBaseElement.UpdateId). Their logic is not rebuilt
// and not guessed: both refuse, so no id is made up.
using System;

public static class aawm
{
    /// <summary>
    /// The number of records already written on the day; refused.
    /// </summary>
    public static int GetHashRecCount(int year, int month, int day)
    {
        throw new NotSupportedException("The record counter of the maker's protected library is not part of this build.");
    }
}

public static class aawy
{
    /// <summary>
    /// The hash of a record; refused.
    /// </summary>
    public static string GetHashcode1(uint hashcode2)
    {
        throw new NotSupportedException("The record hash of the maker's protected library is not part of this build.");
    }
}
