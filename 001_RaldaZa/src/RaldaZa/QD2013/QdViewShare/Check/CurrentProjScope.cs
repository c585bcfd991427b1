namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// The project-scope check options the check on close (工程.关闭) reads. Nothing in the program
    /// sets them, so they keep their defaults: no forced check, the bill, main-material and
    /// material pages checked, no project-scope step pending.
    /// </summary>
    public static class CurrentProjScope
    {
        private static bool _needCheck;
        private static bool _checkoption6 = true;
        private static bool _checkoption8 = true;
        private static bool _checkoption9 = true;
        private static bool _needCurrentProjScopeStep;

        /// <summary>
        /// Check whatever page shows the project.
        /// </summary>
        public static bool NeedCheck
        {
            get { return _needCheck; }
            set { _needCheck = value; }
        }

        /// <summary>
        /// 检查清单计价表
        /// </summary>
        public static bool Checkoption6
        {
            get { return _checkoption6; }
            set { _checkoption6 = value; }
        }

        /// <summary>
        /// 检查主材表
        /// </summary>
        public static bool Checkoption8
        {
            get { return _checkoption8; }
            set { _checkoption8 = value; }
        }

        /// <summary>
        /// 检查材料表
        /// </summary>
        public static bool Checkoption9
        {
            get { return _checkoption9; }
            set { _checkoption9 = value; }
        }

        /// <summary>
        /// A project-scope step is pending: the errors found are not bound then.
        /// </summary>
        public static bool NeedCurrentProjScopeStep
        {
            get { return _needCurrentProjScopeStep; }
            set { _needCurrentProjScopeStep = value; }
        }
    }
}
