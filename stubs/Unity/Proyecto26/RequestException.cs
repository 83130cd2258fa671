// Stand-in for Proyecto26 RestClient's RequestException: a failed request (network or HTTP error).
using System;

namespace Proyecto26
{
    public class RequestException : Exception
    {
        public bool IsNetworkError { get; set; }

        public RequestException(string message) : base(message)
        {
        }
    }
}
