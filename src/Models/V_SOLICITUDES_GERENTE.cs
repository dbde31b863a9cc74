namespace Tarjetas.Models {
    // A request pending at the manager: the same row as V_SOLICITUDES_RRHH.
    public partial class V_SOLICITUDES_GERENTE : V_SOLICITUDES_RRHH
    {
    }
}
