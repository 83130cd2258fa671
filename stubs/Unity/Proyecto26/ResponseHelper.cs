// Stand-in for Proyecto26 RestClient's ResponseHelper: the text of a reply.
namespace Proyecto26
{
    public class ResponseHelper
    {
        public string Text { get; set; }
    }
}
