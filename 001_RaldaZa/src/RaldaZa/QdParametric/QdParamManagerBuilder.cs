/*
 * Collects service registrations in a ServiceLocator exposed as Services. Build creates default
 * options, lets the caller adjust them, and builds a QdParamManager over the same locator.
 */
using System;

namespace RaldaZa.QdParametric
{
    public sealed class QdParamManagerBuilder
    {
        private readonly ServiceLocator locator;
        internal QdParamManagerBuilder() {
            this.locator = new ServiceLocator();
        }
        public IServiceCollection Services => this.locator;

        public QdParamManager Build(Action<QdParamOptions> setupOptions = null) {
            var options = new QdParamOptions();

            // Without a callback the options keep their defaults.
            setupOptions?.Invoke(options);

            return new QdParamManager(this.locator, options);
        }
    }
}
