namespace QB.Core.Controllers
{
    /// <summary>
    /// What an evaluation controller is shown under: the module its reports belong to.
    /// </summary>
    public class ControllerDescriptor
    {
        public string ModuleName { get; set; }
    }
}
