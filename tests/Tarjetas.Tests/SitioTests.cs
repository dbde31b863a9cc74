/*
 * Checks the MVC home page, the sample values API and the help pages. The help test sets up the
 * Web API configuration by hand, then finds the Login API by its id. It also checks that an
 * unknown id falls back to the index.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Dispatcher;
using System.Web.Mvc;
using System.Web.Routing;
using Tarjetas.Areas.HelpPage;
using Tarjetas.Areas.HelpPage.Controllers;
using Tarjetas.Controllers;
using Xunit;

namespace Tarjetas.Tests
{
    public class SitioTests
    {
        [Fact]
        public void PaginaDeInicio()
        {
            Assert.Equal("Home Page", Assert.IsType<ViewResult>(new HomeController().Index()).ViewBag.Title);
        }

        [Fact]
        public void ApiValues()
        {
            Assert.Equal(new[] { "value1", "value2" }, new ValuesController().Get());
        }

        [Fact]
        public void AyudaDescribeCadaApi()
        {
            // As Application_Start joins them; outside ASP.NET the plain resolvers find the controllers.
            GlobalConfiguration.Configuration.Services.Replace(typeof(IAssembliesResolver), new DefaultAssembliesResolver());
            GlobalConfiguration.Configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver());
            // The help area is registered and Web API is configured before HelpController is
            // built, because the controller reads its descriptions and samples from the global
            // configuration.
            new HelpPageAreaRegistration().RegisterArea(new AreaRegistrationContext("HelpPage", new RouteCollection()));
            GlobalConfiguration.Configure(WebApiConfig.Register);
            var ayuda = new HelpController();

            Assert.Contains((IEnumerable<ApiDescription>)((ViewResult)ayuda.Index()).Model, a => a.RelativePath == "api/Login");
            // The id POST-api-Login selects the POST description of api/Login.
            var pagina = (ViewResult)ayuda.Api("POST-api-Login");
            Assert.Equal("api/Login", ((ApiDescription)pagina.Model).RelativePath);
            // The lookup uses a new MediaTypeHeaderValue and still finds the stored entry, because
            // that type compares by value.
            Assert.StartsWith("Binary JSON content", pagina.ViewBag.Samples[new MediaTypeHeaderValue("application/bson")].ToString());
            // No description has this id, so Api returns the Index view.
            Assert.Equal("Index", ((ViewResult)ayuda.Api("GET-api-Nada")).ViewName);
        }
    }
}
