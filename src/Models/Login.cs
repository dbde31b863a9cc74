/*
 * Carries the email and password checked at login.
 */
namespace Tarjetas.Models {
    public partial class Login
    {
        public string email { get; set; }
        public string password { get; set; }
    }
}
