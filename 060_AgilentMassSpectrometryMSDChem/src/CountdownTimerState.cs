/*
 * Holds the settings and running values of a minute-based countdown: normal and retry reset times,
 * tick length, retry and payload-execution limits, and the counters against them. TickDown lowers
 * the remaining time by one tick and ResetCountdown reloads it from the normal or retry reset
 * time. The counters and the On flag have public setters and are only stored here; the class never
 * compares them with their maxima, so the caller keeps them in step.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    public class CountdownTimerState
    {
        public bool On { get; set; } = true;
        public int TickMilliseconds { get; private set; }
        public double CountdownNormalResetTimeInMinutes { get; private set; }
        public double CountdownRetryResetTimeInMinutes { get; private set; }
        public int MaximumNumberOfRetries { get; private set; }
        public int CurrentNumberOfRetriesAttempted { get; set; }
        public int MaximumNumberOfPayloadExecutions { get; private set; }
        public int NumberOfSuccessfulPayloadExecutions { get; set; }
        public double CountdownTimeInMinutes { get; private set; }
        public string Payload { get; private set; }


        public static string TimeRemainingSymbol = "ACQCOUNTER1";


        /// <summary>
        /// Every argument has a default, so a bare construction gives a one-minute countdown with
        /// one-second ticks and effectively unlimited retries and executions. The countdown starts
        /// at the normal reset time.
        /// </summary>
        public CountdownTimerState(double dCountdownResetNormalMinutes = 1.0,
                                   string strExecutionPayload = "HELP",
                                   double dCountdownResetRetryMinutes = 1.0,
                                   int i32MaximumNumberOfPayloadExecutions = int.MaxValue,
                                   int i32MaximumNumberOfRetries = int.MaxValue,
                                   int i32TickIntervalInMilliseconds = 1000
        )
        {
            Payload                          = strExecutionPayload;
            MaximumNumberOfPayloadExecutions = i32MaximumNumberOfPayloadExecutions;
            MaximumNumberOfRetries           = i32MaximumNumberOfRetries;
            TickMilliseconds                 = i32TickIntervalInMilliseconds;

            CountdownNormalResetTimeInMinutes = dCountdownResetNormalMinutes;
            CountdownRetryResetTimeInMinutes  = dCountdownResetRetryMinutes;
            CountdownTimeInMinutes            = dCountdownResetNormalMinutes;

        }


        public void TickDown()
        {
            // The tick is converted from milliseconds to minutes. With the default 1000 ms each
            // tick removes 1/60 minute, so a one-minute countdown reaches zero after about 60
            // ticks.
            CountdownTimeInMinutes -= TickMilliseconds / (60.0 * 1000.0);
            // Clamps at zero so a countdown that has run out stays at 0.0 rather than going
            // negative.
            if (0.0 > CountdownTimeInMinutes)
            {
                CountdownTimeInMinutes = 0.0;
            }
        }


        public const int NORMAL = 0;
        public const int RETRY  = 1;


        /// <summary>
        /// Takes NORMAL or RETRY; any other value matches no case and leaves the remaining time
        /// unchanged.
        /// </summary>
        public void ResetCountdown(int i32ResetType)
        {
            switch (i32ResetType)
            {
                case NORMAL:
                    CountdownTimeInMinutes = CountdownNormalResetTimeInMinutes;
                    break;
                case RETRY:
                    CountdownTimeInMinutes = CountdownRetryResetTimeInMinutes;
                    break;
            }
        }
    }
}
