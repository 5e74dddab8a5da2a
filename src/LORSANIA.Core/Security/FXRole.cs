/*
 * A named role that carries a list of FXPermission. FXUserIdentity reads each role's name and its
 * permissions' names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web;
using System.Web.Compilation;
using System.Web.Security;
using System.Web.SessionState;
using System.Resources;

namespace LORSANIA.Core.Security
{
    public class FXRole
    { 
        public virtual string name
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until assigned, so code that enumerates Permissions needs a list set first.
        /// </summary>
        private IList<FXPermission> _Permissions;

        public virtual IList<FXPermission> Permissions
        {
            get { return _Permissions; }
            set { _Permissions = value; }
        }
    }
}
