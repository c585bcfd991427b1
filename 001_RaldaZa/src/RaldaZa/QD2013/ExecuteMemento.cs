using System.Collections.Generic;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A record that makes a change when it is executed (the history step ExecuteMemento runs it).
    /// </summary>
    public interface IExecutableMemento : IMemento
    {
        void Execute();
    }

    /// <summary>
    /// How much of the project a history step changes (what has to be worked out again).
    /// </summary>
    public enum InfluenceDegree
    {
        /// <summary>The whole project.</summary>
        Total,
    }

    /// <summary>
    /// A history step that executes its records (the executable ones, in order) and undoes them as one step.
    /// </summary>
    public class ExecuteMemento : ElementHistoryMementoGroup
    {
        public ExecuteMemento(List<IMemento> mementos, string name, InfluenceDegree degree)
            : base(name, mementos)
        {
            Degree = degree;
            foreach (IMemento memento in mementos)
                (memento as IExecutableMemento)?.Execute();
        }

        public InfluenceDegree Degree { get; private set; }
    }
}
