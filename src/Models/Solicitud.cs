/*
 * Carries a new leave request; its fields match SP_SOLICITUD's parameters by name and order.
 */
namespace Tarjetas.Models {
    using System;

    public partial class Solicitud
    {
        public Nullable<DateTime> Fecha_Inicial { get; set; }
        public Nullable<DateTime> Fecha_Final { get; set; }
        public string DPI { get; set; }
        public Nullable<int> Id_Permiso { get; set; }
        public string Observaciones { get; set; }
    }
}
