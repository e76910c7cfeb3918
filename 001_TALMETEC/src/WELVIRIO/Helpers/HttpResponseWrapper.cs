/*
 * Reply shape: a numeric status plus an array of typed items.
 */
using System.Web;

namespace WELVIRIO.Helpers
{
    public class HttpResponseWrapper<T>
        {
        public int status{ get; set; }
        public T[] body { get; set; }
        }
}
