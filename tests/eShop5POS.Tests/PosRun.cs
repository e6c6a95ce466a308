using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Runs a POS test in a process of its own, as the program runs: the POS keeps its databases,
    /// settings and logs beside its start file (Application.StartupPath), so each test gets a fresh
    /// folder holding a copy of the build output, an Application.xml pointing at a fresh back-office
    /// stand-in (stubs/BackOffice) on a free port of 127.0.0.1, and runs as
    /// `mono eShop5POS.Tests.exe Class Method` there. A test starts with `if (PosRun.Parent()) return;`:
    /// in the xunit process that runs the test in the child and returns true; in the child it
    /// returns false and the test's body runs.
    /// </summary>
    public static class PosRun
    {
        public static bool InChild => Environment.GetEnvironmentVariable("ESHOP5POS_CHILD") == "1";

        static readonly object BuildLock = new object();
        static bool _built;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Parent([CallerMemberName] string method = null)
        {
            if (InChild) return false;
            Type type = new StackFrame(1).GetMethod().DeclaringType;
            if (!Run(type, method, true, false)) Run(type, method, false, false);
            return true;
        }

        /// <summary>
        /// As Parent, with the PayServer stand-in (stubs/PayServer) started beside the back office on a
        /// loopback address of the run's own at the POS's fixed port 18911; the POS process finds that
        /// address in PayServerHost and the server's trades in PayServerTrades().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentWithPayServer([CallerMemberName] string method = null)
        {
            if (InChild) return false;
            Type type = new StackFrame(1).GetMethod().DeclaringType;
            if (!Run(type, method, true, true)) Run(type, method, false, true);
            return true;
        }

        /// <summary>In the POS process: the back office's address, as Application.xml gives it (ends in '/').</summary>
        public static string BackOfficeUrl => System.Xml.Linq.XDocument.Load("Application.xml").Root.Element("ServerUrl").Value;

        public static string PayServerHost => Environment.GetEnvironmentVariable("ESHOP5POS_PAYSERVER");

        public static string PayServerTrades(string host = null) => Path.Combine(Path.GetTempPath(), "payserver-" + (host ?? PayServerHost) + ".json");

        /// <summary>
        /// Runs the test's POS process once, in a fresh folder with a fresh back office. Returns false
        /// only when rerun is allowed and the process ended by a runtime crash signal, which Mono 6.8's
        /// collector can cause in any POS process (README, "Mono's collector"); such a run is made once more.
        /// </summary>
        static bool Run(Type type, string method, bool rerun, bool payServer)
        {
            string root = RepoRoot();
            BuildBackOffice(root);
            string payHost = null;
            Process pay = null;
            if (payServer)
            {
                Dotnet(root, "build stubs/PayServer/PayServer.csproj -v q -nologo", 300000);
                var random = new Random();
                payHost = "127.0." + random.Next(1, 255) + "." + random.Next(2, 255);
                var payOut = new StringBuilder();
                pay = Start("dotnet", "stubs/PayServer/bin/Debug/net10.0/PayServer.dll --host " + payHost + " --port 18911 --data \"" + PayServerTrades(payHost) + "\"", root, payOut);
                WaitForPort(pay, 18911, payOut, payHost);
            }
            int port = FreePort();
            string work = Path.Combine(Path.GetTempPath(), "pos-" + method + "-" + port);
            if (Directory.Exists(work)) Directory.Delete(work, true);
            CopyDir(AppDomain.CurrentDomain.BaseDirectory, work);
            File.WriteAllText(Path.Combine(work, "Application.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<applicationConfig>\n  <ServerUrl>http://127.0.0.1:" + port +
                "/</ServerUrl>\n  <BranchNo>0001</BranchNo>\n  <PosId>01</PosId>\n</applicationConfig>\n");
            var serverOut = new StringBuilder();
            Process server = Start("dotnet", "\"" + Path.Combine(root, "stubs/BackOffice/bin/Debug/net10.0/BackOffice.dll") +
                "\" --port " + port + " --data \"" + Path.Combine(work, "backoffice") + "\"", root, serverOut);
            try
            {
                WaitForPort(server, port, serverOut);
                var output = new StringBuilder();
                Process child = Start("mono", "--debug eShop5POS.Tests.exe " + type.FullName + " " + method, work, output, true, payHost);
                if (!child.WaitForExit(240000))
                {
                    Process.Start("kill", "-QUIT " + child.Id).WaitForExit();   // Mono prints every thread's stack
                    Thread.Sleep(2000);
                    child.Kill();
                    Assert.Fail("the POS process did not end in time:\n" + output);
                }
                child.WaitForExit();
                if (rerun && new[] { 4, 6, 7, 8, 11 }.Contains(child.ExitCode - 128))   // SIGILL, SIGABRT, SIGBUS, SIGFPE, SIGSEGV
                {
                    Console.Error.WriteLine("PosRun: the POS process of " + type.Name + "." + method + " ended by signal " + (child.ExitCode - 128) +
                        " (a runtime crash); running it once more");
                    return false;
                }
                Assert.True(child.ExitCode == 0, "the POS process failed" + (rerun ? "" : " (its second run; the first ended by a runtime crash)") + ":\n" + output + "\nthe back office said:\n" + serverOut);
            }
            finally
            {
                if (!server.HasExited) server.Kill();
                if (pay != null && !pay.HasExited) pay.Kill();
                if (pay != null) File.Delete(PayServerTrades(payHost));
            }
            Directory.Delete(work, true);
            return true;
        }

        /// <summary>Builds the back-office stand-in once for the whole test run.</summary>
        public static void BuildBackOffice(string root)
        {
            lock (BuildLock)
            {
                if (!_built) Dotnet(root, "build stubs/BackOffice/BackOffice.csproj -v q -nologo", 300000);
                _built = true;
            }
        }

        public static string RepoRoot([CallerFilePath] string file = null) => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));

        static readonly System.Collections.Generic.HashSet<int> Taken = new System.Collections.Generic.HashSet<int>();

        /// <summary>A free port of 127.0.0.1 that no other test of this run has been given.</summary>
        public static int FreePort()
        {
            lock (Taken)
                while (true)
                {
                    var l = new TcpListener(IPAddress.Loopback, 0);
                    l.Start();
                    int port = ((IPEndPoint)l.LocalEndpoint).Port;
                    l.Stop();
                    if (Taken.Add(port)) return port;
                }
        }

        public static void Dotnet(string root, string args, int timeout)
        {
            var output = new StringBuilder();
            lock (BuildLock)   // one build at a time: tests of several classes build the same stand-ins
            {
                Process p = Start("dotnet", args, root, output);
                Assert.True(p.WaitForExit(timeout) && p.ExitCode == 0, "dotnet " + args + " failed:\n" + output);
            }
        }

        public static Process Start(string file, string args, string dir, StringBuilder output, bool child = false, string payHost = null)
        {
            var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (child)
            {
                psi.EnvironmentVariables["ESHOP5POS_CHILD"] = "1";
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                if (payHost != null) psi.EnvironmentVariables["ESHOP5POS_PAYSERVER"] = payHost;
            }
            var p = new Process { StartInfo = psi };
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        /// <summary>
        /// Waits until the server says it listens on the port. A connect to a free port of the
        /// ephemeral range can meet itself on Linux and succeed, holding the port the server wants.
        /// </summary>
        public static void WaitForPort(Process server, int port, StringBuilder output, string host = "127.0.0.1")
        {
            for (int i = 0; i < 600 && !server.HasExited; i++, Thread.Sleep(100))
                lock (output)
                    if (output.ToString().Contains("listening on http://" + host + ":" + port + "/")) return;
            Assert.Fail("the server did not listen on " + host + ":" + port + ":\n" + output);
        }

        static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }
}
