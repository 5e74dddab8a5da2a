using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web;
using System.Web.Compilation;
using System.Web.Security;
using System.Web.SessionState;
using System.Xml;
using System.Linq;
using System.Resources;

namespace LORSANIA.Core.Security
{
    /// <summary>
    /// Identity built from a user, a user plus role names, or a forms ticket. UserData writes roles
    /// and permissions in the format the ticket constructor reads.
    /// </summary>
    public class FXUserIdentity : IIdentity
    {
        #region "    Contructors  "

        private string username;
        private FXUser _UserData;
        private string _AuthenticationType;
        private bool _IsAuthenticate=false;
        private List<string> _Permissions = new List<string>();
        private string[] _Roles = new string[] { };

        /// <summary>
        /// Tải thông tin định danh từ một thông tin người dùng người dùng được cung cấp
        /// </summary>
        /// <param name="userTemp"></param>
        public FXUserIdentity(FXUser userTemp)
        {
            _IsAuthenticate = true;
            _UserData = userTemp;
            username = userTemp.username;

            //Build Roles Data
            _Roles = (from p in userTemp.Roles select p.name).ToArray();
            _Permissions = new List<string>();
            foreach (FXRole r in userTemp.Roles)
            {
                _Permissions.AddRange((from p in r.Permissions select p.name).ToList());
            }
        }

        /// <summary>
        /// Tải thông tin định danh từ một thông tin người dùng người dùng được cung cấp
        /// </summary>
        /// <param name="userTemp"></param>
        public FXUserIdentity(FXUser userTemp, string[] mRoles)
        {
            // Unlike the other constructors, this one leaves Permissions empty.
            _UserData = userTemp;
            _IsAuthenticate = true;

            username = userTemp.username;
            _AuthenticationType = "CaldarelAuthentications";
            _Roles = mRoles;
        }

        /// <summary>
        /// Tải thông tin định danh từ một thông tin người dùng xác thực được đính kèm trong Cookies
        /// </summary>
        /// <param name="mTicket"></param>
        public FXUserIdentity(FormsAuthenticationTicket mTicket)
        {
            // An expired ticket still yields an identity, but with IsAuthenticated false.
            _IsAuthenticate = !mTicket.Expired;
            _AuthenticationType = "CaldarelAuthentications";
            username = mTicket.Name;
            // _UserData is always null here, so a user with only username set is created.
            if (_UserData == null) _UserData = new FXUser { username = username};

            #region Thông tin Định danh theo mức độ: Company >> UserGroup >> User
            //Tìm thông tin định danh người dùng cùng nhóm
            string identityGroupData = mTicket.UserData;

            // The ticket may carry the marker "InCache" and keep the data in the cache under the
            // user name. If that entry is gone, the result is null and no roles or permissions are
            // loaded.
            if (identityGroupData == "InCache")
            { 
                identityGroupData = HttpContext.Current.Cache[mTicket.Name] as string;
            }

            if (!string.IsNullOrEmpty(identityGroupData))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // The data is a run of sibling elements, e.g. <Roles>a,b</Roles><Per>x</Per>,
                    // so it needs one root to parse.
                    string sdoc = "<Root>" + identityGroupData + "</Root>";
                    doc.LoadXml(sdoc);

                    //Xác định thông tin các phân quyền được gán cho nhóm và người dùng
                    string str_roles = doc.GetElementsByTagName("Roles")[0].InnerText;
                    // An empty Roles element gives an array with one empty string, not an empty
                    // array.
                    Roles = str_roles.Split(',');

                    foreach (XmlNode node in doc.GetElementsByTagName("Per"))
                    {
                        Permissions.Add(node.InnerText);
                    }
                }
                catch
                { 
                    //ignore errors
                }
            }
            #endregion
        }
        #endregion

        #region "     Properties   "

        /// <summary>
        /// Properties
        /// </summary>
        public string Name
        {
            get { return username; }
        }

        public FXUser CurrentUser
        {
            get { return _UserData; }
        }

        public string AuthenticationType
        {
            get { return _AuthenticationType; }
        }

        public bool IsAuthenticated
        {
            get { return _IsAuthenticate; }
        }

        public List<string> Permissions
        {
            get { return _Permissions; }
            set { _Permissions = value; }
        }

        public string[] Roles
        {
            get { return _Roles; }
            set { _Roles = value; }
        }

        public string UserData
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Roles {"a","b"} and permission "x" give <Roles>a,b</Roles><Per>x</Per>.
                sb.AppendFormat("<Roles>{0}</Roles>", string.Join(",", Roles));

                foreach (string s in Permissions)
                {
                    sb.AppendFormat("<Per>{0}</Per>", s);
                }

                return sb.ToString();
            }
        }
        #endregion
        #region"   Utility Methods"

        /// <summary>
        /// Xác định xem người dùng hiện có phải là Administrator hay không?
        /// </summary>
        /// <returns></returns>
        public bool IsSysAdmin()
        {
            // Case-insensitive match on the user name only; roles are not consulted. A null
            // username throws.
            return username.ToLower() == "root";
        }
        #endregion
    } 
}
