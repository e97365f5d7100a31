using System;
using System.Windows.Forms;
using System.ServiceModel;
using Lorvolin.CA.OutlookIntegrationServiceConnection;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceHost
{
    public class CAOIServiceHost : Form
    {
        /// <summary>
        /// Minutes, shared by all four timeouts.
        /// </summary>
        const int timeOut = 2;
        private System.ComponentModel.IContainer components;
        private ServiceHost host;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 128);
            this.Name = "ServiceHoster";
            this.Text = "ServiceHoster";
            this.ResumeLayout(false);
        }

        public CAOIServiceHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The instance serves every call, so its type must be configured for single instancing, or
        /// ServiceHost throws.
        /// </summary>
        public CAOIServiceHost(CAOIService caoiService)
        {
            InitializeComponent();
            try
            {
                //Start Named Pipe Server for Service Connection from Outlook Plugin
                this.host = new ServiceHost(caoiService);
                NetNamedPipeBinding namedPipeBinding = new NetNamedPipeBinding();
                namedPipeBinding.MaxBufferPoolSize = 2147483647;
                // With the default buffered transfer mode this must equal MaxReceivedMessageSize,
                // or opening fails.
                namedPipeBinding.MaxBufferSize = Int32.MaxValue;
                namedPipeBinding.MaxReceivedMessageSize = 2147483647;
                namedPipeBinding.SendTimeout = TimeSpan.FromMinutes(timeOut);
                //If a connection was inactive for TimeSpan, throw the timeOut exception, for example:delete 1000 mails, so that, the service is busy and connection is inactive for 2 minutes.
                namedPipeBinding.ReceiveTimeout = TimeSpan.FromMinutes(timeOut);
                host.AddServiceEndpoint(typeof(ICAOIService), namedPipeBinding, "net.pipe://localhost/CAOIServiceConnection");
                //The same service on a loopback TCP port (a setting), where named pipes cannot be served (Mono).
                NetTcpBinding tcpBinding = CAOIServiceAddress.CreateTcpBinding();
                tcpBinding.SendTimeout = TimeSpan.FromMinutes(timeOut);
                tcpBinding.ReceiveTimeout = TimeSpan.FromMinutes(timeOut);
                host.AddServiceEndpoint(typeof(ICAOIService), tcpBinding, CAOIServiceAddress.Tcp);
                host.OpenTimeout = TimeSpan.FromMinutes(timeOut);
                //Indicate how long to wait for a channel to close
                host.CloseTimeout = TimeSpan.FromMinutes(timeOut);
                //open host for client request.
                host.Open();
                // Mono's transaction-flow listener leaves its own TransactionScope as this thread's ambient transaction and
                // completes it when the host is shut down (a lost link); every later database open on this thread then failed.
                System.Transactions.Transaction.Current = null;
            }
            catch (Exception ex)
            {
                // Abort, not Close, since a host that failed to open cannot close gracefully; the
                // failure is then passed on to the caller.
                Shutdown();
                Console.WriteLine("{0}-{1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                throw;
            }
        }

        public void Shutdown()
        {
            if (this.host != null)
            {
                this.host.Abort();
                // Cleared so repeated calls do nothing.
                this.host = null;
            }
        }
    }
}
