using System.Text;

namespace WindowUtility
{
    /// <summary>
    /// Turns the phone system's display bytes into text. The display character set is ANSI (code
    /// page 1252), like ipptext's lcd_charset_ansi; 0 shows as a space and 255 as the cursor block.
    /// </summary>
    public class CLcdCapture
    {
        public const char BLOCK = '\u2588';
        private static readonly Encoding mAnsi = Encoding.GetEncoding(1252);

        public string SPCharToUnicode(byte in_char)
        {
            if (in_char == 0)
                return " ";
            if (in_char == 255)
                return BLOCK.ToString();
            return mAnsi.GetString(new byte[] { in_char });
        }
    }
}
