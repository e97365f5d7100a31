// Stand-in phone system (stands in for the PBX and its CA-server side, which can't be had here).
//   mono PhoneSystem.exe <port> [datafile] [controlport]
// Listens on 127.0.0.1:<port> for the CSTA adapter stand-in, reads its extensions and lists from datafile
// (phonesystem.txt beside the program by default) and takes the commands of Commands.cs on standard input and,
// when given, on 127.0.0.1:<controlport>.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PhoneSystem
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PhoneSystem.exe <port> [datafile] [controlport]");
                return 2;
            }
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phonesystem.txt");
            var pbx = new Pbx(PbxData.Load(file));
            pbx.Listen(port);
            int control;
            if (args.Length > 2 && int.TryParse(args[2], out control))
                ListenControl(pbx, control);
            Console.WriteLine("phone system on 127.0.0.1:" + port + " (" + file + ")");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                    break;
                if (line.Trim().Length > 0)
                    Console.WriteLine(Commands.Run(pbx, line));
            }
            // Without a console (started in the background) keep serving.
            if (line == null)
                Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void ListenControl(Pbx pbx, int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try
                        {
                            var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                            var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                            string line;
                            while ((line = reader.ReadLine()) != null)
                                writer.WriteLine(Commands.Run(pbx, line));
                        }
                        catch (Exception)
                        {
                        }
                        client.Close();
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
