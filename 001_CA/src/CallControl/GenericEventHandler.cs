namespace CA.Main
{
    /// <summary>
    /// A method with no arguments, posted to a window's thread with BeginInvoke.
    /// </summary>
    public delegate void GenericEventHandler();
}
