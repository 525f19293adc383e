using System;

namespace MyCsLib
{
    /// <summary>
    /// 予約実行の目標時刻
    /// </summary>
    public class ShutDownDateTime
    {
        private DateTime shutDownDateTime;

        /// <summary>
        /// カウントダウン：現在時刻から指定の時間・分の後
        /// </summary>
        public DateTime SetTimeDiff(int hours, int minutes)
        {
            // Aimed at a whole second, as the set time is shown, so that a countdown of one minute
            // is not later than the caller's "now" plus one minute and gets its confirmation.
            DateTime now = DateTime.Now;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            return SetDateTime(now.AddHours(hours).AddMinutes(minutes));
        }

        /// <summary>
        /// 日時指定
        /// </summary>
        public DateTime SetDateTime(DateTime dateTime)
        {
            shutDownDateTime = dateTime;
            return shutDownDateTime;
        }

        /// <summary>
        /// 残り時間（過ぎていれば TimeSpan.Zero）
        /// </summary>
        public TimeSpan GetRemainTime()
        {
            TimeSpan remain = shutDownDateTime - DateTime.Now;
            return remain < TimeSpan.Zero ? TimeSpan.Zero : remain;
        }
    }
}
