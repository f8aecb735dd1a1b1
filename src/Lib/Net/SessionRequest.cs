using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;

namespace Service.Mapping.Lib.Net
{
    /// <summary>
    /// Requests the map's session from the web application.
    /// </summary>
    [Description("Requests the map's session from the web application.")]
    public static class SessionRequest
    {
        /// <summary>
        /// Posts the application id and security token to the application URL and returns the session the
        /// application grants.
        /// </summary>
        /// <exception cref="WebException">The application is unreachable or refuses the session.</exception>
        [Description("Posts the application id and security token to the application URL and returns the session.")]
        public static string Send(string applicationUrl, string applicationId, string securityToken, IWebProxy proxy)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(applicationUrl);
            request.Method = "POST";
            request.Proxy = proxy;
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes("applicationId=" + Uri.EscapeDataString(applicationId ?? String.Empty)
                + "&securityToken=" + Uri.EscapeDataString(securityToken ?? String.Empty));
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
