/*
 * At application start, maps URLs as controller/action/id, where missing segments default to Home,
 * Index and no id.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;

namespace AlreRex
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
