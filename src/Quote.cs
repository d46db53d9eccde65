/*
 * Holds one currency's rates, mapped from the JSON names ask, bid and midpoint; Name is set
 * locally.
 */
using Newtonsoft.Json;

namespace RateApp
{
    public class Quote
    {
        public string Name { get; set; }

        [JsonProperty("ask")]
        public double MaxRate { get; set; }

        [JsonProperty("bid")]
        public double MinRate { get; set; }

        [JsonProperty("midpoint")]
        public double MidRate { get; set; }
    }
}
