/*
 * Base class for feature analysers. Analyze validates the context, returns Fail when it is
 * invalid, and otherwise delegates to InternalAnalyze.
 */
namespace RaldaZa.QdParametric
{
    public abstract class QdtzAnalyser
    {
        public QdtzAnalyseResult Analyze(QdtzAnalyseContext context)
        {
            if (!context.Validate()) {
                return QdtzAnalyseResult.Fail();
            }

            return this.InternalAnalyze(context);
        }

        protected abstract QdtzAnalyseResult InternalAnalyze(QdtzAnalyseContext context);
    }
}
