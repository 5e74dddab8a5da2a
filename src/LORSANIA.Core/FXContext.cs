/*
 * Holds one session's site context (site URL, physical data directory, company and signed-in user)
 * under the "_FXContext" session key. Initial stores it once, Current reads it back and throws if
 * it is absent, IsInitial checks without throwing, and Destroy clears it. CurrentUser takes the
 * user from the request's FXUserIdentity when one is authenticated. Language reads a cookie whose
 * name is scoped by the company's short name.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Xml.Serialization;
using LORSANIA.Core.Security;

namespace LORSANIA.Core
{
    public class FXContext : IFXContext
    {
        /// <summary>
        /// Pass a company whenever Language or LanguageCookie will be read, since both dereference
        /// it.
        /// </summary>
        public FXContext(string mCurrentSiteUrl, string mPhysicalSiteDataDirectory, ICompany mCurrentCompany = null)
        {
            _currentSiteUrl = mCurrentSiteUrl;
            _physicalSiteDataDirectory = mPhysicalSiteDataDirectory;
            _CurrentCompany = mCurrentCompany; 
        }

        private string _currentSiteUrl;
        private string _physicalSiteDataDirectory;
        private FXUser _CurrentUser;
        private ICompany _CurrentCompany;
        const string LANGUAGE_COOKIE = "LANGUAGE_COOKIE";
        public FXUser CurrentUser
        {
            get {
                if (HttpContext.Current != null && HttpContext.Current.User.Identity != null)
                {
                    // The cached user is refreshed only for an authenticated FXUserIdentity; for
                    // an anonymous request or another identity type, the last cached value
                    // (possibly null) is returned.
                    if (HttpContext.Current.User.Identity.IsAuthenticated && HttpContext.Current.User.Identity is FXUserIdentity)
                    {
                        FXUserIdentity ide = (FXUserIdentity)HttpContext.Current.User.Identity;
                        _CurrentUser = ide.CurrentUser;
                    }
                }
                return _CurrentUser; 
            }
            
        }

        public ICompany CurrenCompany
        {
            get { return _CurrentCompany; }
        }

        public string CurrentSiteUrl
        {
            get { return _currentSiteUrl; }
        }

        public string PhysicalSiteDataDirectory { get { return _physicalSiteDataDirectory; } set { _physicalSiteDataDirectory = value; } }

        public static IFXContext Current
        {
            get
            {
                // Because of the `as` cast, an entry of another type counts as missing and also
                // throws; a live request with a session is required.
                IFXContext ret = HttpContext.Current.Session["_FXContext"] as IFXContext;
                if (ret == null) throw new Exception("Context chưa được khởi tạo, hoặc đã bị thay đổi");
                return ret;
            }
        }

        public static void Initial(IFXContext mContext)
        {
            IFXContext ret = HttpContext.Current.Session["_FXContext"] as IFXContext;
            // An existing context is never overwritten; call Destroy first to replace it.
            if (ret != null) throw new Exception("Context đã được khởi tạo rồi");

            System.Web.HttpContext.Current.Session["_FXContext"] = mContext;
        }

        public static void Destroy()
        {
            System.Web.HttpContext.Current.Session["_FXContext"] = null;
        }

        public static bool IsInitial()
        {
            // Unlike Current and Initial, this returns false outside a request or when the session
            // is unavailable.
            if (HttpContext.Current == null || HttpContext.Current.Session == null) return false;
            IFXContext ret = HttpContext.Current.Session["_FXContext"] as IFXContext;

            return ret != null;
        }

        static string shortName = null;

      
        public string Language
        {
            get
            {
                System.Web.HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies[LanguageCookie];
                // A missing or empty cookie, or "default" in any letter case, gives "vi"; any
                // other value such as "en" is returned as stored.
                if (cookie == null || string.IsNullOrEmpty(cookie.Value) || cookie.Value.ToLower()=="default") return "vi";
                return cookie.Value; 
                
            }
        }
        public string LanguageCookie
        {
            // For a company whose ShortName is "abc", this gives "LANGUAGE_COOKIE.abc", so each
            // company keeps its own language choice.
            get { return LANGUAGE_COOKIE + "." + CurrenCompany.ShortName; }
        }
    }
}
