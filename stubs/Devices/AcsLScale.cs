// Stands in for the ACS-L PC scale's service on the till (太航ACS-L/易衡PC秤), which the POS's driver
// (Commen/ACS_L.cs) reaches on TCP 127.0.0.1:1688: one frame a connection, STX + a two-digit command
// (+ its fields) + ETX CR LF, answered in the same frame with the command's code first. 10 reads the
// net weight on the stand-in scale's plate; another code (the setup form's display test, 17) answers
// "E" and the code. Start(port) plugs it in.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    public static class AcsLScale
    {
        const char Stx = '\u0002', Etx = '\u0003';

        public static void Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream s = client.GetStream();
                        var frame = new StringBuilder();
                        int b;
                        while ((b = s.ReadByte()) >= 0 && b != '\n') frame.Append((char)b);
                        byte[] answer = Encoding.ASCII.GetBytes(Stx + Answer(frame.ToString().Trim(Stx, Etx, '\r')) + Etx + "\r\n");
                        s.Write(answer, 0, answer.Length);
                    }
            }) { IsBackground = true }.Start();
        }

        /// <summary>10 reads the weight: "10" + the plate's net kg, then tare and state (S stable, Z zero, T tare) after commas.</summary>
        static string Answer(string frame)
        {
            string Kg(decimal v) => v.ToString("0.000", CultureInfo.InvariantCulture);
            if (!frame.StartsWith("10")) return "E" + frame.Substring(0, Math.Min(2, frame.Length));
            return "10" + Kg(StandInScale.Net) + "," + Kg(StandInScale.Tare) + ",S" + (StandInScale.IsZero ? "Z" : "") + (StandInScale.Tare != 0m ? "T" : "");
        }
    }
}
