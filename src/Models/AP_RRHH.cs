/*
 * Carries DPIJ and DPIC for an approval; DPIC is the requester's DPI.
 */
namespace Tarjetas.Models {
    public partial class AP_RRHH
    {
        public string DPIJ { get; set; }
        public string DPIC { get; set; }
    }
}
