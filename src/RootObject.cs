/*
 * Wraps the response's quote list; Refresh reads only its first entry.
 */
using System.Collections.Generic;

namespace RateApp
{
    public class RootObject
    {
        public List<Quote> Quotes { get; set; }
    }
}
