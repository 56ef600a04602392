/*
 * Checks the first start: a new session shows the login page with the demo user filled in, and
 * logging in with the default demo credentials reaches the main page.
 */
using Xunit;

namespace PriroVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheLoginPageWithTheDemoSettings()
        {
            using (var s = new Session())
            {
                var screen = s.Run("show");
                Assert.Contains("LoginPage", screen);
                Assert.Contains("txtUserName=[demo]", screen);
            }
        }

        [Fact]
        public void TheDemoUserLogsInToTheMainPage()
        {
            using (var s = new Session())
            {
                var screen = s.LogIn();
                Assert.Contains("MainPage", screen);
                Assert.Contains("Demo", screen);
            }
        }
    }
}
