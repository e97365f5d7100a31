namespace CA.Main
{
    /// <summary>
    /// Call-control state of the shared data buffer.
    /// </summary>
    public static partial class CDataBuffer
    {
        /// <summary>Account code (feature digits and code) the user entered for the next call; used once.</summary>
        public static string strAccountCode = string.Empty;
    }
}
