// Stand-in for the rates web service that MainWindow.Refresh calls: answers spot quotes on this
// machine from a fixed table of rates, so the program can be tried without the live service.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace RateApp
{
    public static class RatesServer
    {
        /// <summary>
        /// Mid rate of each currency in tenge.
        /// </summary>
        private static readonly Dictionary<string, double> _rates = new Dictionary<string, double>
        {
            { "KZT", 1.0 },
            { "USD", 512.0 },
            { "RUB", 6.4 },
            { "EUR", 595.0 },
            { "CNY", 71.0 },
            { "UAH", 12.3 },
        };

        /// <summary>
        /// Bid and ask lie this fraction of the midpoint below and above it.
        /// </summary>
        private const double Spread = 0.005;

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:5000/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Rates stand-in listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = Answer(context.Request, out string body);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static int Answer(HttpListenerRequest request, out string body)
        {
            if (string.IsNullOrEmpty(request.QueryString["api_key"]))
            {
                body = "{\"message\":\"api_key is missing\"}";
                return 401;
            }
            string baseCurrency = request.QueryString["base"];
            string quoteCurrency = request.QueryString["quote"];
            if (baseCurrency == null || quoteCurrency == null
                || !_rates.ContainsKey(baseCurrency) || !_rates.ContainsKey(quoteCurrency))
            {
                body = "{\"message\":\"unknown or missing currency\"}";
                return 400;
            }
            double midpoint = _rates[baseCurrency] / _rates[quoteCurrency];
            body = "{\"quotes\":[{\"base_currency\":\"" + baseCurrency + "\",\"quote_currency\":\"" + quoteCurrency
                + "\",\"bid\":\"" + Format(midpoint * (1 - Spread)) + "\",\"ask\":\"" + Format(midpoint * (1 + Spread))
                + "\",\"midpoint\":\"" + Format(midpoint) + "\"}]}";
            return 200;
        }

        private static string Format(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }
    }
}
