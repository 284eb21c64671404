/*
 * Copies the str_connection application setting into every new session, so that pages can read the
 * connection string from Session.
 */
namespace free
{
	using System;
	using System.Web.Configuration;

	public class Global : System.Web.HttpApplication
	{
		protected void Session_Start(Object sender, EventArgs e)
		{
			Session["str_connection"]=WebConfigurationManager.AppSettings["str_connection"];
		}
	}
}
