/*
 * Gives the app its PostgreSQL data. Each view property reads a whole database view into model
 * objects, and each SP_ method calls one database function and returns its integer. All of them
 * share one connection per instance: Abierta opens it on demand, and it is closed again after each
 * read or call. Disposing the instance disposes the connection. Queries written against the view
 * properties run in memory over rows that are already loaded.
 */
namespace Tarjetas.Models {
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Reflection;
    using Npgsql;

    public partial class OBROLIXEntities1 : IDisposable
    {
        /// <summary>
        /// Built from the connection string named OBROLIXEntities1 in the configuration; if that
        /// entry is missing, the indexer gives null and construction throws.
        /// </summary>
        private readonly NpgsqlConnection conexion = new NpgsqlConnection(
            ConfigurationManager.ConnectionStrings["OBROLIXEntities1"].ConnectionString);

        /// <summary>
        /// Each get runs a fresh query and loads every row, so reading a property twice hits the
        /// database twice.
        /// </summary>
        public IQueryable<V_BITACORA> V_BITACORA { get { return Vista<V_BITACORA>(); } }
        public IQueryable<V_SOLICITUDES_FINAL> V_SOLICITUDES_FINAL { get { return Vista<V_SOLICITUDES_FINAL>(); } }
        public IQueryable<U_Solicitud> U_Solicitud { get { return Vista<U_Solicitud>(); } }
        public IQueryable<V_Users> V_Users { get { return Vista<V_Users>(); } }
        public IQueryable<V_Jefes> V_Jefes { get { return Vista<V_Jefes>(); } }
        public IQueryable<V_SOLICITUDES_GERENTE> V_SOLICITUDES_GERENTE { get { return Vista<V_SOLICITUDES_GERENTE>(); } }
        public IQueryable<V_SOLICITUDES_JEFE> V_SOLICITUDES_JEFE { get { return Vista<V_SOLICITUDES_JEFE>(); } }
        public IQueryable<V_SOLICITUDES_RRHH> V_SOLICITUDES_RRHH { get { return Vista<V_SOLICITUDES_RRHH>(); } }

        /// <summary>
        /// Each SP_ method passes its arguments, in order, to the lower-case function of the same
        /// name.
        /// </summary>
        public virtual int SP_LOGIN(string email, string password)
        {
            return Funcion("sp_login", email, password);
        }

        public virtual int SP_CORREO(string Correo)
        {
            return Funcion("sp_correo", Correo);
        }

        public virtual int SP_INGRESO_USUARIO(string DPI, string Nombres, string Apellidos, string ApellidoC, Nullable<DateTime> Fecha, string Id_Jefe, string Correo, Nullable<int> Rol, string Departamento, string DPIJ)
        {
            return Funcion("sp_ingreso_usuario", DPI, Nombres, Apellidos, ApellidoC, Fecha, Id_Jefe, Correo, Rol, Departamento, DPIJ);
        }

        public virtual int SP_PASS(string DPI, string newP, string oldP)
        {
            return Funcion("sp_pass", DPI, newP, oldP);
        }

        public virtual int SP_SOLICITUD(Nullable<DateTime> Fecha_Inicial, Nullable<DateTime> Fecha_Final, string DPI, Nullable<int> Id_Permiso, string Observaciones)
        {
            return Funcion("sp_solicitud", Fecha_Inicial, Fecha_Final, DPI, Id_Permiso, Observaciones);
        }

        public virtual int SP_AP_JI(string DPIJ, string DPIC)
        {
            return Funcion("sp_ap_ji", DPIJ, DPIC);
        }

        public virtual int SP_AP_GERENTE(string DPIJ, string DPIC)
        {
            return Funcion("sp_ap_gerente", DPIJ, DPIC);
        }

        public virtual int SP_AP_RRHH(string DPIJ, string DPIC)
        {
            return Funcion("sp_ap_rrhh", DPIJ, DPIC);
        }

        public virtual int SP_RCH_JI(string DPIJ, string DPIC, string Observaciones)
        {
            return Funcion("sp_rch_ji", DPIJ, DPIC, Observaciones);
        }

        public virtual int SP_RCH_GERENTE(string DPIJ, string DPIC, string Observaciones)
        {
            return Funcion("sp_rch_gerente", DPIJ, DPIC, Observaciones);
        }

        public virtual int SP_RCH_RRHH(string DPIJ, string DPIC, string Observaciones)
        {
            return Funcion("sp_rch_rrhh", DPIJ, DPIC, Observaciones);
        }

        public void Dispose()
        {
            conexion.Dispose();
        }

        /// <summary>
        /// Opens the shared connection only when it is not already open, because reads and calls
        /// close it after each use.
        /// </summary>
        private NpgsqlConnection Abierta()
        {
            if (conexion.State != System.Data.ConnectionState.Open)
            {
                conexion.Open();
            }
            return conexion;
        }

        // Reads the view named as the model, matching its columns to the properties whatever their case.
        private IQueryable<T> Vista<T>() where T : new()
        {
            var filas = new List<T>();
            // The view name is the model type's name in lower case, so V_SOLICITUDES_JEFE reads
            // v_solicitudes_jefe. CloseConnection closes the shared connection once the reader is
            // disposed.
            using (var cmd = new NpgsqlCommand("SELECT * FROM " + typeof(T).Name.ToLower(), Abierta()))
            using (var lector = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
            {
                while (lector.Read())
                {
                    var fila = new T();
                    for (int c = 0; c < lector.FieldCount; c++)
                    {
                        // Columns match properties regardless of case, so a column named
                        // id_solicitud fills Id_Solicitud. GetProperty also finds public
                        // properties inherited from a base class.
                        var p = typeof(T).GetProperty(lector.GetName(c), BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                        // Columns with no matching property are skipped, and NULLs leave the
                        // property at its default. A value whose type does not fit the property
                        // makes SetValue throw.
                        if (p != null && !lector.IsDBNull(c))
                        {
                            p.SetValue(fila, lector.GetValue(c));
                        }
                    }
                    filas.Add(fila);
                }
            }
            return filas.AsQueryable();
        }

        // Calls the database function, each value as a parameter, and returns its integer.
        private int Funcion(string nombre, params object[] valores)
        {
            using (var cmd = new NpgsqlCommand { Connection = Abierta() })
            {
                for (int i = 0; i < valores.Length; i++)
                {
                    // Parameters are named p0, p1 and so on by position, and a null value is sent
                    // as SQL NULL.
                    cmd.Parameters.AddWithValue("p" + i, valores[i] ?? DBNull.Value);
                }
                // For example, SP_PASS("E1", "n", "o") gives SELECT sp_pass(@p0, @p1, @p2). The
                // values travel as parameters, and only the function name goes into the text.
                cmd.CommandText = "SELECT " + nombre + "(" + string.Join(", ", cmd.Parameters.Select(p => "@" + p.ParameterName)) + ")";
                try
                {
                    // The scalar result is converted to int; the tests expect 1 when the call
                    // takes effect and 0 when a login or password change is refused.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
                finally
                {
                    // Closing in finally releases the connection even when the call throws, so the
                    // next Abierta can open it again.
                    conexion.Close();
                }
            }
        }
    }
}
