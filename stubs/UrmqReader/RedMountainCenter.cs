// Stands in for the 红山一卡通 data centre that the POS's 红山卡 pay (Device/Red_Mountain.cs) reaches over
// TCP at sxebakPOS.ini [MB102] centerAdr:centerPort. The card reader (stubs/UrmqReader/UrmqReader.c)
// builds the requests and the POS carries them over, one a connection, as the reader's 512-byte buffer
// whose text ends at the first NUL: "BLK" card terminal amount asks whether the card may pay, answered
// BLK00, or BLK01 for a card on the centre's blacklist; "TOL" card terminal amount balance time uploads
// a debit, which the centre keeps, answered TOL00. A request it can't read gets its type and 99. Each
// answer ends in a NUL, where the reader stops reading. Start(port) starts it on 127.0.0.1.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    public static class RedMountainCenter
    {
        public class Upload
        {
            public string Card, Terminal, Time;
            public decimal Amount, Balance;
        }

        /// <summary>The card numbers the centre refuses.</summary>
        public static readonly HashSet<string> Blacklist = new HashSet<string>();
        public static readonly List<Upload> Uploads = new List<Upload>();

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
                        var frame = new byte[512];
                        int n = 0, got;
                        while (n < frame.Length && (got = s.Read(frame, n, frame.Length - n)) > 0) n += got;
                        if (n == 0) continue;                               // the POS's connection test
                        byte[] answer = Encoding.ASCII.GetBytes(Answer(Encoding.ASCII.GetString(frame, 0, n).Split('\0')[0]) + "\0");
                        s.Write(answer, 0, answer.Length);
                    }
            }) { IsBackground = true }.Start();
        }

        static string Answer(string request)
        {
            string type = request.Length < 3 ? request : request.Substring(0, 3);
            long amount, balance;
            lock (Uploads)
            {
                if (type == "BLK" && request.Length == 43)
                    return type + (Blacklist.Contains(request.Substring(3, 16).Trim()) ? "01" : "00");
                if (type == "TOL" && request.Length == 65 && long.TryParse(request.Substring(35, 8), out amount) && long.TryParse(request.Substring(43, 8), out balance))
                {
                    Uploads.Add(new Upload { Card = request.Substring(3, 16).Trim(), Terminal = request.Substring(19, 16), Amount = amount / 100m, Balance = balance / 100m, Time = request.Substring(51) });
                    return type + "00";
                }
            }
            return type + "99";
        }
    }
}
