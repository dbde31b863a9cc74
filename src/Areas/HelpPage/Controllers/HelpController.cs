/*
 * Serves the Web API help pages. The index lists every description the API explorer finds in the
 * global configuration, and the single page shows one API along with the samples stored by media
 * type.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Mvc;

namespace Tarjetas.Areas.HelpPage.Controllers
{
    public class HelpController : Controller
    {
        private static Collection<ApiDescription> Apis
        {
            get { return GlobalConfiguration.Configuration.Services.GetApiExplorer().ApiDescriptions; }
        }

        public ActionResult Index()
        {
            return View("Index", Apis);
        }

        public ActionResult Api(string apiId)
        {
            ApiDescription api = Apis.FirstOrDefault(d => d.GetFriendlyId() == apiId);
            if (api == null)
            {
                // An id that matches no description falls back to the full index view instead of
                // an error.
                return Index();
            }
            ViewBag.Samples = GlobalConfiguration.Configuration.GetSamples();
            return View(api);
        }
    }
}
