/*
 * Checks login both ways: a wrong password stays on Login.aspx with the error text, while the
 * right one reaches Default.aspx, whose desktop shows a freshly inserted affair and news item.
 */
using System;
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

            string mark = "login-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Both rows share one unique mark, so the later checks match only these rows.
            Site.Scalar("INSERT INTO WebOA_Affair (Subject, Recipients, Censor, SendTime) VALUES (@p0 + 'affair', 'admin', 1, getdate());" +
                "INSERT INTO WebOA_News (Subject, Kind, Censor, SendTime) VALUES (@p0 + 'news', '0001', 1, getdate())", mark);
            var site = Site.Login();
            Assert.EndsWith("/Default.aspx", site.Url.AbsolutePath);
            Assert.Contains(mark + "affair", site.Html);
            Assert.Contains(mark + "news", site.Html);
        }
    }
}
