/*
 * Serves the V_SOLICITUDES_JEFE set on GET and disposes the database context when Web API disposes
 * the controller.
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
    public class sPendienteJController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        public IQueryable<V_SOLICITUDES_JEFE> GetV_SOLICITUDES_JEFE()
        {
            // The query is returned unexecuted and runs when the response is serialized.
            return db.V_SOLICITUDES_JEFE;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool V_SOLICITUDES_JEFEExists(string id)
        {
            // Checks by the string DPI and is true when at least one V_SOLICITUDES_JEFE row has
            // it, counted in the database.
            return db.V_SOLICITUDES_JEFE.Count(e => e.DPI == id) > 0;
        }
    }
}
