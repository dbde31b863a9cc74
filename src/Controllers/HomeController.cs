/*
 * Renders the MVC home page view, with ViewBag.Title set to "Home Page".
 */
using System.Web.Mvc;

namespace Tarjetas.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Title = "Home Page";

            return View();
        }
    }
}
