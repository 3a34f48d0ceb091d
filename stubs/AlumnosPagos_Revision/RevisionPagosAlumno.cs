// Sustituto (stubs/) de la biblioteca AlumnosPagos_Revision del sistema escolar, que ningún registro
// sirve: solo los miembros que llama la pantalla. Revisa en la base escolar, por SqlClient, que el pago
// de colegiatura del alumno esté registrado para el ciclo escolar actual (CiclosEscolares.actual = 1).
using System;
using System.Data;
using System.Data.SqlClient;

namespace AlumnosPagos_Revision
{
    public class RevisionPagosAlumno
    {
        // clave_pago de la colegiatura en AlumnosPagos (202, 204 y 205 son los recibos de exámenes)
        private const int CLAVE_PAGO_COLEGIATURA = 101;

        private string CADENA_CONEXION = "";
        private string CLAVE_UNICA = "";
        private string GENERACION = "";
        private string CLAVE_ESTATUS = "";

        public RevisionPagosAlumno(string cadena_conexion, string clave_unica, string generacion, string clave_estatus)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            GENERACION = generacion;
            CLAVE_ESTATUS = clave_estatus;
        }

        //regresa "bien" si el pago de colegiatura del ciclo actual está registrado, si no dice qué falta
        public string revisionPagosAlCorriente()
        {
            string consulta = " SELECT c.clave_ciclo_escolar, c.periodo, " +
                              "        (SELECT COUNT(*) FROM AlumnosPagos p WHERE p.clave_unica = @clave_unica AND p.ciclo_escolar = c.clave_ciclo_escolar " +
                              "         AND p.periodo = c.periodo AND p.clave_pago = @clave_pago) AS pagos " +
                              " FROM CiclosEscolares c WHERE c.actual = 1 ";
            DataTable ciclo = new DataTable();
            using (SqlConnection conn = new SqlConnection(CADENA_CONEXION))
            {
                SqlCommand cmd = new SqlCommand(consulta, conn);
                cmd.Parameters.AddWithValue("@clave_unica", CLAVE_UNICA);
                cmd.Parameters.AddWithValue("@clave_pago", CLAVE_PAGO_COLEGIATURA);
                new SqlDataAdapter(cmd).Fill(ciclo);
            }

            if (ciclo.Rows.Count == 0) return "No hay un ciclo escolar actual registrado";
            if (Convert.ToInt32(ciclo.Rows[0]["pagos"]) > 0) return "bien";
            return "Falta el pago de colegiatura del ciclo " + ciclo.Rows[0]["clave_ciclo_escolar"] + " " + ciclo.Rows[0]["periodo"];
        }
    }
}
