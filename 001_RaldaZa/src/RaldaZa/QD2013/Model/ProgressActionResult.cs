namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What a step of a long job (saving, checking) answers.
    /// </summary>
    public enum ProgressActionResult
    {
        /// <summary>The step is done; the job goes on.</summary>
        Return,

        /// <summary>The step found errors that stop the job.</summary>
        ErrForce
    }
}
