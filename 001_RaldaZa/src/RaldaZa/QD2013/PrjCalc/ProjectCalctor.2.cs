using RaldaZa.Framework.Core.Parsers;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;

namespace RaldaZa.QD2013.PrjCalc
{
	public partial class ProjectCalctor : IDisposable
	{
		private bool firstFlag;

		private bool secondFlag;

		private bool thirdFlag;

		private PrjectRule projectRule;

		private ICalctor calctor;

		private Document document;

		private Document otherDocument;

		private AqwmsgfAdjustHelper adjustHelper;

		private CalcInfoStack calcInfoStack;

		private FyCxCalctor fyCxCalctor;

		private GsFyCxCalctor gsFyCxCalctor;

		private HlTotalRuleTable hlTotalRuleTable;

		private CalcParams calcParams;

		/// <summary>
		/// Auto-property with no backing logic; any caller may set it at any time.
		/// </summary>
		public bool KeepConstInfo
		{
			get;
			set;
		}
	}
}
