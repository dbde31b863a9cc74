/*
 * Exposes one POST action that sends DPIJ and DPIC from an AP_RRHH body to SP_AP_GERENTE and
 * returns the integer it yields with status 200.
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
    public class AP_GController : ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<AP_RRHH>))]
        public IHttpActionResult PostAprobarG([FromBody] AP_RRHH reg)
        {
            try
            {
                int i = db.SP_AP_GERENTE(reg.DPIJ, reg.DPIC);
                return Ok(i);
            }
            catch (Exception e)
            {
                // Failures, including a missing body that leaves reg null, are reported as 500
                // with the exception.
                return InternalServerError(e);
            }
        }

    }
}
