/*
 * Checks the mail endpoint. A notice to a registered user's address comes back Ok and lands as a
 * file in the maildir. An address that is not a user's gets BadRequest, and a send that fails gets
 * an exception result.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Http.Results;
using Tarjetas.Controllers;
using Tarjetas.Models;
using Xunit;

namespace Tarjetas.Tests
{
    public class CorreoTests
    {
        [Fact]
        public void EnviaElAviso()
        {
            DatosTests.Registrar("E200");
            var correo = new CorreoController();
            Assert.IsType<OkResult>(correo.PostCorreo(new Mail { CorreoR = "E200@correo.example", Mensaje = "<b>Solicitud aprobada</b>" }));
            // The maildir's new folder lies five levels above the test binaries' base directory.
            var nuevos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/maildir/new");
            Assert.Contains(Directory.GetFiles(nuevos).Select(File.ReadAllText),
                m => m.Contains("To: E200@correo.example") && m.Contains("Subject: Solicitud") && m.Contains("<b>Solicitud aprobada</b>"));
        }

        [Fact]
        public void SoloAUsuariosYElFalloDaElError()
        {
            Assert.IsType<BadRequestResult>(new CorreoController().PostCorreo(new Mail { CorreoR = "otro@fuera.example", Mensaje = "x" }));
            // The DPI E201@ yields the address E201@@correo.example, which cannot be sent, so the
            // post comes back as an exception.
            DatosTests.Registrar("E201@");
            Assert.IsType<ExceptionResult>(new CorreoController().PostCorreo(new Mail { CorreoR = "E201@@correo.example", Mensaje = "x" }));
        }
    }
}
