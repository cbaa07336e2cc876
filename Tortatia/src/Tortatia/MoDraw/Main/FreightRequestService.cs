/*
 * Chooses the customer support delay message to show. A date inside a fixed inclusive window gets
 * the longer shutdown message, and any other date gets the default one. The parameterless overload
 * uses the application clock.
 */
using System;

namespace Tortatia.MoDraw.Main
{
    public class FreightRequestService
    {
        private const string ResponseDelayMessageDefault = "Please allow up to 24 hours for Customer Support to respond to this request.";
        private const string ResponseDelayMessageSpecial = "During the shut down period, please allow 24 to 48 hours for Customer Support to respond to this request.";

        /// <summary>
        /// Both bounds are built as midnight values on each access.
        /// </summary>
        private static DateTime From => new DateTime(2026, 07, 06);
        private static DateTime To => new DateTime(2026, 08, 07);

        public static string GetResponseDelayMessage()
        {
            return GetResponseDelayMessage(Utils.Core.Clock.Now);
        }

        public static string GetResponseDelayMessage(DateTime currentDate)
        {
            // The time is dropped so the whole last day counts: on the To date at 15:00, an
            // untruncated value would be later than To's midnight and fall outside the window.
            currentDate = currentDate.Date;
            if (currentDate >= From && currentDate <= To)
            {
                return ResponseDelayMessageSpecial;
            }
            return ResponseDelayMessageDefault;
        }
    }
}
