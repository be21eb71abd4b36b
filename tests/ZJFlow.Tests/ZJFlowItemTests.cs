/*
 * Builds one 57-byte record by hand with known values and marshals it into a ZJFlowItem to check
 * each field's offset. It then marshals the struct back and checks that the bytes match exactly.
 */
using System;
using System.Runtime.InteropServices;
using BRITEZA.RENRILIN.AddIns;
using Xunit;

namespace ZJFlow.Tests
{
    public class ZJFlowItemTests
    {
        [Fact]
        public void RecordMarshalsAtItsOffsetsBothWays()
        {
            byte[] record = new byte[57];
            record[0] = 2;
            // The trailing 9 after the zeros makes the comparison cover all 12 code bytes rather
            // than stopping at a zero.
            byte[] code = { (byte)'6', (byte)'0', (byte)'0', (byte)'0', (byte)'3', (byte)'6', 0, 0, 0, 0, 0, 9 };
            Array.Copy(code, 0, record, 1, 12);
            BitConverter.GetBytes(1234.5f).CopyTo(record, 13);
            // The ten ints 100 to 109 fill offsets 17, 21 and so on through 53, ending exactly at
            // byte 57.
            for (int i = 0; i < 10; i++)
                BitConverter.GetBytes(100 + i).CopyTo(record, 17 + 4 * i);

            Assert.Equal(57, Marshal.SizeOf(typeof(ZJFlowItem)));
            IntPtr buffer = Marshal.AllocHGlobal(57);
            try
            {
                Marshal.Copy(record, 0, buffer, 57);
                ZJFlowItem item = (ZJFlowItem)Marshal.PtrToStructure(buffer, typeof(ZJFlowItem));

                Assert.Equal(2, item.Exchange);
                Assert.Equal(code, item.StockCode);
                Assert.Equal(1234.5f, item.Total);
                Assert.Equal(new[] { 100, 101, 102, 103, 104, 105, 106, 107, 108, 109 },
                    new[] { item.Volumn, item.AvgVolumn, item.Btdds, item.Bdds, item.Bzds,
                        item.Bxds, item.Stdds, item.Sdds, item.Szds, item.Sxds });

                // Zeroing the buffer first means any byte that StructureToPtr misses shows up as a
                // mismatch.
                Marshal.Copy(new byte[57], 0, buffer, 57);
                Marshal.StructureToPtr(item, buffer, false);
                byte[] written = new byte[57];
                Marshal.Copy(buffer, written, 0, 57);
                Assert.Equal(record, written);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
