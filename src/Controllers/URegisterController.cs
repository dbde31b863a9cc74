/*
 * Exposes one POST action that forwards ten fields of the posted User body to SP_INGRESO_USUARIO
 * and returns its integer result with status 200.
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
    public class URegisterController : ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();


        [HttpPost]
        [ResponseType(typeof(IQueryable<User>))]
        public IHttpActionResult PostNewUser([FromBody] User reg) {
            try {
                // The arguments are positional, from DPI through DPIJ; reordering the User fields
                // here changes what each function parameter receives.
                int i = db.SP_INGRESO_USUARIO(reg.DPI, reg.Nombres, reg.Apellidos, reg.ApellidoC, reg.Fecha, reg.Id_Jefe, reg.Correo, reg.Rol, reg.Departamento, reg.DPIJ);
                return Ok(i);
            } catch (Exception e) {
                return InternalServerError(e);
            }
        }

    }
}
