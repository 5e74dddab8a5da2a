/*
 * xUnit tests of FXContext, each run against a fresh fake request from WebRequest.Start, because
 * HttpContext.Current is shared static state. They check the Initial, Current and Destroy
 * lifecycle and that IsInitial is false with no request or no session. They also check that
 * CurrentUser comes from an authenticated FXUserIdentity principal and that Language is read from
 * the company's cookie.
 */
using System;
using System.Security.Principal;
using System.Web;
using LORSANIA.Core.Security;
using Xunit;

namespace LORSANIA.Core.Tests
{
    public class FXContextTests
    {
        static FXContext NewContext()
        {
            // ShortName ACME makes the expected language cookie LANGUAGE_COOKIE.ACME.
            return new FXContext("http://localhost/", "/tmp", new TestCompany { ShortName = "ACME" });
        }

        [Fact]
        public void ContextLivesInTheSessionUntilDestroyed()
        {
            WebRequest.Start();
            Assert.False(FXContext.IsInitial());

            FXContext context = NewContext();
            FXContext.Initial(context);

            Assert.True(FXContext.IsInitial());
            Assert.Same(context, FXContext.Current);
            // Assert.Throws matches the exact type, so these calls must throw Exception itself,
            // not a subclass.
            Assert.Throws<Exception>(() => FXContext.Initial(NewContext()));

            FXContext.Destroy();
            Assert.False(FXContext.IsInitial());
            // After Destroy, Current throws instead of returning null.
            Assert.Throws<Exception>(() => FXContext.Current);
        }

        [Fact]
        public void IsNotInitialWithoutRequestOrSession()
        {
            HttpContext.Current = null;
            Assert.False(FXContext.IsInitial());

            WebRequest.Start(false);
            Assert.False(FXContext.IsInitial());
        }

        [Fact]
        public void CurrentUserIsTheUserOfTheAuthenticatedIdentity()
        {
            FXUser user = FXUserIdentityTests.Alice();
            WebRequest.Start().User = new GenericPrincipal(new FXUserIdentity(user), new string[0]);
            Assert.Same(user, NewContext().CurrentUser);

            // A ticket that expired a minute ago yields an unauthenticated identity, so
            // CurrentUser is null even though a principal is set.
            HttpContext.Current.User = new GenericPrincipal(new FXUserIdentity(FXUserIdentityTests.Ticket("bob", "", -1)), new string[0]);
            Assert.Null(NewContext().CurrentUser);
        }

        [Fact]
        public void LanguageComesFromTheCompanysCookieElseVi()
        {
            WebRequest.Start(true, new HttpCookie("LANGUAGE_COOKIE.ACME", "en"));
            Assert.Equal("en", NewContext().Language);

            // A cookie for another company is ignored.
            WebRequest.Start(true, new HttpCookie("LANGUAGE_COOKIE.OTHER", "en"));
            Assert.Equal("vi", NewContext().Language);

            // The value "Default" and an empty value both fall back to "vi".
            WebRequest.Start(true, new HttpCookie("LANGUAGE_COOKIE.ACME", "Default"));
            Assert.Equal("vi", NewContext().Language);

            WebRequest.Start(true, new HttpCookie("LANGUAGE_COOKIE.ACME", ""));
            Assert.Equal("vi", NewContext().Language);
        }
    }
}
