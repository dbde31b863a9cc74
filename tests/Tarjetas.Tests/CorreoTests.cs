using System;
using System.IO;
using System.Linq;
using System.Web.Http.Results;
using Tarjetas.Controllers;
using Tarjetas.Models;
using Xunit;

namespace Tarjetas.Tests
{
    // Sends through the SMTP stand-in that run.sh starts, and reads its Maildir.
    public class CorreoTests
    {
        [Fact]
        public void EnviaElAviso()
        {
            var correo = new CorreoController();
            Assert.IsType<OkResult>(correo.PostNuevoCliente(new Mail { CorreoR = "empleado@correo.example", Mensaje = "<b>Solicitud aprobada</b>" }));
            var nuevos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/maildir/new");
            Assert.Contains(Directory.GetFiles(nuevos).Select(File.ReadAllText),
                m => m.Contains("To: empleado@correo.example") && m.Contains("Subject: Solicitud") && m.Contains("<b>Solicitud aprobada</b>"));
        }

        [Fact]
        public void SinDestinatarioDaElError()
        {
            Assert.IsType<OkNegotiatedContentResult<Exception>>(new CorreoController().PostNuevoCliente(new Mail { CorreoR = "", Mensaje = "x" }));
        }
    }
}
