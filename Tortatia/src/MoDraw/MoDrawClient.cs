/*
 * Sends a quote to the calculation service and copies the priced values it returns onto the
 * caller's own lines.
 */
using Tortatia.Config;
using Newtonsoft.Json.Linq;

namespace MoDraw
{
    public partial class MoDrawClient
    {
        public bool IsISC = false;
        public static readonly MoDrawClient Instance = new MoDrawClient();

        public void Calculate(Quote quote)
        {
            var newQuote = MoDrawApp.OpenData<Quote>(HTTPPostRequest<JObject>($"{AllConfigs.MoDrawApiBaseUrl}/modraw-calculate", MoDrawApp.SaveData(quote)).ToString());
            // Only description, unit price, unit weight and buyout are copied, and lines with no
            // match in the returned quote keep their old values.
            foreach (var line in quote.AllLines)
            {
                var newLine = newQuote.GetProductLine(line);
                if (newLine != null)
                {
                    line.Description = newLine.Description;
                    line.UnitPrice = newLine.UnitPrice;
                    line.UnitWeight = newLine.UnitWeight;
                    line.Buyout = newLine.Buyout;
                }
            }
        }
    }
}
