namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// What a report service runs under: the project's settings.
    /// </summary>
    public class EvaluationContext
    {
        public ProjectSettings Settings { get; set; }
    }
}
