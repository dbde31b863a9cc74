/*
 * Emails the address in the posted Mail body, but only when SP_CORREO returns non-zero for it; a
 * zero result gives 400 and nothing is sent. The message has the subject "Solicitud" and an HTML
 * body taken from reg.Mensaje. It goes out from a fixed sender over SSL on port 587, and the host
 * comes from the SmtpHost app setting. Failures in the lookup or the send become a 500 response.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Web.Http;
using System.Web.Http.Description;
using Tarjetas.Models;

namespace Tarjetas.Controllers {
    public class CorreoController : ApiController {
        private OBROLIXEntities1 db = new OBROLIXEntities1();

        [HttpPost]
        [ResponseType(typeof(IQueryable<Mail>))]
        public IHttpActionResult PostCorreo([FromBody] Mail reg) {
            try {
                if (db.SP_CORREO(reg.CorreoR) == 0) {
                    return BadRequest();
                }
                var fromAddress = new MailAddress("solicitudes@correo.example", "RRHH");
                var password = "<SMTP_PASSWORD>";

                using MailMessage mail = new MailMessage(fromAddress.Address, reg.CorreoR, "Solicitud", reg.Mensaje);
                mail.IsBodyHtml = true;

                using SmtpClient smtpC = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"]);
                smtpC.EnableSsl = true;
                smtpC.UseDefaultCredentials = false;
                smtpC.Port = 587;
                smtpC.Credentials = new System.Net.NetworkCredential(fromAddress.Address, password);

                smtpC.Send(mail);
                return Ok();
            } catch (Exception e) {
                return InternalServerError(e);
            }
        }


    }
}
