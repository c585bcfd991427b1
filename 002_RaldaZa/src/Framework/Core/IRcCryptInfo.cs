/*
 * Password record contract: check a password, set one with a type code, read the info text and
 * test for emptiness.
 */
namespace RaldaZa.Framework.Core
{
	public interface IRcCryptInfo
	{
		string GetInfo();

		bool CheckPwd(string pwd);

		void SetPwd(string pwd, int type);

		bool IsEmpty();
	}
}
