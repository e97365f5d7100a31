using System;
using System.Threading;
using Lorvolin.CA.OutlookIntegrationCommon.Connection;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace MailClientAddIn
{
    /// <summary>
    /// Plays the mail client with the add-in loaded: connects to the assistant (CA) on the
    /// loopback port of CAOIServiceTcpPort, logs in, answers name look-ups from addressbook.csv and
    /// prints what the assistant sends. "MailClientAddIn call NUMBER" also asks the assistant to
    /// dial NUMBER once logged in. Enter (or the end of input) quits.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            AddIn addIn = new AddIn(AddIn.ReadAddressBook(AppDomain.CurrentDomain.BaseDirectory + "addressbook.csv"));
            ManualResetEvent loggedIn = new ManualResetEvent(false);
            addIn.AccountManager.LoginStatusChanged += status => { Console.WriteLine("Login status: " + status); loggedIn.Set(); };
            addIn.AccountManager.LicenseTypeChanged += license => Console.WriteLine("Licence: " + license);
            DataConnectorManager.Instance.LoginConnector.NotifyConnectionStateChangedEvent += state => Console.WriteLine("Connection: " + state);
            DataConnectorManager.Instance.LoginConnector.NotifyPushEvent += (name, values) => Console.WriteLine("From the assistant: " + name + " " + string.Join(", ", values));
            addIn.Start();

            if (args.Length == 2 && args[0] == "call" && loggedIn.WaitOne(15000))
            {
                addIn.Controller.Service.MakeCall(0, PhoneType.External, args[1], string.Empty);
                Console.WriteLine("Asked the assistant to call " + args[1]);
            }

            Console.ReadLine();
            addIn.Stop();
        }
    }
}
