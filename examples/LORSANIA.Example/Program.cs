/*
 * Runs the web app's sign-in and next-request flow in a console. It builds a user with one role
 * and its permissions from the command-line arguments and puts the identity's UserData into a
 * 30-minute forms ticket. It then rebuilds the identity from that ticket alone, as a later request
 * would. Next it installs a fake HttpContext with an in-process session, an optional language
 * cookie and a principal. Finally it initialises FXContext, prints the user, roles, permissions,
 * sysadmin flag and language, and destroys the context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using LORSANIA.Core;
using LORSANIA.Core.Security;

namespace LORSANIA.Example
{
    /// <summary>
    /// Công ty của ứng dụng web (thư viện không có sẵn ICompany)
    /// </summary>
    public class ExampleCompany : ICompany
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// FXContext's language cookie name ends in this value: the tests' company with ShortName
        /// ACME reads LANGUAGE_COOKIE.ACME.
        /// </summary>
        public string ShortName { get; set; }
        public string Domain { get; set; }
        public IDictionary<string, string> Config { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Đóng vai ứng dụng web: đăng nhập, request kế tiếp, bắt đầu phiên
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // User, role and permission list are required and the language is optional; misuse
            // exits with 2, success with 0.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: LORSANIA.Example.exe USER ROLE PERMISSION[,PERMISSION...] [LANGUAGE]");
                return 2;
            }

            #region Đăng nhập: người dùng, định danh và ticket
            FXRole role = new FXRole
            {
                name = args[1],
                Permissions = args[2].Split(',').Select(p => new FXPermission { name = p }).ToList()
            };
            FXUser user = new FXUser { username = args[0], Roles = new List<FXRole> { role } };
            // The identity's UserData is what the ticket carries, so the next request can recover
            // roles and permissions without the user object.
            FXUserIdentity signedIn = new FXUserIdentity(user);
            // Version 1, issued now, valid for 30 minutes, not persistent; a ticket already past
            // its expiry would give an unauthenticated identity.
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, user.username, DateTime.Now,
                DateTime.Now.AddMinutes(30), false, signedIn.UserData);
            #endregion

            #region Request kế tiếp: định danh lấy lại từ ticket, cookie ngôn ngữ, phiên
            ExampleCompany company = new ExampleCompany { ID = 1, Name = "Example Company", ShortName = "EXAMPLE" };
            FXContext context = new FXContext("http://localhost/", Path.GetTempPath(), company);
            FXUserIdentity identity = new FXUserIdentity(ticket);

            HttpRequest request = new HttpRequest("", "http://localhost/", "");
            // Without a fourth argument no cookie is sent, and Language falls back to "vi".
            if (args.Length > 3)
            {
                request.Cookies.Add(new HttpCookie(context.LanguageCookie, args[3]));
            }
            HttpContext.Current = new HttpContext(request, new HttpResponse(Console.Out));
            // Session id "example", 20-minute timeout, new session, cookie mode, in-process,
            // writable.
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("example",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The principal's roles come from the restored identity, so role checks match what the
            // ticket carried.
            HttpContext.Current.User = new GenericPrincipal(identity, identity.Roles);
            #endregion

            #region Bắt đầu phiên
            // Initial may run only once per session; a second call throws until Destroy clears it.
            FXContext.Initial(context);
            IFXContext current = FXContext.Current;
            Console.WriteLine("User: " + current.CurrentUser.username);
            Console.WriteLine("Roles: " + string.Join(", ", identity.Roles));
            Console.WriteLine("Permissions: " + string.Join(", ", identity.Permissions));
            Console.WriteLine("SysAdmin: " + identity.IsSysAdmin());
            Console.WriteLine("Language: " + current.Language);
            FXContext.Destroy();
            #endregion
            return 0;
        }
    }
}
