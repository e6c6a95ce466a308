// Stands in for the IC-card readers of the member cards (M1 contactless, SLE4442 and SLE4428
// memory cards) and the cards themselves: the cards keep what was written to them in IcCards.json
// beside the program. The card on the reader is named by its serial, asked at a prompt (or given by
// the environment variable ESHOP5POS_ICCARD); a serial not seen before is a blank card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Stubs.Devices
{
    public class IcCard
    {
        public string Serial { get; set; }
        /// <summary>M1, SLE4442 or SLE4428</summary>
        public string Kind { get; set; }
        /// <summary>the key the card was issued with; null for a blank card</summary>
        public string Key { get; set; }
        public string CardId { get; set; }
        public string Password { get; set; }
        public decimal Amount { get; set; }
        public int Number { get; set; }
    }

    public static class IcCardReader
    {
        static string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IcCards.json");
        static readonly object sync = new object();

        public static string FilePath { get { return filePath; } set { filePath = value; } }

        /// <summary>A reader sits on a serial port COM1 and up.</summary>
        public static bool IsPort(string port)
        {
            int n;
            return port != null && port.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && int.TryParse(port.Substring(3), out n) && n >= 1;
        }

        /// <summary>The card of <paramref name="kind"/> on the reader; null when there is none (or one of another kind).</summary>
        public static IcCard Find(string kind)
        {
            var serial = DevicePrompt.Ask("请将" + kind + "卡放到读卡器上", "ESHOP5POS_ICCARD");
            if (string.IsNullOrEmpty(serial)) return null;
            lock (sync)
            {
                var card = Load().FirstOrDefault(c => c.Serial == serial) ?? new IcCard { Serial = serial, Kind = kind };
                return card.Kind == kind ? card : null;
            }
        }

        public static void Save(IcCard card)
        {
            lock (sync)
            {
                var cards = Load();
                cards.RemoveAll(c => c.Serial == card.Serial);
                cards.Add(card);
                File.WriteAllText(filePath, JsonConvert.SerializeObject(cards, Formatting.Indented));
            }
        }

        static List<IcCard> Load()
        {
            return (File.Exists(filePath) ? JsonConvert.DeserializeObject<List<IcCard>>(File.ReadAllText(filePath)) : null) ?? new List<IcCard>();
        }
    }
}
