// Stand-in for the NuGet package Yitter.IdGenerator, which is not served here: a working snowflake
// generator with the members the till calls (ids unique and increasing within the process).
using System;

namespace Yitter.IdGenerator
{
    public class IdGeneratorOptions
    {
        public IdGeneratorOptions(ushort workerId)
        {
            WorkerId = workerId;
        }

        public ushort WorkerId { get; set; }
    }

    public static class YitIdHelper
    {
        // 2020-01-01 UTC in milliseconds; 6 bits of worker id and 6 bits of sequence per millisecond, so an
        // id has 15 or 16 digits and still fits a long with the till's number in front (SysFunction.GetBillNo).
        private static readonly DateTime BaseTime = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private const int WorkerBits = 6;
        private const int SeqBits = 6;
        private static readonly object Lock = new object();
        private static IdGeneratorOptions _options = new IdGeneratorOptions(1);
        private static long _lastTick;
        private static long _seq;

        public static void SetIdGenerator(IdGeneratorOptions options)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            if (options.WorkerId >= (1 << WorkerBits))
                throw new ArgumentOutOfRangeException(nameof(options), "WorkerId must be below " + (1 << WorkerBits));
            _options = options;
        }

        public static long NextId()
        {
            lock (Lock)
            {
                long tick = (long)(DateTime.UtcNow - BaseTime).TotalMilliseconds;
                if (tick <= _lastTick)
                {
                    // same millisecond or clock moved back: stay on the last tick and count on
                    tick = _lastTick;
                    _seq++;
                    if (_seq >= (1L << SeqBits))
                    {
                        tick = _lastTick + 1;
                        _seq = 0;
                    }
                }
                else
                {
                    _seq = 0;
                }
                _lastTick = tick;
                return (tick << (WorkerBits + SeqBits)) | ((long)_options.WorkerId << SeqBits) | _seq;
            }
        }
    }
}
