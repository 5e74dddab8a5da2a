using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORSANIA.Core.Tests
{
    /// <summary>
    /// Công ty của ứng dụng web gọi thư viện (ứng dụng tự cung cấp ICompany)
    /// </summary>
    public class TestCompany : ICompany
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Domain { get; set; }
        public IDictionary<string, string> Config { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Tạo HttpContext.Current cho một request, như máy chủ web làm
    /// </summary>
    public static class WebRequest
    {
        /// <summary>
        /// Tests share HttpContext.Current and AppDomain data, so parallel runs are turned off for
        /// the assembly. Each call replaces the current request, so no state leaks between tests.
        /// </summary>
        public static HttpContext Start(bool withSession = true, params HttpCookie[] cookies)
        {
            // HttpRuntime.Cache cần thông tin ứng dụng mà máy chủ web thường gán
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // The application path is set to the temp folder so the cache can be created without a
            // web server.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());

            HttpRequest request = new HttpRequest("", "http://localhost/", "");
            foreach (HttpCookie cookie in cookies)
            {
                request.Cookies.Add(cookie);
            }
            HttpContext context = new HttpContext(request, new HttpResponse(new StringWriter()));
            // Passing false leaves the request without a session, which lets tests check behaviour
            // that depends on one being absent.
            if (withSession)
            {
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test",
                    new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                    HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            }
            HttpContext.Current = context;
            return context;
        }
    }
}
