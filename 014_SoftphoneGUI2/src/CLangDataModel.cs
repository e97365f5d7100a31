namespace SoftphoneGUI2
{
    /// <summary>
    /// Two language texts as the DataContext of a speed-dial key, for its template to bind.
    /// </summary>
    public class CLangDataModel<T1, T2>
    {
        public CLangDataModel(T1 in_value1, T2 in_value2)
        {
            Value1 = in_value1;
            Value2 = in_value2;
        }

        public T1 Value1 { get; private set; }
        public T2 Value2 { get; private set; }
    }
}
