/*
 * Shows a grid of five currencies' rates against KZT, filled from a web rate service on demand.
 * The constructor builds the Quote rows and binds them to the grid. Refresh downloads one JSON
 * response per currency, copies the first quote's three rates into the matching row by index, and
 * rebinds the grid. The row list is the only state shared between the two.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Windows;
using Newtonsoft.Json;

namespace RateApp
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each pair query below is appended to this base address with no separator, so the
        /// configured value must already end where the query string begins.
        /// </summary>
        private string _defaultUri = ConfigurationManager.AppSettings["RatesUri"];
        private string _dollarsUri = "base=USD&quote=KZT";
        private string _roublesUri = "base=RUB&quote=KZT";
        private string _eurosUri = "base=EUR&quote=KZT";
        private string _yuanUri = "base=CNY&quote=KZT";
        private string _hryvniaUri = "base=UAH&quote=KZT";
        /// <summary>
        /// The constructor fixes the row order and Refresh writes by index, so index 0 must stay
        /// the rouble row, then dollar, euro, hryvnia and yuan.
        /// </summary>
        private List<Quote> _currencies = new List<Quote>();

        public MainWindow()
        {
            InitializeComponent();

            _currencies.Add(new Quote { Name = "Рубль" });
            _currencies.Add(new Quote { Name = "Доллар" });
            _currencies.Add(new Quote { Name = "Евро" });
            _currencies.Add(new Quote { Name = "Гривна" });
            _currencies.Add(new Quote { Name = "Юань" });
            // Rows start with names only, and their rates stay at 0 until a Refresh succeeds.
            dataGrid.ItemsSource = _currencies; 
        }

        /// <summary>
        /// Downloads run synchronously on the UI thread, so the window stalls until all five
        /// return; a network or parse error is shown in a message box and ends the refresh before
        /// the grid is reset.
        /// </summary>
        private void Refresh(object sender, RoutedEventArgs e)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // All five downloads finish before any row is touched, so a network failure
                    // leaves every rate as it was.
                    string resultRoubles = wc.DownloadString(_defaultUri + _roublesUri);
                    string resultDollar =  wc.DownloadString(_defaultUri + _dollarsUri);
                    string resultEuros =  wc.DownloadString(_defaultUri + _eurosUri);
                    string resultHryvnia =  wc.DownloadString(_defaultUri + _hryvniaUri);
                    string resultYuan =  wc.DownloadString(_defaultUri + _yuanUri);
                    // Only the first quote of each response is used. A null or empty Quotes list
                    // throws into the catch, but rows assigned before that point keep their new
                    // values.
                    _currencies[0].MidRate = JsonConvert.DeserializeObject<RootObject>(resultRoubles).Quotes[0].MidRate;
                    _currencies[0].MaxRate = JsonConvert.DeserializeObject<RootObject>(resultRoubles).Quotes[0].MaxRate;
                    _currencies[0].MinRate = JsonConvert.DeserializeObject<RootObject>(resultRoubles).Quotes[0].MinRate;
                    _currencies[1].MidRate = JsonConvert.DeserializeObject<RootObject>(resultDollar).Quotes[0].MidRate;
                    _currencies[1].MaxRate = JsonConvert.DeserializeObject<RootObject>(resultDollar).Quotes[0].MaxRate;
                    _currencies[1].MinRate = JsonConvert.DeserializeObject<RootObject>(resultDollar).Quotes[0].MinRate;
                    _currencies[2].MidRate = JsonConvert.DeserializeObject<RootObject>(resultEuros).Quotes[0].MidRate;
                    _currencies[2].MaxRate =  JsonConvert.DeserializeObject<RootObject>(resultEuros).Quotes[0].MaxRate;
                    _currencies[2].MinRate = JsonConvert.DeserializeObject<RootObject>(resultEuros).Quotes[0].MinRate;
                    _currencies[3].MidRate = JsonConvert.DeserializeObject<RootObject>(resultHryvnia).Quotes[0].MidRate;
                    _currencies[3].MaxRate = JsonConvert.DeserializeObject<RootObject>(resultHryvnia).Quotes[0].MaxRate;
                    _currencies[3].MinRate = JsonConvert.DeserializeObject<RootObject>(resultHryvnia).Quotes[0].MinRate;
                    _currencies[4].MidRate = JsonConvert.DeserializeObject<RootObject>(resultYuan).Quotes[0].MidRate;
                    _currencies[4].MaxRate = JsonConvert.DeserializeObject<RootObject>(resultYuan).Quotes[0].MaxRate;
                    _currencies[4].MinRate = JsonConvert.DeserializeObject<RootObject>(resultYuan).Quotes[0].MinRate;

                    // Clearing and then resetting ItemsSource makes the grid re-read the rows,
                    // since a plain List of Quote raises no change notifications.
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = _currencies;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RateApp", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
