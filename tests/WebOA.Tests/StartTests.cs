using Xunit;

namespace WebOA.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginOpensDesktopWithBothWidgetsAndWrongPasswordIsRefused()
        {
            var wrong = Site.Login("admin", "wrong");
            Assert.Contains("Login.aspx", wrong.Url.AbsolutePath);
            Assert.Contains("用户名或密码错误", wrong.Html);

            var site = Site.Login();
            Assert.EndsWith("/Default.aspx", site.Url.AbsolutePath);
            Assert.Contains("AffairItem1", site.Html);
            Assert.Contains("NewsItem1", site.Html);
        }
    }
}
