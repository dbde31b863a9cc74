/*
 * Exposes one POST action that hands DPIJ, DPIC and Observaciones from an R_Solicitudes body to
 * SP_RCH_JI and replies with status 200 and its integer result.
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
    public class RCH_SJController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<R_Solicitudes>))]
        public IHttpActionResult PostRechazarJ([FromBody] R_Solicitudes reg)
        {
            try
            {
                int i = db.SP_RCH_JI(reg.DPIJ, reg.DPIC, reg.Observaciones);
                return Ok(i);
            }
            catch (Exception e)
            {
                // A null body or a failing database call ends here and is returned as 500.
                return InternalServerError(e);
            }
        }

    }
}
