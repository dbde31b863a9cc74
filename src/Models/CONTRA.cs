/*
 * Carries a DPI with its new and old passwords for a password change.
 */
namespace Tarjetas.Models {
    public partial class CONTRA
    {
        public string DPI { get; set; }
        public string newP { get; set; }
        public string oldP { get; set; }
    }
}
