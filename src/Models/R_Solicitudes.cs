/*
 * Same two DPIs as an approval, plus the observations a rejection stores.
 */
namespace Tarjetas.Models {
    public partial class R_Solicitudes
    {
        public string DPIJ { get; set; }
        public string DPIC { get; set; }
        public string Observaciones { get; set; }
    }
}
