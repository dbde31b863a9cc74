/*
 * Exposes one POST action that passes DPIJ, DPIC and Observaciones from an R_Solicitudes body to
 * SP_RCH_GERENTE and returns the integer it yields with status 200.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Tarjetas.Models;

namespace Tarjetas.Controllers
{
    public class RCH_SGController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<R_Solicitudes>))]
        public IHttpActionResult PostRechazarG([FromBody] R_Solicitudes reg)
        {
            try
            {
                int i = db.SP_RCH_GERENTE(reg.DPIJ,reg.DPIC, reg.Observaciones);
                return Ok(i);
            }
            catch (Exception e)
            {
                // Exceptions, including the one raised when the body is null, come back as 500.
                return InternalServerError(e);
            }
        }

    }
}
