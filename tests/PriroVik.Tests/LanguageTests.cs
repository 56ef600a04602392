/*
 * Checks that constructing the login string set with a language switches its static UserName text,
 * first to English, then to Turkish.
 */
using MobileLanguages;
using MobileLanguages.Language.Login;
using Xunit;

namespace PriroVik.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void TheChosenLanguageGivesTheStrings()
        {
            new lngLogin(Languages.ENGLISH);
            Assert.Equal("UserName", lngLogin.UserName);
            new lngLogin(Languages.TURKISH);
            Assert.Equal("Kullanıcı Adı", lngLogin.UserName);
        }
    }
}
