using System;
using System.Runtime.InteropServices;

namespace csFRDemoSlotMonitor.Example
{
    /// <summary>
    /// Reads one received frame, given as the driver's bytes in hex, first as a header and then as a
    /// whole frame, and prints its fields.
    /// </summary>
    internal static class Program
    {
        static T Read<T>(byte[] bytes) where T : struct
        {
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try { return Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject()); }
            finally { handle.Free(); }
        }

        static unsafe int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: csFRDemoSlotMonitor.Example HEX (a received frame's bytes; missing bytes are zero)");
                return 1;
            }
            var bytes = new byte[Marshal.SizeOf<uFlexrayFrame_t>()];
            for (int i = 0; i < Math.Min(args[0].Length / 2, bytes.Length); i++)
                bytes[i] = Convert.ToByte(args[0].Substring(2 * i, 2), 16);

            var head = Read<uFlexrayFrameHead_t>(bytes);
            Console.WriteLine($"frame ID {head.frameID}, cycle {head.cycleCount}, channel {head.Channel}");
            Console.WriteLine($"payload preamble {head.payloadPreambleIndicator}, null frame {head.nullFrameIndicator}, " +
                              $"sync {head.syncFrameIndicator}, startup {head.startupFrameIndicator}");
            Console.WriteLine($"header CRC 0x{head.headerCrc:X3}, POC state {(Fr_POC_state_type)head.slotStatus}");

            var frame = Read<uFlexrayFrame_t>(bytes);
            var words = new string[Math.Min((int)frame.payloadLength, 128)];
            for (int i = 0; i < words.Length; i++)
                words[i] = frame.data[i].ToString("X4");
            Console.WriteLine($"payload ({frame.payloadLength} words): {string.Join(" ", words)}");
            return 0;
        }
    }
}
