using System.Net.Sockets;

namespace Utility
{
    /// <summary>
    /// Common useful HTML functions.
    /// </summary>
	public class Html
	{
        /// <summary>
        /// Creates a script tag that includes the javascript at the given url.
        /// </summary>
        /// <param name="url">The url of the script</param>
        /// <returns>HTML code to insert the script on a page</returns>
        public static string htjs(string url)
        {
            // The url is inserted without escaping, so it must not contain double quotes.
            return     "<script type=\"text/javascript\" src=\"" + url + "\"></script>\n";
        }

        /// <summary>
        /// This function takes raw javascript code and puts it in a script
        /// tag on the page.
        /// </summary>
        /// <param name="code">javascript code to embed</param>
        /// <returns>HTML code to embed within a page</returns>
        public static string htjscript(string code)
        {
            // The code is not escaped, so it must not contain the text "</script>".
            return     "<script type=\"text/javascript\">\n" + code + "</script>\n";
        }
	}
}
