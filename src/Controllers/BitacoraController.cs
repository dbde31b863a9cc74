/*
 * Serves the V_BITACORA set on GET and disposes the database context when Web API disposes the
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
    public class BitacoraController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        /// <summary>
        /// Returns the query without running it; it executes when the result is enumerated for
        /// serialization.
        /// </summary>
        public IQueryable<V_BITACORA> GetV_BITACORA()
        {
            return db.V_BITACORA;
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
        /// Counts matching rows in the database instead of loading them, and is true when any row
        /// has that Id_Bitacora.
        /// </summary>
        private bool V_BITACORAExists(int id)
        {
            return db.V_BITACORA.Count(e => e.Id_Bitacora == id) > 0;
        }
    }
}
