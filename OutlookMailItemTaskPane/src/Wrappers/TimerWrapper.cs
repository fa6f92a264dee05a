using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Wrappers
{
    class TimerWrapper
    {
        public Timer Timer { get; set; }
        public bool ShouldTimerStart { get; set; }

        /// <summary>
        /// Tick is in milliseconds; values below 1 make Interval throw.
        /// </summary>
        public TimerWrapper(int Tick)
        {
            Timer = new Timer { Interval = Tick };
            ShouldTimerStart = true;
        }
    }
}
