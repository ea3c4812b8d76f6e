// Shared by the card-reader stand-ins of this project (no outside library of its own): the amount
// rule of a terminal and the reference numbers it gives to a transaction.
using System;
using System.Globalization;
using System.Threading;

namespace Stubs
{
    internal static class CardReader
    {
        static int trace;

        // A terminal takes a whole, positive amount in rials, in digits: "12000" and "12000.00" are
        // the same amount; "", "0", "-5", "12,000", "12000.5" and "abc" are refused.
        public static bool Amount(string text, out long amount)
        {
            decimal value;
            amount = 0;
            if (!decimal.TryParse((text ?? "").Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value)
                || value <= 0 || value != decimal.Truncate(value) || value > long.MaxValue)
                return false;
            amount = (long)value;
            return true;
        }

        // Six-digit trace (system audit) number of the next transaction.
        public static string NextTrace()
        {
            return (Interlocked.Increment(ref trace) % 1000000).ToString("D6");
        }

        // Twelve-digit retrieval reference number: the day of the transaction and its trace number.
        public static string Rrn(string trace)
        {
            return DateTime.Now.ToString("yyMMdd") + trace;
        }
    }
}
