/*
 * Serves the V_SOLICITUDES_FINAL set on GET and disposes the database context when the controller
 * is disposed.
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
    public class S_FinalController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        /// <summary>
        /// Returns the query itself, so it runs only when the response enumerates it.
        /// </summary>
        public IQueryable<V_SOLICITUDES_FINAL> GetV_SOLICITUDES_FINAL()
        {
            return db.V_SOLICITUDES_FINAL;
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
        /// Counts rows with the given Id_Solicitud in the database, and is true when at least one
        /// exists.
        /// </summary>
        private bool V_SOLICITUDES_FINALExists(int id)
        {
            return db.V_SOLICITUDES_FINAL.Count(e => e.Id_Solicitud == id) > 0;
        }
    }
}
