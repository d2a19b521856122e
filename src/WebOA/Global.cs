using System;
using System.Web;

/// <summary>
/// The application class that Global.asax inherits; the compiled Flow page types
/// Context.ApplicationInstance as global_asax.
/// </summary>
public class global_asax : HttpApplication
{
}
