/*
 * Forms login checked against system_UserDetail, plus a role provider over system_UsersInRoles. A
 * login needs an active row (Censor = 1) whose UserName equals the trimmed input and whose
 * Password equals the input exactly. On success the row's fields go into Session["userData"] and
 * the forms ticket is issued. A first request carrying a logout value ends both session and
 * ticket. Roles are queried on every call, and the provider's other operations throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace WebOA
{
    /// <summary>
    /// The login page: checks user name and password against system_UserDetail and fills
    /// Session["userData"] (user, name, kind, size, mass) that the pages read.
    /// </summary>
    public class Login : System.Web.UI.Page
    {
        protected TextBox txtUser;
        protected TextBox txtPassword;
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A bare "?logout" is stored under a null key, so this needs a value, such as
            // ?logout=1.
            if (!IsPostBack && Request.QueryString["logout"] != null)
            {
                // Session and forms ticket are separate, so both are ended.
                Session.Abandon();
                FormsAuthentication.SignOut();
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // The password is compared as stored in the column, untrimmed.
            DataTable dt = Lib.Query("SELECT UserName, TrueName, Kind, Size, Mass FROM system_UserDetail WHERE Censor = 1 AND UserName = @User AND Password = @Password",
                Lib.Param("@User", txtUser.Text.Trim()), Lib.Param("@Password", txtPassword.Text));
            if (dt.Rows.Count == 0)
            {
                lblMessage.Text = "用户名或密码错误！";
                return;
            }
            DataRow row = dt.Rows[0];
            // Every value is a string; NULL columns give "".
            Session["userData"] = new Dictionary<string, string> {
                { "user", row["UserName"].ToString() }, { "name", row["TrueName"].ToString() }, { "kind", row["Kind"].ToString() },
                { "size", row["Size"].ToString() }, { "mass", row["Mass"].ToString() } };
            // Issues a cookie that ends with the browser session (false) and redirects to the
            // return URL, or to the default page when there is none.
            FormsAuthentication.RedirectFromLoginPage(row["UserName"].ToString(), false);
        }
    }

    /// <summary>Roles of a user from system_UsersInRoles, for User.IsInRole and Roles.IsUserInRole.</summary>
    public class UserRoles : RoleProvider
    {
        public override string ApplicationName { get; set; }

        public override string[] GetRolesForUser(string username)
        {
            // One query per call, with no caching.
            return Lib.Query("SELECT RoleName FROM system_UsersInRoles WHERE UserName = @User", Lib.Param("@User", username))
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            // Role names are compared with ordinal, case-sensitive equality.
            return GetRolesForUser(username).Contains(roleName);
        }

        public override bool RoleExists(string roleName) { throw new NotSupportedException(); }
        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override string[] GetUsersInRole(string roleName) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
        public override void CreateRole(string roleName) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override void AddUsersToRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
    }
}
