namespace Components.CCustomTabControl
{
    public class TabProperties
    {
        public TabCategorize TabType;
        public string Text;
        public bool Enabled = true;
        public int Index = -1;
    }
}
