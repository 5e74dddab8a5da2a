/*
 * Tests the ways FXUserIdentity is built. From a stored user it takes the roles and the
 * permissions flattened in role order. Given explicit roles, those replace the user's roles. From
 * a forms ticket, UserData carries roles and permissions as Roles and Per elements. The tests also
 * cover expired tickets, malformed UserData, the "InCache" marker read from the HttpRuntime cache,
 * and the sysadmin check. Alice and Ticket are shared with FXContextTests.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using LORSANIA.Core.Security;
using Xunit;

namespace LORSANIA.Core.Tests
{
    public class FXUserIdentityTests
    {
        /// <summary>
        /// Two roles with three permissions; flattened in role order they are EditPage, Publish,
        /// View.
        /// </summary>
        public static FXUser Alice()
        {
            return new FXUser
            {
                username = "alice",
                Roles = new List<FXRole>
                {
                    new FXRole { name = "Editor", Permissions = new List<FXPermission> { new FXPermission { name = "EditPage" }, new FXPermission { name = "Publish" } } },
                    new FXRole { name = "Viewer", Permissions = new List<FXPermission> { new FXPermission { name = "View" } } }
                }
            };
        }

        /// <summary>
        /// Issued an hour ago and expiring after the given minutes, so a negative value builds a
        /// ticket that is already expired.
        /// </summary>
        public static FormsAuthenticationTicket Ticket(string name, string userData, int minutes = 30)
        {
            return new FormsAuthenticationTicket(1, name, DateTime.Now.AddHours(-1), DateTime.Now.AddMinutes(minutes), false, userData);
        }

        [Fact]
        public void FromStoredUserTakesRolesAndAllTheirPermissions()
        {
            FXUser user = Alice();
            FXUserIdentity identity = new FXUserIdentity(user);

            Assert.Equal("alice", identity.Name);
            Assert.True(identity.IsAuthenticated);
            Assert.Same(user, identity.CurrentUser);
            Assert.Equal(new[] { "Editor", "Viewer" }, identity.Roles);
            Assert.Equal(new[] { "EditPage", "Publish", "View" }, identity.Permissions);
        }

        [Fact]
        public void WithGivenRolesUsesThoseRoles()
        {
            // The given roles replace the user's own: only Admin remains.
            FXUserIdentity identity = new FXUserIdentity(Alice(), new[] { "Admin" });

            Assert.True(identity.IsAuthenticated);
            Assert.Equal("CaldarelAuthentications", identity.AuthenticationType);
            Assert.Equal(new[] { "Admin" }, identity.Roles);
        }

        [Fact]
        public void TicketCarriesIdentityAndIsRestored()
        {
            // Round trip: UserData from an identity built on the user goes into a ticket, and a
            // new identity is read back from it.
            FXUserIdentity restored = new FXUserIdentity(Ticket("alice", new FXUserIdentity(Alice()).UserData));

            Assert.True(restored.IsAuthenticated);
            Assert.Equal("alice", restored.Name);
            Assert.Equal("alice", restored.CurrentUser.username);
            Assert.Equal(new[] { "Editor", "Viewer" }, restored.Roles);
            Assert.Equal(new[] { "EditPage", "Publish", "View" }, restored.Permissions);
        }

        [Fact]
        public void ExpiredTicketIsNotAuthenticated()
        {
            Assert.False(new FXUserIdentity(Ticket("alice", "<Roles>Editor</Roles>", -1)).IsAuthenticated);
        }

        [Fact]
        public void UserDataThatIsNotTheExpectedXmlIsIgnored()
        {
            // An unclosed element, or Per with no Roles, leaves roles and permissions empty while
            // the ticket still authenticates.
            FXUserIdentity broken = new FXUserIdentity(Ticket("alice", "<Roles>Editor<Per>"));
            FXUserIdentity noRoles = new FXUserIdentity(Ticket("alice", "<Per>EditPage</Per>"));

            Assert.True(broken.IsAuthenticated);
            Assert.Empty(broken.Roles);
            Assert.Empty(broken.Permissions);
            Assert.Empty(noRoles.Roles);
            Assert.Empty(noRoles.Permissions);
        }

        [Fact]
        public void InCacheUserDataIsReadFromTheCache()
        {
            // Start sets the app path data that HttpRuntime.Cache needs; the entry is keyed by the
            // ticket's user name.
            WebRequest.Start().Cache.Insert("bob", "<Roles>Editor</Roles><Per>Publish</Per>");

            // UserData "InCache" makes the identity read its roles and permissions from the cached
            // string instead.
            FXUserIdentity restored = new FXUserIdentity(Ticket("bob", "InCache"));

            Assert.Equal(new[] { "Editor" }, restored.Roles);
            Assert.Equal(new[] { "Publish" }, restored.Permissions);
        }

        [Fact]
        public void OnlyRootInAnyCaseIsSysAdmin()
        {
            // "Root" with a capital R counts as sysadmin, so the comparison ignores case; a user
            // with ordinary roles does not.
            Assert.True(new FXUserIdentity(new FXUser { username = "Root" }, new string[0]).IsSysAdmin());
            Assert.False(new FXUserIdentity(Alice()).IsSysAdmin());
        }
    }
}
