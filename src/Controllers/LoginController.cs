/*
 * Posts email and password from a Login body to the SP_LOGIN database function and replies with
 * its integer result.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Tarjetas.Models;

namespace Tarjetas.Controllers {
    public class LoginController : ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<Login>))]
        public IHttpActionResult PostLogin([FromBody] Login reg) {
            try {
                // Whatever integer SP_LOGIN returns is sent with status 200; only an exception
                // produces 500.
                int i = db.SP_LOGIN(reg.email, reg.password);
                return Ok(i);
            } catch (Exception e) {
                return InternalServerError(e);
            }
        }

    }
}
