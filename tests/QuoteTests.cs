/*
 * Checks that deserializing a quotes reply into RootObject maps the first quote's ask, bid and
 * midpoint onto MaxRate, MinRate and MidRate.
 */
using Newtonsoft.Json;
using Xunit;

namespace RateApp.Tests
{
    public class QuoteTests
    {
        [Fact]
        public void RefreshReadsAskBidAndMidpointOfTheFirstQuote()
        {
            // Rates come as JSON strings, the same shape RatesServer writes, so the asserts also
            // cover conversion to numbers.
            string result = "{\"quotes\":[{\"base_currency\":\"USD\",\"quote_currency\":\"KZT\","
                + "\"bid\":\"511.25\",\"ask\":\"512.75\",\"midpoint\":\"512.0\"}]}";

            Quote quote = JsonConvert.DeserializeObject<RootObject>(result).Quotes[0];

            Assert.Equal(512.75, quote.MaxRate);
            Assert.Equal(511.25, quote.MinRate);
            Assert.Equal(512.0, quote.MidRate);
        }
    }
}
