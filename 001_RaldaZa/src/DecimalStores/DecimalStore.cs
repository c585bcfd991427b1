/*
 * Closes kIAgR8tTHo3PKXaOdDg over decimal, adding nothing of its own.
 */
using A8nJhEtaniFXiQlsXtV;

namespace DecimalStores
{
    internal class DecimalStore : kIAgR8tTHo3PKXaOdDg<decimal>
    {
    }
}
