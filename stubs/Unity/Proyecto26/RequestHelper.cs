// Stand-in for Proyecto26 RestClient's RequestHelper: the request options the game sets.
using System.Collections.Generic;

namespace Proyecto26
{
    public class RequestHelper
    {
        public string Uri { get; set; }
        public string Method { get; set; }
        public int Timeout { get; set; }
        public int Retries { get; set; }
        public float RetrySecondsDelay { get; set; }
        public string ContentType { get; set; }
        public Dictionary<string, string> Headers { get; set; }
        public string BodyString { get; set; }
    }
}
