/*
 * One log entry from the v_bitacora view: who did what and when, filled by column name.
 */
namespace Tarjetas.Models {
    using System;

    public partial class V_BITACORA
    {
        public int Id_Bitacora { get; set; }
        public string DPI { get; set; }
        public string Nombre { get; set; }
        public Nullable<DateTime> Fecha { get; set; }
        public string Descripcion { get; set; }
    }
}
