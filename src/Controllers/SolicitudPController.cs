/*
 * Serves the U_Solicitud set on GET and disposes the database context together with the
 * controller.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Tarjetas.Models;

namespace Tarjetas.Controllers
{
    public class SolicitudPController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        public IQueryable<U_Solicitud> GetU_Solicitud()
        {
            // The query is returned unexecuted and runs when the response enumerates it.
            return db.U_Solicitud;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Matches on the string DPI and is true when any U_Solicitud row has it, counting in the
        /// database.
        /// </summary>
        private bool U_SolicitudExists(string id)
        {
            return db.U_Solicitud.Count(e => e.DPI == id) > 0;
        }
    }
}
