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

        [HttpPost]
        [ResponseType(typeof(IQueryable<Mail>))]
        public IHttpActionResult PostNuevoCliente([FromBody] Mail reg) {
            try {
                var fromAddress = new MailAddress("solicitudes@correo.example", "RRHH");
                var password = "<SMTP_PASSWORD>";

                MailMessage mail = new MailMessage(fromAddress.Address, reg.CorreoR, "Solicitud", reg.Mensaje);
                mail.IsBodyHtml = true;

                SmtpClient smtpC = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"]);
                smtpC.EnableSsl = true;
                smtpC.UseDefaultCredentials = false;
                smtpC.Port = 587;
                smtpC.Credentials = new System.Net.NetworkCredential(fromAddress.Address, password);

                smtpC.Send(mail);
                smtpC.Dispose();
                return Ok();
            } catch (Exception e) {
                return Ok((e));
            }
        }


    }
}
