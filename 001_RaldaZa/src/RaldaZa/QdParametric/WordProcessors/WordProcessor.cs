/*
 * Abstract base: each subclass maps one input string to output text.
 */
namespace RaldaZa.QdParametric.WordProcessors
{
    public abstract class WordProcessor
    {
        public abstract string Process(string input);
    }
}
