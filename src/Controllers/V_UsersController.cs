/*
 * Despite its name, this controller serves the V_Jefes set on GET and disposes the database
 * context together with the controller.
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
    public class V_UsersController : ApiController
    {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        public IQueryable<V_Jefes> GetV_Jefes()
        {
            // The query runs only when the response enumerates it, not at this return.
            return db.V_Jefes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool V_JefesExists(string id)
        {
            // Looks up V_Jefes by the string DPI and is true when at least one row matches.
            return db.V_Jefes.Count(e => e.DPI == id) > 0;
        }
    }
}
