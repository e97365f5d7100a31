namespace WindowUtility
{
    /// <summary>
    /// Navigation state of the phone display as the engine's LCD frames report it (header bytes 2
    /// to 6): list state, line and data counts, cursor line and offset.
    /// </summary>
    public class CNavState
    {
        public enum CON_NAV { END = 0, START = 1 }

        private CON_NAV mNavState = CON_NAV.END;
        private int mLineCount;
        private int mDataCount;
        private int mCurPos;
        private int mOffset;

        public void SetNavState(CON_NAV in_state) { mNavState = in_state; }
        public CON_NAV GetNavState() { return mNavState; }
        public void SetLineCount(int in_count) { mLineCount = in_count; }
        public void SetDataCount(int in_count) { mDataCount = in_count; }
        public void SetCurPos(int in_line) { mCurPos = in_line; }
        public int GetCurPos() { return mCurPos; }
        public void SetOffset(int in_offset) { mOffset = in_offset; }
    }
}
