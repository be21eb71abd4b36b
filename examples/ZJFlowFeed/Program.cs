/*
 * Reads trade-date and file-path pairs from the command line, decodes each file as back-to-back
 * fixed-size records, and groups the rows by stock code for printing. One unmanaged buffer is
 * reused to turn each record's bytes into a ZJFlowItem, which is then copied into a
 * ZJFlowValueItem stamped with the pair's date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BRITEZA.RENRILIN.AddIns;

namespace ZJFlowFeed
{
    /// <summary>
    /// Reads one feed file of 57-byte ZJFlowItem records per trading day and prints each stock's
    /// series: ZJFlowFeed TRADEDATE FEEDFILE [TRADEDATE FEEDFILE ...]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            List<ZJFlowValue> values = new List<ZJFlowValue>();
            // The dictionary finds a code's series, while the list keeps codes in first-seen
            // order, which is the order they are printed in.
            Dictionary<string, ZJFlowValue> byCode = new Dictionary<string, ZJFlowValue>();
            int size = Marshal.SizeOf(typeof(ZJFlowItem));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Arguments are taken two at a time, and an odd last argument has no file, so it
                // is skipped.
                for (int a = 0; a + 1 < args.Length; a += 2)
                {
                    int tradedate = int.Parse(args[a]);
                    byte[] data = File.ReadAllBytes(args[a + 1]);
                    // A partial tail is skipped: a 120-byte file yields records at offsets 0 and
                    // 57 and drops the last 6 bytes.
                    for (int offset = 0; offset + size <= data.Length; offset += size)
                    {
                        Marshal.Copy(data, offset, buffer, size);
                        ZJFlowItem record = (ZJFlowItem)Marshal.PtrToStructure(buffer, typeof(ZJFlowItem));

                        ZJFlowValueItem item = new ZJFlowValueItem();
                        item.TradeDate = tradedate;
                        item.Exchange = record.Exchange;
                        // Only trailing zero bytes are trimmed, so zero-padded codes match the
                        // same code from other files.
                        item.StockCode = Encoding.ASCII.GetString(record.StockCode).TrimEnd('\0');
                        item.Total = record.Total;
                        item.Volumn = record.Volumn;
                        item.AvgVolumn = record.AvgVolumn;
                        item.Btdds = record.Btdds;
                        item.Bdds = record.Bdds;
                        item.Bzds = record.Bzds;
                        item.Bxds = record.Bxds;
                        item.Stdds = record.Stdds;
                        item.Sdds = record.Sdds;
                        item.Szds = record.Szds;
                        item.Sxds = record.Sxds;

                        ZJFlowValue value;
                        if (!byCode.TryGetValue(item.StockCode, out value))
                        {
                            value = new ZJFlowValue();
                            value.StockCode = item.StockCode;
                            value.Items = new List<ZJFlowValueItem>();
                            byCode.Add(value.StockCode, value);
                            values.Add(value);
                        }
                        // Rows follow argument order rather than date order, and a repeated code
                        // on one date adds another row.
                        value.Items.Add(item);
                        value.ItemCount = value.Items.Count;
                    }
                }
            }
            finally
            {
                // This also runs when parsing the date or reading the file throws.
                Marshal.FreeHGlobal(buffer);
            }

            foreach (ZJFlowValue value in values)
            {
                Console.WriteLine("{0} {1}", value.StockCode, value.ItemCount);
                foreach (ZJFlowValueItem item in value.Items)
                {
                    // The invariant culture keeps the decimal separator in Total a period.
                    Console.WriteLine(string.Join(" ", item.TradeDate, item.Exchange,
                        item.Total.ToString(CultureInfo.InvariantCulture), item.Volumn, item.AvgVolumn,
                        item.Btdds, item.Bdds, item.Bzds, item.Bxds, item.Stdds, item.Sdds, item.Szds, item.Sxds));
                }
            }
        }
    }
}
