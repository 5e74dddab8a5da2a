/*
 * User record with the stored password plus its format and salt, recovery question and answer,
 * approval flag, failed attempts, department, full name and a list of FXRole. FXUserIdentity
 * builds its role and permission names from Roles, and FXContext.CurrentUser returns the instance
 * held by that identity.
 */
using System;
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
    /// <summary>
    /// Mô tả dữ liệu một người dùng
    /// </summary>
    public class FXUser
    {
        public FXUser()
        {
        } 

        public virtual int userid
        {
            get;
            set;
        }

        public virtual string username
        {
            get;
            set;
        }
        /// <summary>
        /// Dạng mã hóa của password
        /// </summary>
        public virtual string password
        {
            get;
            set;
        }

        public virtual int PasswordFormat
        {
            get;
            set;
        }

        public virtual string PasswordSalt
        {
            get;
            set;
        }

        public virtual string email
        {
            get;
            set;
        }

        public virtual string PasswordQuestion
        {
            get;
            set;
        }

        public virtual string PasswordAnswer
        {
            get;
            set;
        }

        /// <summary>
        /// Xác định xem người dùng đã được kích hoạt hay chưa?
        /// </summary>
        public virtual bool IsApproved
        {
            get;
            set;
        }
        /// <summary>
        /// The field initializer stamps the construction time, so a new user has a creation date
        /// even if CreateDate is never set; a loader that assigns it replaces that value.
        /// </summary>
        private DateTime createDate = DateTime.Now;

        public virtual DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public virtual int FailedPasswordAttemptCount
        {
            get;
            set;
        }

        public virtual int DepartmentId
        {
            get;
            set;
        }

        public virtual string FullName
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until assigned. FXUserIdentity(FXUser) enumerates Roles and each role's
        /// Permissions, so both must be set, even as empty lists, before that constructor is used.
        /// </summary>
        private IList<FXRole> _Roles;

        public virtual IList<FXRole> Roles
        {
            get { return _Roles; }
            set { _Roles = value; }
        }
    }
}
