/*
 * Coordinates the analysis of a bill item. CreateBuilder registers default singleton services, the
 * constructor resolves each of them once, and the public methods delegate to them. AnalyzeQd is
 * the main path: it reads a price threshold from the selected specialty's options and gets
 * components from the calculator. It then picks a ration through the rule filter and passes the
 * list through every registered analyser in order. Finally SetGclExp computes quantities and
 * totals. SetCurrentQd stores the analysed item in currentQdPair, which SetRecommendedQd later
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric {
    public sealed partial class QdParamManager {
        readonly IQdLogger logger;
        readonly IQdSelector qdSelector;
        readonly IHsService hsService;
        readonly IQdCalculator calculator;
        readonly IQdComposer composer;
        readonly IRationStore rationStore;
        readonly IQdtzAnalyserProvider qdtzAnalysers;
        readonly DefaultRationFilter rationFilter;
        readonly HsAnalyser hsAnalyser;
        readonly IOtherWorkContentStore otherWorkContents;
        readonly IWorkContentStore workContents;
        readonly IListingPropertyStore listingProperties;
        readonly IRationRuleStore rationRules;
        readonly IHsStore hsStore;
        readonly IGclXsStore gclXs;
        readonly IZcFreqStore zcFreqs;
        readonly IRationPropertyStore rationPropertyStore;
        readonly IServiceLocator serviceLocator;
        readonly QdParamOptions options;
        /// <summary>
        /// AnalyzeQd applies these analysers in list order, and each one receives the previous
        /// one's output. The constructor puts a ListingPropertyAnalyser first.
        /// </summary>
        readonly List<IQdAnalyser> analysers;
        /// <summary>
        /// When true, AnalyzeQd calls the calculator's Analyze with the same arguments instead of
        /// Calculate.
        /// </summary>
        bool batchMode;
        /// <summary>
        /// Registers a default singleton for every service the constructor resolves. The builder's
        /// Services is the same locator the manager is later built with, so callers can add
        /// registrations there before calling Build.
        /// </summary>
        public static QdParamManagerBuilder CreateBuilder() {
            var builder = new QdParamManagerBuilder();
            var services = builder.Services;


            services.AddSingleton<IServiceLocator, ServiceLocator>();

            
            services.AddSingleton<IQdLogger, DebugLogger>();

            
            services.AddSingleton<IHsService, HsService>();

            
            services.AddSingleton<IQdSelector, DefaultQdSelector>();

            
            services.AddSingleton<IQdCalculator, DefaultQdCalculator>();

            
            services.AddSingleton<IQdComposer, DefaultQdComposer>();

            
            services.AddSingleton<IRationStore, SqliteRationStore>();

            
            services.AddSingleton<DefaultRationFilter>();

            
            services.AddSingleton<HsAnalyser>();

            services.AddSingleton<IOtherWorkContentStore, SqliteOtherWorkContentStore>();

            services.AddSingleton<IWorkContentStore, SqliteWorkContentStore>();

            services.AddSingleton<IListingPropertyStore, SqliteListingPropertyStore>();

            services.AddSingleton<IRationRuleStore, SqliteRationRuleStore>();


            services.AddSingleton<IHsStore, SqliteHsStore>();

            services.AddSingleton<IGclXsStore, SqliteGclXsStore>();

            services.AddSingleton<IZcFreqStore, SqliteZcFreqStore>();

            
            services.AddSingleton<IQdtzAnalyserProvider, DefaultQdtzAnalyserProvider>();

            
            services.AddSingleton<IRationPropertyStore, SqliteRationPropertyStore>();

            return builder;
        }
        internal QdParamManager(IServiceLocator services, QdParamOptions options) {
            
            // This must be assigned first: every GetService call below goes through the Services
            // property, which reads this field.
            this.serviceLocator = services ?? throw new ArgumentNullException(nameof(services));
            this.options = options;
            this.logger = this.Services.GetService<IQdLogger>();
            this.qdSelector = this.Services.GetService<IQdSelector>();
            this.hsService = this.Services.GetService<IHsService>();
            this.calculator = this.Services.GetService<IQdCalculator>();
            this.composer = this.Services.GetService<IQdComposer>();
            this.rationStore = this.Services.GetService<IRationStore>();
            this.qdtzAnalysers = this.Services.GetService<IQdtzAnalyserProvider>();
            this.rationFilter = this.Services.GetService<DefaultRationFilter>();
            this.hsAnalyser = this.Services.GetService<HsAnalyser>();
            this.otherWorkContents = this.Services.GetService<IOtherWorkContentStore>();
            this.workContents = this.Services.GetService<IWorkContentStore>();
            this.listingProperties = this.Services.GetService<IListingPropertyStore>();
            this.rationRules = this.Services.GetService<IRationRuleStore>();
            this.gclXs = this.Services.GetService<IGclXsStore>();
            this.zcFreqs = this.Services.GetService<IZcFreqStore>();
            this.hsStore = this.Services.GetService<IHsStore>();
            this.rationPropertyStore = this.Services.GetService<IRationPropertyStore>();
            this.analysers = new List<IQdAnalyser>();
            this.Analysers.Add(new ListingPropertyAnalyser(this.listingProperties));
        }

        public IOtherWorkContentStore OtherWorkContents => this.otherWorkContents;

        public IRationStore RationStore => this.rationStore;

        public IRationRuleStore RationRules => this.rationRules;

        public IHsService HsService => this.hsService;

        public IQdSelector QdSelector => this.qdSelector;

        public IQdComposer Composer => this.composer;

        public IQdCalculator Calculator => this.calculator;

        public IServiceLocator Services => this.serviceLocator;

        public QdParamOptions Options => this.options;

        public IQdLogger Logger => this.logger;

        public List<IQdAnalyser> Analysers => this.analysers;

        public bool BatchMode { get => this.batchMode; set => this.batchMode = value; }

        public List<QdComponent> AnalyzeQd(
            string specialty,
            string qdbh,
            string qdybh,
            string qdmc,
            string qddw,
            string qdtz,
            bool useRecommendGclXs = true) {

            // When no hs is selected for the specialty, the analysis stops with an exception.
            // SetCurrentQd checks the same condition first and returns no components instead.
            var hs = this.HsService.GetSelected(specialty);

            if (hs == null)
                throw new InvalidOperationException($"未选择定额专业，或定额专业缺失。specialty={specialty}");
            IList<QdComponent> coms;
            // Empty options become "{}", so the threshold falls back to 100. For example, Options
            // {"unitPriceThreshold": 50} yields 50, which is passed as both threshold arguments.
            var s0 = string.IsNullOrEmpty(hs.Options) ? "{}" : hs.Options;
            dynamic op = JsonApi.ParseJson(s0);
            double unitPriceThreshold = op["unitPriceThreshold"] != null ? Convert.ToDouble(op["unitPriceThreshold"]) : 100.0;
            if (this.BatchMode) {
                coms = this.calculator.Analyze(hs.Text,
                    qdbh, qdybh, qdmc, qddw, qdtz, unitPriceThreshold, unitPriceThreshold);
            } else {
                coms = this.calculator.Calculate(hs.Text, qdbh, qdybh, qdmc, qddw, qdtz, unitPriceThreshold, unitPriceThreshold);

            }
            var list = coms.ToList();
            
            var rats = this.RationStore.GetRations(qdybh);
            // The dictionary is keyed by property name, and a duplicate name makes ToDictionary
            // throw.
            var props = this.GetProperties(qdybh).ToDictionary(x => x.Name, y => y.Value);
            // A null wc looks the rules up by the item key alone. A null result means that no rule
            // evaluated to true.
            var result = this.FilterRations(qdybh, null, props, rats);

            // Each analyser gets the current list and the filtered ration, or null when there is
            // none. A null return keeps the list unchanged for the next analyser.
            this.analysers.ForEach(x => {
                var s = x.Analyze(qdybh, list, result != null ? result.Ration : null);
                list = s != null ? s.ToList() : list;
            });

            // SetGclExp changes the components in place, so its results end up in the returned
            // list.
            this.SetGclExp(qddw, qdybh, list, useRecommendGclXs);


            return list;
        }

        public Dictionary<string, string> AnalyzeQdtz(string qdybh, string qdtz) {
            var context = new QdtzAnalyseContext(qdybh, qdtz);

            // Uses the analyser registered as "default". The result's Properties is null when that
            // analyser reports failure.
            var analyser = this.qdtzAnalysers.GetDefaultQdtzAnalyser();

            var result = analyser.Analyze(context);

            return result.Properties;
        }

        public RationFilterResult FilterRations(
            string qdybh,
            string wc,
            Dictionary<string, string> props,
            IEnumerable<Ration> rations) {
            var result = this.rationFilter.Filter(qdybh, wc, props, rations);

            return result;
        }

        public IEnumerable<ListingProperty> GetProperties(string qdybh) {
            return this.listingProperties.GetProperties(qdybh);
        }

        public IEnumerable<WorkContent> GetWorkContents(string qdybh) {
            return this.workContents.GetWorkContents(qdybh);
        }
        public double? GetGclXs(string qdybh, string debh) {
            return this.gclXs.GetGclXs(qdybh, debh);
        }

        public double GetZcFreq(string qdbh, string debh) {
            double r = 0;
            var s = this.zcFreqs.GetZcFreq(qdbh, debh);
            // A frequency that is not stored reads as 0.
            r = s == null ? 0 : s.Value;
            return r;
        }
        public List<RationProperty> GetRationProperties(string debh) {
            var s = this.rationPropertyStore.Find(debh);
            return s.ToList();
        }
        /// <summary>
        /// Only these four stores are reloaded. The hs, work content, quantity factor, frequency
        /// and ration property stores are left as they are.
        /// </summary>
        public void Reload() {
            this.rationStore.Reload();
            this.rationRules.Reload();
            this.listingProperties.Reload();
            this.otherWorkContents.Reload();

        }
        /// <summary>
        /// Fills each component whose LB is "1" with its quantity GCLS and its total HJ. The
        /// quantity is the factor GCLDWXS multiplied by div, which comes from the unit JSON or from
        /// a listing property named after the component's unit.
        /// </summary>
        void SetGclExp(string qddw, string qdybh, List<QdComponent> coms, bool useRecommendGclXs = true) {
            var op = new Dictionary<string, object>();
            try {
                // A unit that is not valid JSON is logged and leaves op empty, so s below is null.
                op = JsonApi.ParseJson(qddw);
            } catch (Exception eee) {
                 this.Logger.Error($"div {qddw} out : {eee.Message}");
            }
            // Takes the value of the first key that contains "RDVCQ", or null when there is none.
            var s = op.FirstOrDefault(x => x.Key.Contains(("RDVCQ"))).Value;
            this.Logger.Info($"div {JsonApi.ToJson(op)}");
            var div = RustValue.FromObjectString(s);
            var div1 = div.AsString();
            // "普工" is replaced by "工日" before div is used in the expression.
            if (div1 == "普工") {
                div = RustValue.FromString("工日");
            }
            foreach (var item in coms.Where(x => x.LB == "1").ToList()) {
                // Properties are read again for every component.
                var s1 = this.listingProperties.GetProperties(qdybh);
                var props = s1.ToDictionary(x => x.Name, y => y.Value);
                if (props != null) {
                    // A property named exactly like the component's DWMC replaces div. Because div
                    // is declared outside the loop, the replacement also applies to later
                    // components that have no such property.
                    var ss1 = props.Where(x => x.Key == item.DWMC);
                    if (ss1.Any()) {

                        this.Logger.Info($"props[{item.DWMC}]{ss1.FirstOrDefault().Value}");
                        div = RustValue.FromString(ss1.FirstOrDefault().Value);
                        this.Logger.Info($"props[{item.DWMC}]{div.ToString()}");
                    }
                }
                // With recommended factors on, GCLDWXS is overwritten by the stored factor for the
                // item key and component code, or by "0" when none is stored.
                if (useRecommendGclXs) {
                    var gclxs = this.gclXs.GetGclXs(qdybh, item.BH);
                    this.Logger.Info($" {item.BH} {gclxs}");
                    item.GCLDWXS = gclxs == null ? "0" : gclxs.Value.ToString();
                }
                double sw = 0;
                // A DJ that is not a number counts as 0. The price is rounded to three decimals
                // before the total is computed.
                var dj = double.TryParse(item.DJ, out sw) ? sw : 0;
                dj = Math.Round(dj, 3);
                var exp = $"{item.GCLDWXS}*{div.ToString()}";
                // When div is "天", the factor is also multiplied by 8, unless DWMC contains "厂家".
                // For example, GCLDWXS "0.5" gives "0.5*8*天", and 天 is then resolved as a
                // parameter from props.
                if (div.ToString() == "天") {
                    if (item.DWMC.Contains("厂家")) {
                    } else {
                        exp = $"{item.GCLDWXS}*8*{div.ToString()}";
                    }
                }
                item.GCLS = GetExpValue(exp, props);
                // Example: GCLS 2 and DJ 3.14159, rounded to 3.142, give HJ "6.28".
                item.HJ = Math.Round((item.GCLS * dj), 2).ToString();
            }

        }
        string[] simdwarr = { "天", "厂家" };
        string[] simdwarr2 = { "米", "套", "套/个", "个", "座" };

        /// <summary>
        /// Set by SetCurrentQd and read by SetRecommendedQd; it is null until an item is set.
        /// </summary>
        QdPair currentQdPair;

        /// <summary>
        /// 当前清单及其部件
        /// </summary>
        public QdPair CurrentQdPair { get => this.currentQdPair; set => this.currentQdPair = value; }

        /// <summary>
        /// Makes the bill item the current one: its features (AnalyzeQdtz) and its components
        /// (AnalyzeQd; none while no specialty is selected).
        /// </summary>
        public QdPair SetCurrentQd(string specialty, string qdbh, string qdmc, string qddw, string qdtz) {
            // The item key is the first nine characters of the code, e.g. "123456789012" gives
            // "123456789". Shorter or null codes are used whole.
            string qdybh = qdbh != null && qdbh.Length > 9 ? qdbh.Substring(0, 9) : qdbh;
            var qd = new QdInfo { Tzjbr_Code = qdbh, Name = qdmc, Unit = qddw, Tz = qdtz, Features = new List<QdFeature>() };
            // Empty feature text keeps the empty feature list. Otherwise each analysed property
            // becomes a feature, with the key as its name and the value as its CodeName.
            if (!string.IsNullOrEmpty(qdtz)) {
                var props = this.AnalyzeQdtz(qdybh, qdtz);
                if (props != null)
                    qd.Features = props.Select(x => new QdFeature { Name = x.Key, CodeName = x.Value }).ToList();
            }
            // Without a selected hs for the specialty there are no components, which avoids the
            // exception AnalyzeQd would throw.
            var components = this.HsService.GetSelected(specialty) == null
                ? new List<QdComponent>()
                : this.AnalyzeQd(specialty, qdbh, qdybh, qdmc, qddw, qdtz);
            // Source and target are the same QdInfo instance, so a change made through one is seen
            // through the other.
            this.currentQdPair = new QdPair { SourceQd = qd, TargetQd = qd, Components = components };
            return this.currentQdPair;
        }

        /// <summary>
        /// The rations recommended for a component: its own, with its quantity factor and how often
        /// its main material is used.
        /// </summary>
        public List<RationItemModel> GetRecommendItems(QdComponent component) {
            // Holds at most one item, the component's own ration, and stays empty when the
            // component has none.
            var items = new List<RationItemModel>();
            if (component.Ration != null) {
                // ZcFreq is looked up by the component's Tzjbr_Code and BH, and it is 0 when
                // nothing is stored.
                items.Add(new RationItemModel {
                    Ration = component.Ration,
                    GclExpr = component.GCLDWXS,
                    ZcFreq = this.GetZcFreq(component.Tzjbr_Code, component.BH),
                    HsItems = new List<HsBase>(),
                });
            }
            return items;
        }

        /// <summary>
        /// The component the user applied to the current bill item.
        /// </summary>
        public void SetRecommendedQd(QdComponent component) {
            // Does nothing while no item has been set.
            if (this.currentQdPair != null)
                this.currentQdPair.RecommendedQd = component;
        }

        /// <summary>
        /// The value of a quantity expression over the bill item's properties (a property that reads
        /// as a number stands for it); 0 when it can't be evaluated.
        /// </summary>
        double GetExpValue(string exp, Dictionary<string, string> props) {
            var expression = new NCalc.Expression { Expression = exp };
            // Only properties whose value parses as a number supply parameter values. For any
            // other name the result is left unset.
            expression.EvaluateParameter += (name, args) => {
                string value;
                double number;
                if (props != null && props.TryGetValue(name, out value) && double.TryParse(value, out number))
                    args.Result = number;
            };
            // Any failure while evaluating or converting is logged with the expression, and the
            // method returns 0.
            try {
                return Convert.ToDouble(expression.Evaluate());
            } catch (Exception e) {
                this.Logger.Error($"{exp} : {e.Message}");
                return 0;
            }
        }
    }
}
