/*
 * Serves the V_SOLICITUDES_RRHH set on GET and disposes the database context together with the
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
    public class sPendienteRRHHController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        public IQueryable<V_SOLICITUDES_RRHH> GetV_SOLICITUDES_RRHH()
        {
            // The rows are read only when the response enumerates this query.
            return db.V_SOLICITUDES_RRHH;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool V_SOLICITUDES_RRHHExists(string id)
        {
            // Filters by the string DPI and is true when the database count of matching rows is
            // above zero.
            return db.V_SOLICITUDES_RRHH.Count(e => e.DPI == id) > 0;
        }
    }
}
