namespace CA.Main
{
    /// <summary>Account code typed for the next call (function key / shortcut); CClsCallControl puts it in front of the number dialled and clears it.</summary>
    public static partial class CDataBuffer
    {
        public static string strAccountCode = string.Empty;
    }
}
