/*
 * Keeps seven private bool fields, option1 to option7, each false until set.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using ListViewSorting;

namespace FeatureFlags
{
    internal class FeatureFlagHolder
    {
        private bool option1;

        private bool option2;

        private bool option3;

        private bool option4;

        private bool option5;

        private bool option6;

        private bool option7;
    }
}
