namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kind of data an entry of the project package holds, as the readers and writers of
    /// the package name it: the information-price (xxj) file, the machine-shift (jxtb) file,
    /// and plain text.
    /// </summary>
    public enum DataKind
    {
        xxjfile_Neo,
        jxtbfile_Neo,
        text_Neo,
    }
}
