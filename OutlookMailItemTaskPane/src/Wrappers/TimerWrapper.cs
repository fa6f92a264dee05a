using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Wrappers
{
    class TimerWrapper
    {
        public Timer Timer { get; set; }
        public bool ShouldTimerStart { get; set; }

        /// <summary>
        /// The interval is in milliseconds; values below 1 make Interval throw.
        /// </summary>
        public TimerWrapper(int interval)
        {
            Timer = new Timer { Interval = interval };
            ShouldTimerStart = true;
        }
    }
}
