using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The database stand-in through Mono's SqlClient, as the site uses it.</summary>
    public class StandInTests
    {
        static DataTable Table(string sql, params SqlParameter[] parameters)
        {
            using (var adapter = new SqlDataAdapter(sql, Site.Db))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        [Fact]
        public void TSqlFormsOfTheSiteRunOnPostgreSql()
        {
            var row = Table(@"SELECT TOP 1 [UserName], Total = ISNULL(NULLIF(1, 1), 5), LEN('ab  ') AS Len, CHARINDEX('c', 'abc') AS Pos,
                REPLICATE('　', 2) + LEFT(TrueName, 1) AS Indent, CONVERT(varchar(10), CONVERT(datetime, '2026-03-04 05:06:07'), 120) AS Day,
                DATEDIFF(day, '2026-01-01', DATEADD(month, 1, '2026-01-01')) AS Days, dbo.GetSpell(N'张三') AS Spell,
                STUFF((SELECT ',' + UserName FROM system_UserDetail WHERE Kind = @Kind ORDER BY UserName FOR XML PATH('')), 1, 1, '') AS Users
                FROM system_UserDetail WHERE Censor = 1 AND UserName = @User",
                new SqlParameter("@Kind", "0002"), new SqlParameter("@User", "zhangsan")).Rows[0];
            Assert.Equal("zhangsan", row["UserName"]);
            Assert.Equal(5, Convert.ToInt32(row["Total"]));
            Assert.Equal(2, Convert.ToInt32(row["Len"]));
            Assert.Equal(3, Convert.ToInt32(row["Pos"]));
            Assert.Equal("　　张", row["Indent"]);
            Assert.Equal("2026-03-04", row["Day"]);
            Assert.Equal(31, Convert.ToInt32(row["Days"]));
            Assert.Equal("ZS", row["Spell"]);
            Assert.Equal("wangwu", row["Users"]);
            Assert.IsType<bool>(Table("SELECT Censor FROM system_UserDetail WHERE UserName = 'admin'").Rows[0][0]);
        }

        [Fact]
        public void InsertThenScopeIdentityReturnsTheNewId()
        {
            using (var conn = new SqlConnection(Site.Db))
            {
                conn.Open();
                var insert = new SqlCommand("INSERT INTO system_Message (Users, Message) VALUES (@Users, 'x'); SELECT SCOPE_IDENTITY()", conn);
                insert.Parameters.AddWithValue("@Users", "lisi");
                var id = Convert.ToInt32(insert.ExecuteScalar());
                Assert.Equal(id, Convert.ToInt32(new SqlCommand("SELECT SCOPE_IDENTITY()", conn).ExecuteScalar()));
                Assert.Equal("lisi", new SqlCommand("SELECT Users FROM system_Message WHERE Id = " + id, conn).ExecuteScalar());
            }
        }

        [Fact]
        public void WrongStatementIsASqlExceptionAndTheConnectionGoesOn()
        {
            using (var conn = new SqlConnection(Site.Db))
            {
                conn.Open();
                Assert.Throws<SqlException>(() => new SqlCommand("SELECT NoSuchColumn FROM system_UserDetail", conn).ExecuteScalar());
                Assert.Equal(1, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM system_UserDetail WHERE UserName = 'admin'", conn).ExecuteScalar()));
            }
        }
    }
}
