using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Whether an element was read as it is, is new or was changed since (how it is saved).
    /// </summary>
    public enum ElementState
    {
        Original,
        New,
        Modified,
    }

    /// <summary>
    /// Tells which elements a walk of a tree goes on into: those the test given accepts.
    /// </summary>
    public class TreeFowardStateMachine
    {
        private readonly Func<Element, bool> _canForward;

        public TreeFowardStateMachine(Func<Element, bool> canForward)
        {
            _canForward = canForward;
        }
    }
}
