/*
 * Writes an alert script into the current response, with the message encoded for a JavaScript
 * string.
 */
using System.Web;

namespace GridViewTestProject
{
    public class MessageBox
    {
        public static void Show(string message)
        {
            var msg = string.Format("<script>alert('{0}');</script>", HttpUtility.JavaScriptStringEncode(message));

            HttpContext.Current.Response.Write(msg);
        }
    }
}
