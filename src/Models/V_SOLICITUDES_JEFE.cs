namespace Tarjetas.Models {
    // A request pending at the immediate boss: the same row as V_SOLICITUDES_RRHH.
    public partial class V_SOLICITUDES_JEFE : V_SOLICITUDES_RRHH
    {
    }
}
