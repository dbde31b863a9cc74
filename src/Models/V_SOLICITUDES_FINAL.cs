namespace Tarjetas.Models {
    // An approved or rejected request: the row of V_SOLICITUDES_RRHH with its end.
    public partial class V_SOLICITUDES_FINAL : V_SOLICITUDES_RRHH
    {
        public int Estado { get; set; }
        public string Observaciones { get; set; }
    }
}
