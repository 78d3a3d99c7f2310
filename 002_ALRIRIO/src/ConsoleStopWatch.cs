using System;
using System.Diagnostics;

namespace ALRIRIO
{
    /// <summary>
    /// Prints lap times to the console. Push prints the time since the last Start or Push and then
    /// restarts the count.
    /// </summary>
    public class ConsoleStopWatch
    {
        Stopwatch _watch;

        public ConsoleStopWatch()
        {
            _watch = new Stopwatch();
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so when the "end" line
        /// appears, and whether it appears at all, is not fixed.
        /// </summary>
        ~ConsoleStopWatch()
        {
            _watch.Stop();

            // At process or domain end the console stream may be finalized first (Mono): it no longer writes.
            try
            {
                Console.WriteLine("end : " + _watch.ElapsedMilliseconds.ToString() + "ms");
            }
            catch (NotSupportedException)
            {
            }
        }

        public void Start()
        {
            _watch.Start();
        }

        public void Push(string str)
        {
            _watch.Stop();

            Console.WriteLine(str + " : " + _watch.ElapsedMilliseconds.ToString() + "ms");

            // Reset followed by Start, so each Push reports only its own interval (for example
            // 120ms then 45ms, not 165ms).
            _watch.Reset();
            _watch.Start();
        }
    }
}
