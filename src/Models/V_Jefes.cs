/*
 * A boss's DPI and name, read from the v_jefes view.
 */
namespace Tarjetas.Models {
    public partial class V_Jefes
    {
        public string DPI { get; set; }
        public string Nombre { get; set; }
    }
}
