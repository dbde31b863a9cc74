/*
 * Row shape returned by V_EmpleadosController, which looks rows up by DPI.
 */
namespace Tarjetas.Models {
    public partial class V_Users
    {
        public string DPI { get; set; }
        public string Nombre { get; set; }
        public string Id_Jefe { get; set; }
    }
}
