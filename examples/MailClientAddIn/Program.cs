using System;
using System.Collections;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Xml;
using Lorvolin.CA.OutlookIntegrationCommon.Connection;
using Lorvolin.CA.OutlookIntegrationCommon.RibbonXControls;

namespace MailClientAddIn
{
    /// <summary>
    /// Plays the mail client with the add-in loaded: connects to the assistant (CA) on the
    /// loopback port of CAOIServiceTcpPort, logs in, answers name look-ups from addressbook.csv and
    /// prints what the assistant sends. Then it does what a mail user asks, given as its arguments
    /// and then one a line: "call NUMBER" asks the assistant to dial NUMBER, "menu ADDRESS" shows
    /// the context menu of a mail's sender (ribbon XML), "click BUTTON" clicks a button of that
    /// menu. An empty line (or the end of input) quits.
    /// </summary>
    public static class Program
    {
        private static XmlDocument menu = new XmlDocument();

        public static void Main(string[] args)
        {
            AddIn addIn = new AddIn(AddIn.ReadAddressBook(AppDomain.CurrentDomain.BaseDirectory + "addressbook.csv"));
            ManualResetEvent loggedIn = new ManualResetEvent(false);
            addIn.AccountManager.LoginStatusChanged += status => { Console.WriteLine("Login status: " + status); loggedIn.Set(); };
            addIn.AccountManager.LicenseTypeChanged += license => Console.WriteLine("Licence: " + license);
            DataConnectorManager.Instance.LoginConnector.NotifyConnectionStateChangedEvent += state => Console.WriteLine("Connection: " + state);
            DataConnectorManager.Instance.LoginConnector.NotifyPushEvent += (name, values) => Console.WriteLine("From the assistant: " + name + " " + Show(values));
            addIn.Start();

            if (args.Length > 0 && loggedIn.WaitOne(15000))
            {
                Command(addIn, string.Join(" ", args));
            }

            for (string line = Console.ReadLine(); !string.IsNullOrEmpty(line); line = Console.ReadLine())
            {
                Command(addIn, line);
            }
            addIn.Stop();
        }

        public static void Command(AddIn addIn, string line)
        {
            string[] words = line.Split(new[] { ' ' }, 2);
            if (words[0] == "call" && words.Length == 2)
            {
                Console.WriteLine("Asked the assistant to call " + words[1]);
                addIn.Call(words[1]);
            }
            else if (words[0] == "menu" && words.Length == 2)
            {
                MailAddress sender;
                try
                {
                    sender = new MailAddress(words[1]);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
                {
                    Console.WriteLine(words[1] + " is not a mail address");
                    return;
                }
                menu.LoadXml(((RibbonContactMenu)addIn.ContactMenuManager.PopulateContactMenu(sender)).GetContent());
                Console.WriteLine(menu.OuterXml);
            }
            else if (words[0] == "click" && words.Length == 2)
            {
                // The mail client calls the add-in's onAction callback with the button's tag.
                XmlElement button = menu.SelectSingleNode("//*[@id='" + words[1] + "']") as XmlElement;
                if (button != null && button.GetAttribute("onAction") == RibbonXControls.CallRibbonMenuItemClick)
                {
                    Console.WriteLine("Asked the assistant to call " + button.GetAttribute("tag"));
                    addIn.CallRibbonMenuItemClicked(button.GetAttribute("tag"));
                }
            }
        }

        /// <summary>
        /// A value the assistant sent, as text: the members of its data, the items of its lists.
        /// </summary>
        private static string Show(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return Convert.ToString(value);
            }
            if (value is byte[])
            {
                return ((byte[])value).Length + " bytes";
            }
            if (value is IEnumerable)
            {
                return "[" + string.Join("; ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
            }
            return "{" + string.Join(", ", value.GetType().GetProperties().Select(p => p.Name + "=" + Show(p.GetValue(value, null)))) + "}";
        }
    }
}
