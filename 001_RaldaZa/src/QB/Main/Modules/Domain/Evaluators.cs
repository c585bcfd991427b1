using System.Collections.ObjectModel;
using System.Linq;
using QB.Core.Controllers;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 评标项: the evaluations the evaluation controller runs, as a project's settings list them.
    /// </summary>
    public static class Evaluators
    {
        /// <summary>
        /// One shown item per evaluation, in the order they run.
        /// </summary>
        public static ObservableCollection<EvalItem> GetEvalItems()
        {
            return new ObservableCollection<EvalItem>(new EvaluationController(null).Evaluations.Select(e => new EvalItem
            {
                Key = e.Key,
                Name = e.Name,
                Description = e.Name,
                Assembly = e.GetType().Assembly.GetName().Name,
                FullClassName = e.GetType().FullName,
                Visible = true
            }));
        }
    }
}
