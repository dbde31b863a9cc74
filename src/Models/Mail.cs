/*
 * Carries the recipient address and the body of a notice.
 */
namespace Tarjetas.Models {
    public partial class Mail
    {
        public string CorreoR { get; set; }
        public string Mensaje { get; set; }
    }
}
