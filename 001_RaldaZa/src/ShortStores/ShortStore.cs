/*
 * Closes kIAgR8tTHo3PKXaOdDg over short, adding nothing of its own.
 */
using A8nJhEtaniFXiQlsXtV;
using ListViewSorting;

namespace ShortStores
{
    internal class ShortStore : kIAgR8tTHo3PKXaOdDg<short>
    {
    }
}
