/*
 * Contract for the per-session context that FXContext implements: user, company, site URL, data
 * directory and language cookie.
 */
using System.Web;
using System.Web.UI;
using System.Xml.Serialization;
using System.Xml.Schema;
using LORSANIA.Core.Security;

namespace LORSANIA.Core
{
    public interface IFXContext
    {
        FXUser CurrentUser { get; }
        ICompany CurrenCompany { get; }
        string CurrentSiteUrl { get; }
        string PhysicalSiteDataDirectory { get; set; }
        string LanguageCookie { get; }
        string Language { get; }
    }
}
