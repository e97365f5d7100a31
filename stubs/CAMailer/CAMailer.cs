// Stand-in for the external mailer CA_Mailer.exe, which 001 (Common/MailerInterface.cs) starts to open the mail
// client's new-message window or send a message. It can't be had here; this one records what it is asked to do.
// The request is one argument of five fields separated by '\n':
//   open-window flag ("True"/"False") \n subject \n recipients ("a*b*") \n attachments ("x*") \n body file (or empty)
// Each request is appended to CA_Mailer.log in the current directory (where the CA finds this program; or to the
// file named by CA_MAILER_LOG) as
// "open=...|subject=...|to=a;b|attach=x|body=<text of the body file>".
using System;
using System.IO;
using System.Text;

namespace CAMailer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string request = string.Join(" ", args);
            string[] fields = request.Split('\n');
            string Field(int i) => i < fields.Length ? fields[i] : string.Empty;

            string body = string.Empty;
            string bodyFile = Field(4).Trim();
            if (bodyFile.Length > 0 && File.Exists(bodyFile))
                body = File.ReadAllText(bodyFile).Replace("\r", "").Replace("\n", "\\n");

            var record = new StringBuilder();
            record.Append("open=").Append(Field(0));
            record.Append("|subject=").Append(Field(1));
            record.Append("|to=").Append(Field(2).TrimEnd('*').Replace('*', ';'));
            record.Append("|attach=").Append(Field(3).TrimEnd('*').Replace('*', ';'));
            record.Append("|body=").Append(body);

            string log = Environment.GetEnvironmentVariable("CA_MAILER_LOG");
            if (string.IsNullOrEmpty(log))
                log = Path.Combine(Environment.CurrentDirectory, "CA_Mailer.log");
            File.AppendAllText(log, record + Environment.NewLine);
            Console.WriteLine(record);
            return 0;
        }
    }
}
