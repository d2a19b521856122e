/*
 * Checks the shared library's rule matching, in C# with InRule and in SQL with MyRule, and its
 * code numbering, against the seeded users, departments and roles.
 */
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The shared library's rules on the seeded users, departments and roles.</summary>
    public class LibTests
    {
        [Fact]
        public void RuleListsHoldUserDepartmentAndRoleEntries()
        {
            // An entry may be a user name, a department code or a role. With 1 as the last
            // argument an empty list matches anyone; with 0 it matches nobody.
            Assert.True(Lib.InRule("lisi,zhangsan", "zhangsan", 0));
            Assert.True(Lib.InRule("0002", "wangwu", 0));
            Assert.True(Lib.InRule("OaNewsAdmin", "admin", 0));
            Assert.False(Lib.InRule("zhangsan,0002,OaAdmin", "lisi", 0));
            Assert.True(Lib.InRule("", "lisi", 1));
            Assert.False(Lib.InRule("", "lisi", 0));
            // MyRule yields a SQL condition; on one existing row the count is 1 exactly when the
            // rule holds.
            Assert.Equal(1, Lib.Count("system_UserDetail", "UserName = 'admin' AND " + Lib.MyRule("N'x,OaAdmin'", "admin", 0)));
            Assert.Equal(1, Lib.Count("system_UserDetail", "UserName = 'admin' AND " + Lib.MyRule("N'0001'", "lisi", 0)));
            Assert.Equal(0, Lib.Count("system_UserDetail", "UserName = 'admin' AND " + Lib.MyRule("N'zhangsan,0002'", "lisi", 0)));
            Assert.Equal(1, Lib.Count("system_UserDetail", "UserName = 'admin' AND " + Lib.MyRule("NULL", "lisi", 1)));
        }

        [Fact]
        public void NewCodeIsTheNextFourDigitChild()
        {
            // Top-level codes have four digits, and a child appends four more.
            Assert.Equal("0003", Lib.NewCode("system_UserKind", ""));
            Assert.Equal("00010001", Lib.NewCode("system_UserKind", "0001"));
        }
    }
}
