/*
 * Drives the controllers against a real database to check registration, login, password change,
 * the approval chain, rejection and the log. The helpers build users whose email is the DPI at
 * correo.example and whose first password is the DPI. Numero unwraps an Ok integer result, where 1
 * means done and 0 means refused.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Results;
using Tarjetas.Controllers;
using Tarjetas.Models;
using Xunit;

namespace Tarjetas.Tests
{
    // Against the database that run.sh loads afresh; each test has DPIs of its own.
    public class DatosTests
    {
        /// <summary>
        /// Fails the test unless the result is Ok carrying an int, then returns that int.
        /// </summary>
        private static int Numero(IHttpActionResult resultado)
        {
            return Assert.IsType<OkNegotiatedContentResult<int>>(resultado).Content;
        }

        /// <summary>
        /// Apellidos is set to the DPI, so the user's listed name becomes Ana followed by the DPI.
        /// </summary>
        internal static IHttpActionResult Registrar(string dpi, int rol = 1, string jefe = null)
        {
            return new URegisterController().PostNewUser(new User { DPI = dpi, Nombres = "Ana", Apellidos = dpi, Id_Jefe = jefe, Correo = dpi + "@correo.example", Rol = rol, DPIJ = "RRHH1" });
        }

        private static int Login(string dpi, string password)
        {
            return Numero(new LoginController().PostLogin(new Login { email = dpi + "@correo.example", password = password }));
        }

        private static void Solicitar(string dpi)
        {
            Registrar(dpi);
            // A request with only a start date and permission 1 must return 1.
            Assert.Equal(1, Numero(new RequestRegisterController().PostNewRequest(new Solicitud { Fecha_Inicial = new DateTime(2027, 1, 4), DPI = dpi, Id_Permiso = 1, Observaciones = "viaje" })));
        }

        [Fact]
        public void RegistraEmpleadoYJefe()
        {
            Assert.Equal(1, Numero(Registrar("J100", 2)));
            Assert.Equal(1, Numero(Registrar("E100", 1, "J100")));
            // The users view joins Nombres and Apellidos with a space, and only the role-2 user
            // shows among the bosses.
            Assert.Contains(new V_EmpleadosController().GetV_Users(), u => u.DPI == "E100" && u.Nombre == "Ana E100" && u.Id_Jefe == "J100");
            Assert.Contains(new V_UsersController().GetV_Jefes(), j => j.DPI == "J100");
            Assert.DoesNotContain(new V_UsersController().GetV_Jefes(), j => j.DPI == "E100");
        }

        [Fact]
        public void RegistrarDosVecesOSolicitarSinEmpleadoDaElError()
        {
            Registrar("E101");
            // Registering the same DPI a second time, or making a request for an unregistered DPI,
            // surfaces as an ExceptionResult rather than 0.
            Assert.IsType<ExceptionResult>(Registrar("E101"));
            Assert.IsType<ExceptionResult>(new RequestRegisterController().PostNewRequest(new Solicitud { DPI = "nadie" }));
        }

        [Fact]
        public void LoginConLaPrimeraContrasena()
        {
            Registrar("E102");
            // Logging in 120 times in a row must return 1 every time.
            for (int i = 0; i < 120; i++)
            {
                Assert.Equal(1, Login("E102", "E102"));
            }
            Assert.Equal(0, Login("E102", "otra"));
        }

        [Fact]
        public void CambiaLaContrasena()
        {
            Registrar("E103");
            // A wrong old password returns 0 and leaves the password unchanged, so the next change
            // with the real one succeeds.
            Assert.Equal(0, Numero(new CONTRAController().PostCambiarContrasena(new CONTRA { DPI = "E103", newP = "nueva", oldP = "mala" })));
            Assert.Equal(1, Numero(new CONTRAController().PostCambiarContrasena(new CONTRA { DPI = "E103", newP = "nueva", oldP = "E103" })));
            Assert.Equal(1, Login("E103", "nueva"));
        }

        [Fact]
        public void SolicitudPasaPorLasTresAprobaciones()
        {
            Solicitar("E104");
            var reg = new AP_RRHH { DPIJ = "J1", DPIC = "E104" };
            // Permission 1 shows as Vacaciones. The request moves from the boss's list to the
            // manager's, then to RRHH's, one approval at a time.
            Assert.Contains(new sPendienteJController().GetV_SOLICITUDES_JEFE(), s => s.DPI == "E104" && s.Descripcion == "Vacaciones");
            Assert.Equal(1, Numero(new AP_JIController().PostAprobarJI(reg)));
            Assert.Contains(new sPendienteGController().GetV_SOLICITUDES_GERENTE(), s => s.DPI == "E104");
            Assert.Equal(1, Numero(new AP_GController().PostAprobarG(reg)));
            Assert.Contains(new sPendienteRRHHController().GetV_SOLICITUDES_RRHH(), s => s.DPI == "E104");
            Assert.Equal(1, Numero(new APRRHHController().PostAprobarRRHH(reg)));
            Assert.DoesNotContain(new sPendienteRRHHController().GetV_SOLICITUDES_RRHH(), s => s.DPI == "E104");
            // After the last approval the request leaves RRHH's list and shows as final with state
            // 4, keeping the request's observations.
            Assert.Contains(new S_FinalController().GetV_SOLICITUDES_FINAL(), s => s.DPI == "E104" && s.Estado == 4 && s.Observaciones == "viaje");
            Assert.Contains(new SolicitudPController().GetU_Solicitud(), s => s.DPI == "E104" && s.Estado == 4);
        }

        [Fact]
        public void RechazoGuardaLasObservaciones()
        {
            Solicitar("E105");
            var reg = new R_Solicitudes { DPIJ = "G1", DPIC = "E105", Observaciones = "sin personal" };
            // The manager's rejection returns 0 while the request still waits at the boss; the
            // boss's rejection then returns 1.
            Assert.Equal(0, Numero(new RCH_SGController().PostRechazarG(reg)));
            Assert.Equal(1, Numero(new RCH_SJController().PostRechazarJ(reg)));
            // A rejection ends in state 5, and its observations replace the request's.
            Assert.Contains(new S_FinalController().GetV_SOLICITUDES_FINAL(), s => s.DPI == "E105" && s.Estado == 5 && s.Observaciones == "sin personal");
        }

        [Fact]
        public void BitacoraListaLoHecho()
        {
            Solicitar("E106");
            Login("E106", "E106");
            var hecho = new BitacoraController().GetV_BITACORA().Where(b => b.DPI == "E106").Select(b => b.Descripcion);
            // The log keeps its order, the request first and then the login, and registration adds
            // no entry under this DPI.
            Assert.Equal(new[] { "solicitó un permiso", "login" }, hecho);
        }
    }
}
