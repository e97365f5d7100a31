using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>The stand-in phone system (stubs/PhoneSystem), started on free loopback ports for one test.</summary>
public sealed class PhoneSystemProcess : IDisposable
{
    readonly Process m_Process;
    readonly TcpClient m_Control;
    readonly StreamReader m_ControlReader;
    readonly StreamWriter m_ControlWriter;
    public readonly int Port;
    /// <summary>The lines the stand-in has written to its console so far (what the far party hears, e.g. tones).</summary>
    public readonly List<string> Output = new List<string>();

    public PhoneSystemProcess()
    {
        string dir = EngineClient.BinDirectory;
        Port = FreePort();
        int control = FreePort();
        var start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3}", Path.Combine(dir, "PhoneSystem.exe"), Port, Path.Combine(dir, "phonesystem.txt"), control))
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        m_Process = Process.Start(start);
        var ready = new ManualResetEvent(false);
        m_Process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("phone system on")) ready.Set(); if (e.Data != null) lock (Output) Output.Add(e.Data); };
        m_Process.BeginOutputReadLine();
        Assert.True(ready.WaitOne(20000), "the stand-in phone system did not start");
        m_Control = new TcpClient("127.0.0.1", control);
        m_ControlReader = new StreamReader(m_Control.GetStream());
        m_ControlWriter = new StreamWriter(m_Control.GetStream()) { AutoFlush = true };
        m_Control.ReceiveTimeout = 10000;
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>A control command (the far party's side); returns the stand-in's "ok ..." answer.</summary>
    public string Command(string line)
    {
        m_ControlWriter.WriteLine(line);
        string answer = m_ControlReader.ReadLine();
        Assert.StartsWith("ok", answer);
        return answer;
    }

    public void Dispose()
    {
        m_Control.Close();
        try
        {
            m_Process.Kill();
        }
        catch (InvalidOperationException)
        {
        }
    }
}

/// <summary>
/// One client program as 001_CA runs the engine: initCallBack, every result and event delegate registered, static
/// requests on CClientEngineClientIF. Each client lives in its own AppDomain, since the engine and the library keep
/// their state in statics; answers come back to the test as JSON.
/// </summary>
public sealed class EngineClient : MarshalByRefObject
{
    static readonly JsonSerializerSettings Json = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Converters = { new StringEnumConverter() } };
    readonly List<KeyValuePair<string, string>> m_Answers = new List<KeyValuePair<string, string>>();

    public static string BinDirectory
    {
        get { return Path.GetDirectoryName(new Uri(typeof(EngineClient).Assembly.CodeBase).LocalPath); }
    }

    /// <summary>Starts a client in a new AppDomain.</summary>
    public static Handle Start(string name)
    {
        AppDomain domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = BinDirectory });
        var client = (EngineClient)domain.CreateInstanceAndUnwrap(typeof(EngineClient).Assembly.FullName, typeof(EngineClient).FullName);
        client.Init();
        return new Handle(domain, client);
    }

    public override object InitializeLifetimeService()
    {
        return null;
    }

    void Init()
    {
        CClientEngineClientIF.initCallBack();
        foreach (MethodInfo setter in typeof(CClientEngineClientIF).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            ParameterInfo[] parameters = setter.GetParameters();
            if (parameters.Length != 1 || !typeof(Delegate).IsAssignableFrom(parameters[0].ParameterType))
                continue;
            Type type = parameters[0].ParameterType;
            ParameterInfo[] args = type.GetMethod("Invoke").GetParameters();
            if (args.Length != 1)
                continue;
            ParameterExpression arg = Expression.Parameter(args[0].ParameterType);
            Expression body = Expression.Call(Expression.Constant(this), typeof(EngineClient).GetMethod("Record"), Expression.Constant(setter.Name), Expression.Convert(arg, typeof(object)));
            setter.Invoke(null, new object[] { Expression.Lambda(type, body, arg).Compile() });
        }
    }

    public void Record(string name, object answer)
    {
        string json;
        try
        {
            json = JsonConvert.SerializeObject(answer, Json);
        }
        catch (Exception ex)
        {
            json = JsonConvert.SerializeObject(new { error = ex.Message });
        }
        lock (m_Answers)
        {
            m_Answers.Add(new KeyValuePair<string, string>(name, json));
            Monitor.PulseAll(m_Answers);
        }
    }

    /// <summary>Calls a static request of CClientEngineClientIF, the overload chosen by the argument types.</summary>
    public object Call(string request, object[] args)
    {
        MethodInfo method = typeof(CClientEngineClientIF).GetMethod(request, args.Select(a => a.GetType()).ToArray());
        return method.Invoke(null, args);
    }

    /// <summary>Calls a request whose arguments come as JSON, each read as its parameter's type (the engine's data
    /// classes do not cross AppDomains).</summary>
    public object CallJson(string request, string[] args)
    {
        MethodInfo method = typeof(CClientEngineClientIF).GetMethods().Single(m => m.Name == request && m.GetParameters().Length == args.Length);
        return method.Invoke(null, method.GetParameters().Select((p, i) => JsonConvert.DeserializeObject(args[i], p.ParameterType)).ToArray());
    }

    /// <summary>Takes the first answer given to the delegate registered by setter, waiting for it.</summary>
    public string Next(string setter, int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        lock (m_Answers)
        {
            while (true)
            {
                int i = m_Answers.FindIndex(a => a.Key == setter);
                if (i >= 0)
                {
                    string json = m_Answers[i].Value;
                    m_Answers.RemoveAt(i);
                    return json;
                }
                TimeSpan left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(m_Answers, left))
                    throw new TimeoutException("no " + setter);
            }
        }
    }

    /// <summary>What 001's acquisition gives the engine before its monitor starts, and the engine decodes line
    /// states with: the PBX type (of the system information) and the own PBX's extension list.</summary>
    public void Acquire()
    {
        Assert.True(CClientEngineClientIF.GetSystemInformation());
        CDataStrucPBXEvent.SetPBXType(JsonConvert.DeserializeObject<CDataStrucPBXControl.GetSystemInformation>(Next("GetSystemInformation_Result", 15000), Json).pbxType);
        Assert.True(CClientEngineClientIF.GetExtensionGroupMember(-1));
        CClientEngineClientIF.RegisterDeviceExtension(JsonConvert.DeserializeObject<CDataStructGetListMember.GetExtensionGroupMember>(Next("GetExtensionGroupMember_Result", 15000), Json).listExtensionGroupMemberList, CDataStrucServerInfor.serverType.ownServer);
    }

    public void Close()
    {
        KXCstaAPI.CSTA_APIAdapter.Disconnect();
    }

    /// <summary>The test's side of a client.</summary>
    public sealed class Handle : IDisposable
    {
        readonly AppDomain m_Domain;
        readonly EngineClient m_Client;

        public Handle(AppDomain domain, EngineClient client)
        {
            m_Domain = domain;
            m_Client = client;
        }

        public object Invoke(string request, params object[] args)
        {
            return m_Client.Call(request, args);
        }

        public bool Call(string request, params object[] args)
        {
            return (bool)m_Client.Call(request, args);
        }

        public bool CallJson(string request, params object[] args)
        {
            return (bool)m_Client.CallJson(request, args.Select(a => JsonConvert.SerializeObject(a)).ToArray());
        }

        public JObject Next(string setter)
        {
            return JObject.Parse(m_Client.Next(setter, 15000));
        }

        /// <summary>Logs ext in at the stand-in, acquires what the engine needs and monitors its device; returns the
        /// login answer.</summary>
        public JObject Login(PhoneSystemProcess pbx, string ext, string password)
        {
            Assert.True(Call("CALogin", ext, password, CDataStrucMain.AppTitle.CA, "127.0.0.1", pbx.Port, 0));
            JObject login = Next("CALogin_Result");
            if ((string)login["enumLoginResult"] == "PBXConnected")
            {
                m_Client.Acquire();
                Assert.True(Call("StartMonitor", ext));
                Assert.Equal("RequestComplete", (string)Next("StartMonitor_Result")["reqResult"]);
            }
            return login;
        }

        public void Dispose()
        {
            m_Client.Close();
            try
            {
                AppDomain.Unload(m_Domain);
            }
            catch (CannotUnloadAppDomainException)
            {
            }
        }
    }
}
