/*
 * Closes kIAgR8tTHo3PKXaOdDg over a dictionary type that implements non-generic IDictionary.
 */
using System.Collections;
using System.Collections.Generic;
using A8nJhEtaniFXiQlsXtV;

namespace DictionaryStores
{
    internal class DictionaryStore<TDictionary> : kIAgR8tTHo3PKXaOdDg<TDictionary> where TDictionary : IDictionary
    {
    }
}
