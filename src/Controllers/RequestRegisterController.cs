/*
 * Exposes one POST action that passes the Solicitud body's Fecha_Inicial, Fecha_Final, DPI,
 * Id_Permiso and Observaciones to SP_SOLICITUD and returns the integer it yields with status 200.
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
    public class RequestRegisterController: ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<Solicitud>))]
        public IHttpActionResult PostNewRequest([FromBody] Solicitud reg) {
            try {
                // The arguments are positional, so their order here must follow the function's
                // parameter order.
                int i = db.SP_SOLICITUD(reg.Fecha_Inicial, reg.Fecha_Final, reg.DPI, reg.Id_Permiso,reg.Observaciones);
                return Ok(i);
            } catch (Exception e) {
                return InternalServerError(e);
            }
        }

    }
}
