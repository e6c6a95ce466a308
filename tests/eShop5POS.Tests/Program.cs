using System;
using System.Reflection;
using System.Threading;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The POS process of a test (PosRun): runs one test method on a UI thread of its own, as
    /// `mono eShop5POS.Tests.exe Class Method` in the test's start folder; exit code 0 is a pass.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int code = 1;
            var ui = new Thread(() =>
            {
                try
                {
                    Type type = typeof(Program).Assembly.GetType(args[0], true);
                    type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
                    code = 0;
                }
                catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
                catch (Exception e) { Console.WriteLine(e); }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            Console.Out.Flush();
            Environment.Exit(code);
            return code;
        }
    }
}
