/*
 * A static class that declares two dependency property fields, one private and one public, and
 * nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using QB.Fx;

namespace QB.Core.Services
{
    public static class TreeViewSelectionChangedBehavior
    {
        private static readonly DependencyProperty ChangedCommandProperty;
        public static readonly DependencyProperty UndoSelectionProperty;
    }
}
