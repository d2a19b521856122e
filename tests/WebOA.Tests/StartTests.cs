using System;
using System.Data.SqlClient;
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

            string mark = "J0-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var conn = new SqlConnection(Site.Db))
            {
                conn.Open();
                var insert = new SqlCommand("INSERT INTO WebOA_Affair (Subject, Recipients, Censor, SendTime) VALUES (@Mark + 'affair', 'admin', 1, getdate());" +
                    "INSERT INTO WebOA_News (Subject, Kind, Censor, SendTime) VALUES (@Mark + 'news', '0001', 1, getdate())", conn);
                insert.Parameters.AddWithValue("@Mark", mark);
                insert.ExecuteNonQuery();
            }
            var site = Site.Login();
            Assert.EndsWith("/Default.aspx", site.Url.AbsolutePath);
            Assert.Contains(mark + "affair", site.Html);
            Assert.Contains(mark + "news", site.Html);
        }
    }
}
