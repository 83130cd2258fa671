// Stand-in for Proyecto26 RestClient's ResponseHelper: the status and text of a reply.
namespace Proyecto26
{
    public class ResponseHelper
    {
        public long StatusCode { get; set; }
        public string Text { get; set; }
    }
}
