/*
 * Accepts a posted CONTRA body and hands its DPI, newP and oldP to the SP_PASS database function,
 * returning the function's integer result with status 200.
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
    public class CONTRAController : ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<CONTRA>))]
        public IHttpActionResult PostCambiarContrasena([FromBody] CONTRA reg) {
            try {
                // The arguments are positional and go in the order DPI, then newP, then oldP.
                int i = db.SP_PASS(reg.DPI, reg.newP, reg.oldP);
                return Ok(i);
            } catch (Exception e) {
                return InternalServerError(e);
            }
        }

    }
}
