// Sustituto (stubs/) de la biblioteca ExisteMateriaPlanEstudios del sistema escolar, que ningún registro
// sirve: solo los miembros que llama la pantalla. Busca en la base escolar, por SqlClient, si la materia
// de un plan anterior sigue en otro plan de la carrera: como optativa (clave_tipo '2') es una optativa
// equivalente; con otro tipo queda en la bolsa de materias revalidables; si no está, no existe.
using System;
using System.Data;
using System.Data.SqlClient;

//códigos que regresa Regresa_Clave_Materia
public enum TipoExisteMateria : short
{
    NoExiste = 0,
    MateriaOptativaEquivalente = 1,
    MateriaRevalidadaPool = 2
}

namespace ExisteMateriaPlanEstudios
{
    public class FExistePlanEstudios
    {
        private string CADENA_CONEXION = "";
        private string CLAVE_MATERIA = "";
        private string CLAVE_CARRERA = "";
        private Int16 CLAVE_PLAN_ESTUDIOS = 0;

        public FExistePlanEstudios(string cadena_conexion, string clave_unica, string clave_materia, string clave_carrera, Int16 clave_plan_estudios,
                                   string clave_ciclo_escolar, string periodo, string nivel, Int16 tipo_permiso)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_MATERIA = clave_materia;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
        }

        public void Regresa_Clave_Materia(ref Int16 clave)
        {
            DataTable planes = new DataTable();
            using (SqlConnection conn = new SqlConnection(CADENA_CONEXION))
            {
                SqlCommand cmd = new SqlCommand(" SELECT clave_tipo FROM MateriasxPlanEstudio WHERE clave_materia = @clave_materia " +
                                                " AND clave_carrera = @clave_carrera AND clave_plan_estudios <> @clave_plan_estudios ORDER BY clave_tipo ", conn);
                cmd.Parameters.AddWithValue("@clave_materia", Convert.ToInt32(CLAVE_MATERIA));
                cmd.Parameters.AddWithValue("@clave_carrera", CLAVE_CARRERA);
                cmd.Parameters.AddWithValue("@clave_plan_estudios", (int)CLAVE_PLAN_ESTUDIOS);
                new SqlDataAdapter(cmd).Fill(planes);
            }

            if (planes.Select(" clave_tipo = '2' ").Length > 0) clave = (Int16)TipoExisteMateria.MateriaOptativaEquivalente;
            else if (planes.Rows.Count > 0) clave = (Int16)TipoExisteMateria.MateriaRevalidadaPool;
            else clave = (Int16)TipoExisteMateria.NoExiste;
        }
    }
}
