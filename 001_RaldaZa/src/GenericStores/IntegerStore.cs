/*
 * Closes kIAgR8tTHo3PKXaOdDg over int, adding nothing of its own.
 */
using A8nJhEtaniFXiQlsXtV;
using ListViewSorting;

namespace GenericStores
{
    internal class IntegerStore : kIAgR8tTHo3PKXaOdDg<int>
    {
    }
}
