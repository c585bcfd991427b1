using RaldaZa.Framework;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Questions the main window asks about the client it runs as.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The prefix of the commands this client's own embedded forms carry (zbqd.about.about).
        /// </summary>
        public const string ClientCommandPrefix = "zbqd.";

        /// <summary>
        /// The program runs on the rations base (System.ini Model=Build), where templates are saved.
        /// </summary>
        public static bool IsDeBase()
        {
            return Static_G1.IsBuildModel();
        }

        /// <summary>
        /// A command is this client's own when it names no other client: it has no client prefix
        /// (the main window's item names) or this client's prefix.
        /// </summary>
        public static bool IsMyClient(string command)
        {
            if (string.IsNullOrWhiteSpace(command))
            {
                return false;
            }
            return command.IndexOf('.') < 0 || command.StartsWith(ClientCommandPrefix);
        }
    }
}
