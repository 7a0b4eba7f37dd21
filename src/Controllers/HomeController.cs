/*
 * MVC controller that returns the MainPage view for Index and has two POST actions that return
 * strings: a greeting, and the square of a sum read from JSON.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace AlreRex.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View("MainPage");
            
        }

        // - реакция на вызов броузером ассинхронной команды Post 
        [HttpPost]
        public string Hello(string s)
        {
            Response.ContentType = "text/plain";
            return "Hello, " + s;
        }

        [HttpPost]
        public string DoMaths(string s)
        {
            DigitPair dp = JsonConvert.DeserializeObject<DigitPair>(s);

            if (dp != null)
            {
                // A² + B² + 2AB equals (A + B)², so {"A":2,"B":3} gives 4 + 9 + 12 = 25, which is
                // serialized as "25".
                double res = dp.A * dp.A + dp.B * dp.B + 2* dp.A * dp.B;

                return JsonConvert.SerializeObject(res);
            }
            else
                return null;
        }
    }
}
