/*
 * Wraps the program's document workspace so feature commands can ask for a temporary workspace and
 * its user. No user is kept, so the user id is the empty string and the user-name lookup passes it
 * through.
 */
namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征视图所在的程序工作区：给出视图的工程工作区
    /// </summary>
    public class MainWorkSpace
    {
        private readonly IDocumentWorkspace _workspace;

        public MainWorkSpace(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        /// <summary>
        /// 当前的工程工作区
        /// </summary>
        public TempWorkSpace GetCurrentDocWorkSpace()
        {
            // Each call builds a new TempWorkSpace, so two calls give distinct objects over the
            // same workspace.
            return new TempWorkSpace(this._workspace);
        }

        /// <summary>
        /// 当前的工程工作区（操作它的控制者）
        /// </summary>
        public IDocumentWorkspace GetActiveController()
        {
            return this._workspace;
        }
    }

    /// <summary>
    /// 工程工作区及操作它的用户
    /// </summary>
    public class TempWorkSpace
    {
        public TempWorkSpace(IDocumentWorkspace workspace)
        {
            this.Workspace = workspace;
            // The program keeps no signed-in user.
            this.UserId = string.Empty;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// 操作用户的编号；没有登录用户时为空串
        /// </summary>
        public string UserId { get; private set; }
    }

    /// <summary>
    /// 用户信息
    /// </summary>
    public static class UserInfoService
    {
        /// <summary>
        /// 用户名：程序不保存登录用户，用户编号即为名称（没有时为空串）
        /// </summary>
        public static string GetUserName(string userId)
        {
            // A null id becomes the empty string; any other id, such as the empty one from
            // TempWorkSpace, is returned unchanged.
            return userId ?? string.Empty;
        }
    }
}
