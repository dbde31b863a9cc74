/*
 * One request row from the u_solicitud view: owner, id, request and permission dates, description
 * and a numeric state, filled by column name.
 */
namespace Tarjetas.Models {
    using System;

    public partial class U_Solicitud
    {
        public string DPI { get; set; }
        public int Id_Solicitud { get; set; }
        public Nullable<DateTime> Fecha_Solicitud { get; set; }
        public Nullable<DateTime> FechaI_Permiso { get; set; }
        public Nullable<DateTime> FechaF_Permiso { get; set; }
        public string Descripcion { get; set; }
        public int Estado { get; set; }
    }
}
