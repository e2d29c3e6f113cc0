using System.Diagnostics;

namespace VallaRex
{
    /// <summary>
    /// 高精度计时：Duration 为最近一次 Start 到最近一次 Stop 之间的毫秒数。
    /// </summary>
    public class PerformanceTimer
    {
        private long startTime;
        private long stopTime;

        public void Start()
        {
            startTime = Stopwatch.GetTimestamp();
        }

        public void Stop()
        {
            stopTime = Stopwatch.GetTimestamp();
        }

        public double Duration
        {
            get
            {
                return (stopTime - startTime) * 1000.0 / Stopwatch.Frequency;
            }
        }
    }
}
