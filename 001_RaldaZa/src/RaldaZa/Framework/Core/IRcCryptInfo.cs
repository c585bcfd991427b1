/*
 * Contract for checking and setting a password and reporting an access mode.
 */
namespace RaldaZa.Framework.Core
{
	public interface IRcCryptInfo
	{
		string GetInfo();

		bool CheckPwd(string pwd);

		void SetPwd(string pwd, int type);

		bool IsEmpty();

		enumRcCryptAccessMode AccessMode { get; }
	}
}
