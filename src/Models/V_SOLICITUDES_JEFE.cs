namespace Tarjetas.Models {
    using System;
    
    public partial class V_SOLICITUDES_JEFE
    {
        public int Id_Solicitud { get; set; }
        public string Nombre { get; set; }
        public string DPI { get; set; }
        public Nullable<System.DateTime> Fecha_Solicitud { get; set; }
        public Nullable<System.DateTime> FechaI_Permiso { get; set; }
        public Nullable<System.DateTime> FechaF_Permiso { get; set; }
        public string Descripcion { get; set; }
    }
}
