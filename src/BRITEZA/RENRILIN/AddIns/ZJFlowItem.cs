/*
 * Holds capital-flow records for a stock in two shapes. ZJFlowItem is a packed, fixed-layout class
 * whose fields match a binary record, so it can be marshalled to and from unmanaged memory.
 * ZJFlowValue groups ZJFlowValueItem entries under one stock code. Each entry repeats ZJFlowItem's
 * figures, keeps the stock code as a string instead of bytes, and adds a trade date. None of the
 * classes validates its values or converts from one shape to the other.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace BRITEZA.RENRILIN.AddIns
{
    /// <summary>
    /// Sequential layout with Pack = 1 puts the fields back to back with no padding, in the order
    /// they are declared: 1 byte, 12 bytes, a 4-byte float and ten 4-byte ints, which gives 57
    /// bytes in all. Reordering, adding or retyping a field changes both the offsets and the size.
    /// CharSet has no effect because no field is a string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public class ZJFlowItem
    {
        [MarshalAs(UnmanagedType.I1)]
        byte exchange;

        /// <summary>
        /// SizeConst = 12 makes the marshaller copy exactly 12 bytes inline for this field, so the
        /// array must hold 12 elements to match the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        byte[] stockcode;

        /// <summary>
        /// Stored as a 4-byte single-precision float, so large totals keep only about seven
        /// significant digits.
        /// </summary>
        [MarshalAs(UnmanagedType.R4)]
        float total;

        [MarshalAs(UnmanagedType.I4)]
        int volumn;

        [MarshalAs(UnmanagedType.I4)]
        int avgvolumn;

        [MarshalAs(UnmanagedType.I4)]
        int btdds;

        [MarshalAs(UnmanagedType.I4)]
        int bdds;

        [MarshalAs(UnmanagedType.I4)]
        int bzds;

        [MarshalAs(UnmanagedType.I4)]
        int bxds;

        [MarshalAs(UnmanagedType.I4)]
        int stdds;

        [MarshalAs(UnmanagedType.I4)]
        int sdds;

        [MarshalAs(UnmanagedType.I4)]
        int szds;

        [MarshalAs(UnmanagedType.I4)]
        int sxds;




        #region Property
        public byte Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }

        /// <summary>
        /// The getter returns the array itself, not a copy, so changing its elements changes this
        /// record's stock code bytes.
        /// </summary>
        public byte[] StockCode
        {
            get { return stockcode; }
            set { stockcode = value; }
        }

        public float Total
        {
            get { return total; }
            set { total = value; }
        }

        public int Volumn
        {
            get { return volumn; }
            set { volumn = value; }
        }

        public int AvgVolumn
        {
            get { return avgvolumn; }
            set { avgvolumn = value; }
        }

        public int Btdds
        {
            get { return btdds; }
            set { btdds = value; }
        }

        public int Bdds
        {
            get { return bdds; }
            set { bdds = value; }
        }

        public int Bzds
        {
            get { return bzds; }
            set { bzds = value; }
        }

        public int Bxds
        {
            get { return bxds; }
            set { bxds = value; }
        }

        public int Stdds
        {
            get { return stdds; }
            set { stdds = value; }
        }

        public int Sdds
        {
            get { return sdds; }
            set { sdds = value; }
        }

        public int Szds
        {
            get { return szds; }
            set { szds = value; }
        }

        public int Sxds
        {
            get { return sxds; }
            set { sxds = value; }
        }
        #endregion
    }

    /// <summary>
    /// Container for one stock's series of ZJFlowValueItem entries. The parameterless constructor
    /// leaves every field at its default, so Items is null until it is assigned.
    /// </summary>
    public class ZJFlowValue
    {
        private string stockcode;
        /// <summary>
        /// Set separately from Items. No code here keeps it equal to Items.Count, so the two can
        /// disagree.
        /// </summary>
        private int itemcount;
        private List<ZJFlowValueItem> items;

        public ZJFlowValue() { }

        public string StockCode
        {
            get { return stockcode; }
            set { stockcode = value; }
        }

        public int ItemCount
        {
            get { return itemcount; }
            set { itemcount = value; }
        }

        public List<ZJFlowValueItem> Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    /// <summary>
    /// Managed counterpart of ZJFlowItem with the same numeric fields and types, plus TradeDate.
    /// StockCode here is a string, while ZJFlowItem holds it as a 12-byte array.
    /// </summary>
    public class ZJFlowValueItem
    {
        /// <summary>
        /// A plain int whose encoding is not fixed by this class. Callers must agree on the format
        /// themselves.
        /// </summary>
        private int tradedate;
        private byte exchange;
        /// <summary>
        /// Unlike the fixed 12-byte field in ZJFlowItem, this string has no length limit and may be
        /// null.
        /// </summary>
        private string stockcode;
        private float total;
        private int volumn;
        private int avgvolumn;
        private int btdds;
        private int bdds;
        private int bzds;
        private int bxds;
        private int stdds;
        private int sdds;
        private int szds;
        private int sxds;

        public int TradeDate
        {
            get { return tradedate; }
            set { tradedate = value; }
        }

        public byte Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }

        public string StockCode
        {
            get { return stockcode; }
            set { stockcode = value; }
        }

        public float Total
        {
            get { return total; }
            set { total = value; }
        }

        public int Volumn
        {
            get { return volumn; }
            set { volumn = value; }
        }

        public int AvgVolumn
        {
            get { return avgvolumn; }
            set { avgvolumn = value; }
        }

        public int Btdds
        {
            get { return btdds; }
            set { btdds = value; }
        }

        public int Bdds
        {
            get { return bdds; }
            set { bdds = value; }
        }

        public int Bzds
        {
            get { return bzds; }
            set { bzds = value; }
        }

        public int Bxds
        {
            get { return bxds; }
            set { bxds = value; }
        }

        public int Stdds
        {
            get { return stdds; }
            set { stdds = value; }
        }

        public int Sdds
        {
            get { return sdds; }
            set { sdds = value; }
        }

        public int Szds
        {
            get { return szds; }
            set { szds = value; }
        }

        public int Sxds
        {
            get { return sxds; }
            set { sxds = value; }
        }
    }
}
