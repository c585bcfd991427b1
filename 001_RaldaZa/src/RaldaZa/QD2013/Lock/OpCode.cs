namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// The id checks that JjLock32.DoCommand and JjLock64.DoCommand pass to the lock library.
    /// </summary>
    internal enum OpCode
    {
        /// <summary>
        /// The opened lock holds the id (#13 ExistId).
        /// </summary>
        ExistAdminLock,

        /// <summary>
        /// A valid registration of the id is present (#2 CheckValidRegInfo).
        /// </summary>
        IsNormalUse,

        /// <summary>
        /// The single-user licence of the id opens (#10 OpenId).
        /// </summary>
        DoCheckOpenId,
    }
}
