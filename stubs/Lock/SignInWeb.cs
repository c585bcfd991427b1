// Stands in for the maker's web sign-in library that the sign-in calls (UcSysAPI) go through: the
// sign-in, registration and renewal service's addresses (NordaVelConfig, GxKeyUtility), its HTTP
// helpers (WebHttpStatus, JsonHelper.HttpPost), the network check (WebBrower) and the machine code
// (SetUpDirectory). No service is named or reached: every address is empty, every request gets no
// answer (an empty text) and the network check fails, so every sign-in and registration is refused.
namespace RaldaZa.Framework.Core.NORDAVEL
{
    public static class NordaVelConfig
    {
        public static string Get_UserExperienceApplySwitchURL() { return string.Empty; }

        public static string Get_UserExperienceApplyQuery() { return string.Empty; }

        public static string Get_UserExperienceApplyValues(string token) { return string.Empty; }

        public static string Get_UserExperienceApplyInfo() { return string.Empty; }

        public static string Post_UserUrl() { return string.Empty; }

        public static string Get_UserParams(string userName, string userPwd, string computerCode) { return string.Empty; }

        public static string Post_ZlUserUrl1() { return string.Empty; }

        public static string Post_ZlUserParams1(string userName, string userPwd, string computerCode) { return string.Empty; }

        public static string Post_ZlUserParams2(string userName, string computerCode) { return string.Empty; }
    }

    public static class GxKeyUtility
    {
        public static string GetHttpUrl() { return string.Empty; }

        public static string GetHttpUrl2() { return string.Empty; }
    }

    public static class WebHttpStatus
    {
        /// <summary>No service answers: the answer is empty.</summary>
        public static string Get(string url, string values) { return string.Empty; }

        /// <summary>No service answers: the answer is empty.</summary>
        public static string Post(string url, string body) { return string.Empty; }
    }

    public static class JsonHelper
    {
        /// <summary>No service answers: the answer is empty.</summary>
        public static string HttpPost(string url, string json) { return string.Empty; }
    }

    public static class WebBrower
    {
        /// <summary>The sign-in service can't be reached.</summary>
        public static bool NetIsOK() { return false; }
    }

    public static class SetUpDirectory
    {
        /// <summary>The machine code the service registers a trial under: the hardware serials, which read as empty.</summary>
        public static string GetComputer() { return SCmpCpuId.GetCPUSerialNumberOfWmi() + SCmpCpuId.GetHardDiskSerialNumberOfWmi(); }
    }
}
