namespace RaldaZa.QD2013
{
    /// <summary>
    /// Marks the assembly that holds the QD2013 actions: views name it to have the action factory
    /// search that assembly for command mappings.
    /// </summary>
    public class CqQd2013AssemblyTag
    {
    }
}
