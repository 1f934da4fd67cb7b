/*
 * Global hooks the ASP.NET application, session and request events by handler name, and all eight
 * handlers are empty, so it adds no behaviour yet.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace ClienteWebFotos
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public partial class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// ASP.NET runs this once per application domain, before the first request is served.
		/// </summary>
		protected virtual void Application_Start(Object sender, EventArgs e)
		{

		}

		protected virtual void Session_Start(Object sender, EventArgs e)
		{

		}

		protected virtual void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected virtual void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected virtual void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// ASP.NET raises this for exceptions that no page handled.
		/// </summary>
		protected virtual void Application_Error(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// ASP.NET raises this only when session state is kept in process.
		/// </summary>
		protected virtual void Session_End(Object sender, EventArgs e)
		{

		}

		protected virtual void Application_End(Object sender, EventArgs e)
		{

		}
	}
}
