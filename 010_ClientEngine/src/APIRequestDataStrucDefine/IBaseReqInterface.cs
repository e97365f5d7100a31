namespace ClientEngine.APIRequestDataStrucDefine
{
    /// <summary>
    /// A request kept in the API queue (CAPIReqController) until the requests ahead of it are
    /// answered.
    /// </summary>
    public interface IBaseReqInterface
    {
        /// <summary>
        /// Sends the request; false when it could not be sent.
        /// </summary>
        bool MakeCSTACall();
    }
}
