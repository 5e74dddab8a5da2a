/*
 * A named permission with an id and a description. FXRole holds a list of these, and
 * FXUserIdentity collects their names into its permission list.
 */
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web;
using System.Web.Compilation;
using System.Web.Security;
using System.Web.SessionState;
using System.Resources;

namespace LORSANIA.Core.Security
{
    public class FXPermission
    {
        public FXPermission()
        {
        }
        public virtual int permissionid
        {
            get;
            set;
        }
        public virtual string name
        {
            get;
            set;
        }
        public virtual string description
        {
            get;
            set;
        }
    }
}
