/*
 * Holds two helpers. MoDrawSession sends log and feedback messages to the MoDraw API through
 * Session. TortatiaUtility creates quotes with SafeRAK and electrical options and prints their
 * pricing summary. A static ShowPrices flag, shared by every call, decides whether prices appear
 * in new quotes and in the report.
 */
using Tortatia.Config;
using Tortatia.Electrical;
using Tortatia.MoDraw;
using Tortatia.SafeRAK;
using MoDraw.Sessions;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Quote = MoDraw.Quote;
using OptionDetail = MoDraw.OptionDetail;

namespace Tortatia.Utilities
{
    public static class MoDrawSession
    {
        /// <summary>
        /// Section and message are URL-escaped into the query string. The call is not awaited, and
        /// any exception thrown while starting it is caught and dropped, so a failed log never
        /// reaches the caller.
        /// </summary>
        public static void Log(string section, string message)
        {
            try
            {
                Session.ExecuteAsync($"{AllConfigs.MoDrawApiBaseUrl}/modraw-log?section={Uri.EscapeDataString(section)}&message={Uri.EscapeDataString(message)}");
            }
            catch (Exception)
            {
            }
        }

        public static void LogMethod(string message)
        {
            Log("Method", message);
        }

        /// <summary>
        /// Returns whatever Session.Execute reports; unlike Log, it lets exceptions through.
        /// </summary>
        public static bool MoDrawFeedback(string subject, string body)
        {
            return Session.Execute($"{AllConfigs.MoDrawApiBaseUrl}/modraw-feedback?subject={Uri.EscapeDataString(subject)}&body={Uri.EscapeDataString(body)}");
        }
    }

    public class TortatiaUtility
    {
        /// <summary>
        /// Shared by all callers; SetShowPrices writes it, and CreateQuote and PrintSummary read
        /// it.
        /// </summary>
        static bool ShowPrices = false;

        /// <summary>
        /// Both option sets are initialised with the ShowPrices value at the time of the call.
        /// </summary>
        public static Quote CreateQuote()
        {
            var quote = new Quote();
            SafeRAKOpts.Initialize(quote, ShowPrices);
            ElectricalOpts.Initialize(quote, ShowPrices);
            return quote;
        }

        /// <summary>
        /// Switches the thread culture to en-US so the {0:C} prices format as US currency. It then
        /// fills a one-row "quote" table and an "options" table with one row per option, loads the
        /// report template from resources, registers both tables under their names, and previews or
        /// prints. The saved culture is restored after the report is shown or printed.
        /// </summary>
        public static void PrintSummary(Quote quote, bool preview)
        {
            var savedCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");

            var report = Foundation.Platform.Factory.CreateReport();
            var dtMain = new DataTable("quote");
            dtMain.Columns.Add("project");
            dtMain.Columns.Add("address");
            dtMain.Columns.Add("opportunity");
            dtMain.Columns.Add("listprice");
            dtMain.Columns.Add("netprice");
            dtMain.Columns.Add("showprices", typeof(bool));
            var dtOptions = new DataTable("options");
            dtOptions.Columns.Add("system");
            dtOptions.Columns.Add("group");
            dtOptions.Columns.Add("option");
            dtOptions.Columns.Add("description");
            dtOptions.Columns.Add("text");
            dtOptions.Columns.Add("subtext");
            dtOptions.Columns.Add("reference");
            dtOptions.Columns.Add("image", typeof(byte[]));
            dtMain.Rows.Add(quote.Project, quote.Address, quote.Opportunity, string.Format("{0:C}", quote.ListPrice), string.Format("{0:C}", quote.NetPrice), ShowPrices);

            foreach (OptionDetail option in quote.GetOptionPrices())
            {
                // Each option's ShowPrice is overwritten with the shared flag before its row is
                // added.
                option.ShowPrice = ShowPrices;
                dtOptions.Rows.Add(option.System, option.Group, option.Option, option.Description, option.Text, option.SubText, option.Reference, option.Image);
            }

            report.Load(new MemoryStream(MoDrawResources.ReportPricingSummary));
            report.RegisterData(dtMain, dtMain.TableName);
            report.RegisterData(dtOptions, dtOptions.TableName);

            if (preview)
                report.Show(true);
            else
                report.Print();

            Thread.CurrentThread.CurrentCulture = savedCultureInfo;
        }

        /// <summary>
        /// Builds a fresh quote, which initialises both option sets, and calls Reset on it.
        /// </summary>
        public static void ResetOptions()
        {
            var quote = CreateQuote();
            quote.Reset();
        }

        /// <summary>
        /// Affects only quotes created and summaries printed after this call.
        /// </summary>
        public static void SetShowPrices(bool showPrices)
        {
            ShowPrices = showPrices;
        }
    }
}
