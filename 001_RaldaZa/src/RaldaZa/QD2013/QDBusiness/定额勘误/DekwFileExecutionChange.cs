/*
 * Names a dekw file and the execution state it should move to.
 */
namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
	public class DekwFileExecutionChange
	{
		public string FileMc { get; set; }

		public bool TargetExecuted { get; set; }
	}
}
