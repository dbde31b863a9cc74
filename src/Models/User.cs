/*
 * A new user's data, whose fields match SP_INGRESO_USUARIO's parameters one for one and in the
 * same order. The tests show that Rol 2 makes the user appear as a boss.
 */
namespace Tarjetas.Models {
    using System;

    public partial class User
    {
        public string DPI { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string ApellidoC { get; set; }
        public Nullable<DateTime> Fecha { get; set; }
        public string Id_Jefe { get; set; }
        public string Correo { get; set; }
        public Nullable<int> Rol { get; set; }
        public string Departamento { get; set; }
        public string DPIJ { get; set; }
    }
}
