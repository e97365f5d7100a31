using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Text;

namespace UmaLauncher
{
    /// <summary>
    /// Plays the launcher of UMA, the single-message player: starts UMA.exe (beside this program) in a process of its
    /// own with UMA's seven start options as given, then hands UMA's window "filename:" and the window title given
    /// (the message's name) and, for each line read, "language:" and the line. The end of input leaves UMA running.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Process uma = Process.Start(new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "UMA.exe",
                string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false });
            string text = "filename:" + args[4];
            while (Send(uma, text))
            {
                Console.WriteLine("Handed UMA " + text);
                string language = Console.ReadLine();
                if (language == null)
                {
                    break;
                }
                text = "language:" + language;
            }
        }

        /// <summary>
        /// Hands UMA's window the string as its WM_COPYDATA, once the window is there, as a line to UMA's pipe
        /// (005_UMA WindowMessage.ReceiveCopyData). False when UMA has ended.
        /// </summary>
        public static bool Send(Process uma, string text)
        {
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "UMA_" + uma.Id, PipeDirection.Out))
            {
                while (!uma.HasExited)
                {
                    try
                    {
                        pipe.Connect(1000);
                        byte[] line = Encoding.Default.GetBytes(text + "\n");
                        pipe.Write(line, 0, line.Length);
                        return true;
                    }
                    catch (TimeoutException)
                    {
                    }
                }
                return false;
            }
        }
    }
}
