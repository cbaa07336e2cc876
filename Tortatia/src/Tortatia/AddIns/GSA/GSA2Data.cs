/*
 * Holds the quote header fields, the fractional rates and limits that GSA2Calculator applies, and
 * free-form off-schedule and tax lines. Defaults include a 17% commission and a 10% minimum
 * discount.
 */
using System;
using System.Collections.Generic;
using Foundation;

namespace Tortatia.AddIns.GSA
{
    public class GSA2Data
    {
        public string Contact = null;
        public string Distributor = null;
        public string ProjectName = null;
        public string QuoteNo = null;
        /// <summary>
        /// DateTime.MinValue marks the date as unset, and GSA2Module then uses the current clock
        /// time.
        /// </summary>
        public DateTime Date = DateTime.MinValue;

        public double Commission = 0.17;
        public double AdminFee = 0.03;
        public double MaterialIff = 0.0075;
        public double InstallIff = 0.0075;
        public double MaxOffSchedule = 0.5;
        public double MinDiscount = 0.10;

        public List<GSA2Line> OffScheduleLines = new List<GSA2Line>();
        public List<GSA2Line> TaxLines = new List<GSA2Line>();
    }

    public class GSA2Line
    {
        public string Description;
        public double Amount;
    }
}
