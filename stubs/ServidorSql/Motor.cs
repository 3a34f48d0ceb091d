// Sustituto de SQL Server (stubs/): guarda la base en SQLite (Mono.Data.Sqlite) y traduce a SQLite el
// T-SQL que usa el proyecto (dbo., CONVERT, ISNULL, TOP (100) PERCENT, + entre cadenas, DATEDIFF, GETDATE,
// cadenas comparadas con números) y los procedimientos CREATE PROCEDURE de los scripts cargados.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ServidorSql
{
    class Columna
    {
        public string Nombre;
        public string Tipo; // int, bigint, decimal, bit, datetime, float, nvarchar
        public byte Precision = 18, Escala = 0;
    }

    class Resultado
    {
        public List<Columna> Columnas = new List<Columna>();
        public List<object[]> Filas = new List<object[]>();
    }

    class Respuesta
    {
        public List<Resultado> Resultados = new List<Resultado>();
        public int Afectados = -1;
    }

    class Procedimiento
    {
        public List<string> Parametros = new List<string>();
        public string Cuerpo;
    }

    class Motor
    {
        private readonly SqliteConnection conexion;
        private readonly Dictionary<string, Procedimiento> procedimientos = new Dictionary<string, Procedimiento>(StringComparer.OrdinalIgnoreCase);
        private static readonly CultureInfo INV = CultureInfo.InvariantCulture;

        public Motor()
        {
            SqliteFunction.RegisterFunction(typeof(FuncionConvert));
            SqliteFunction.RegisterFunction(typeof(FuncionDateDiff));
            SqliteFunction.RegisterFunction(typeof(FuncionGetDate));
            // The database lives only in memory, so tables and rows loaded from the scripts are
            // lost when the process ends, unlike SQL Server, which keeps its data on disk.
            conexion = new SqliteConnection("Data Source=:memory:");
            conexion.Open();
        }

        public void CargaScript(string texto)
        {
            foreach (string lote in Regex.Split(texto, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (lote.Trim() == "") continue;
                Match m = Regex.Match(lote, @"^(?:\s*--[^\n]*\n)*\s*CREATE\s+PROC(?:EDURE)?\s+(?:dbo\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    Procedimiento p = new Procedimiento { Cuerpo = m.Groups[3].Value };
                    // Only parameter names are kept and declared types and defaults are dropped,
                    // so a parameter the caller omits becomes NULL rather than taking its default
                    // or failing as in SQL Server.
                    foreach (Match par in Regex.Matches(m.Groups[2].Value, @"@\w+")) p.Parametros.Add(par.Value);
                    procedimientos[m.Groups[1].Value] = p;
                }
                else Ejecuta(lote, new Dictionary<string, object>());
            }
        }

        public Respuesta EjecutaProcedimiento(string nombre, Dictionary<string, object> parametros)
        {
            Procedimiento p;
            if (!procedimientos.TryGetValue(Regex.Replace(nombre, @"^(\[?dbo\]?\.)", "", RegexOptions.IgnoreCase).Trim('[', ']'), out p))
                throw new ErrorSql(2812, "Could not find stored procedure '" + nombre + "'.");
            return Ejecuta(p.Cuerpo, parametros);
        }

        public Respuesta Ejecuta(string tsql, Dictionary<string, object> parametros)
        {
            string sql = Traduce(tsql);
            Respuesta respuesta = new Respuesta();
            lock (conexion)
            {
                try
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, conexion))
                    {
                        foreach (KeyValuePair<string, object> par in parametros)
                            if (Regex.IsMatch(sql, Regex.Escape(par.Key) + @"\b", RegexOptions.IgnoreCase))
                                cmd.Parameters.Add(new SqliteParameter(par.Key, ValorSqlite(par.Value)));
                        // Any @name with no supplied value is bound as NULL, where SQL Server
                        // fails with an undeclared-variable or missing-parameter error.
                        foreach (Match faltante in Regex.Matches(sql, @"@\w+"))
                            if (!cmd.Parameters.Contains(faltante.Value)) cmd.Parameters.Add(new SqliteParameter(faltante.Value, DBNull.Value));
                        using (SqliteDataReader lector = cmd.ExecuteReader())
                        {
                            do
                            {
                                if (lector.FieldCount > 0) respuesta.Resultados.Add(LeeResultado(lector));
                            } while (lector.NextResult());
                            respuesta.Afectados = lector.RecordsAffected;
                        }
                    }
                }
                catch (SqliteException e)
                {
                    // Every SQLite failure gets this one number whatever its cause, unlike SQL
                    // Server, which numbers each kind of error separately.
                    throw new ErrorSql(102, e.Message.Replace("\r", " ").Replace("\n", " "));
                }
            }
            return respuesta;
        }

        private static Resultado LeeResultado(SqliteDataReader lector)
        {
            Resultado r = new Resultado();
            string[] declarados = new string[lector.FieldCount];
            for (int i = 0; i < lector.FieldCount; i++) declarados[i] = (lector.GetDataTypeName(i) ?? "").ToLowerInvariant();
            while (lector.Read())
            {
                object[] fila = new object[lector.FieldCount];
                for (int i = 0; i < fila.Length; i++) fila[i] = lector.IsDBNull(i) ? null : lector.GetValue(i);
                r.Filas.Add(fila);
            }
            for (int i = 0; i < lector.FieldCount; i++)
            {
                Columna c = TipoDeclarado(declarados[i]) ?? TipoDeLosValores(r.Filas, i);
                c.Nombre = lector.GetName(i);
                r.Columnas.Add(c);
                foreach (object[] fila in r.Filas) fila[i] = Convierte(fila[i], c);
            }
            return r;
        }

        // el tipo que SQL Server daría a la columna declarada en el esquema
        private static Columna TipoDeclarado(string declarado)
        {
            Match m = Regex.Match(declarado, @"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+))?\s*\))?");
            if (!m.Success) return null;
            switch (m.Groups[1].Value)
            {
                case "int": case "smallint": case "tinyint": return new Columna { Tipo = "int" };
                case "bigint": return new Columna { Tipo = "bigint" };
                case "bit": return new Columna { Tipo = "bit" };
                case "datetime": case "date": case "smalldatetime": return new Columna { Tipo = "datetime" };
                case "float": case "real": return new Columna { Tipo = "float" };
                case "decimal": case "numeric":
                    return new Columna
                    {
                        Tipo = "decimal",
                        Precision = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)18,
                        Escala = m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0
                    };
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": return new Columna { Tipo = "nvarchar" };
            }
            return null;
        }

        // una expresión sin tipo declarado toma el tipo de sus valores
        private static Columna TipoDeLosValores(List<object[]> filas, int i)
        {
            string tipo = null;
            foreach (object[] fila in filas)
            {
                object v = fila[i];
                if (v == null) continue;
                string t = v is string ? "nvarchar" : v is DateTime ? "datetime" : v is bool ? "bit" : (v is double || v is float) ? "float" : v is decimal ? "float" : "int";
                if (t == "int" && (Convert.ToInt64(v) > int.MaxValue || Convert.ToInt64(v) < int.MinValue)) t = "bigint";
                if (tipo == null || tipo == t) tipo = t;
                else if (tipo.EndsWith("int") && t.EndsWith("int")) tipo = "bigint";
                else if ((tipo.EndsWith("int") || tipo == "float") && (t.EndsWith("int") || t == "float")) tipo = "float";
                else tipo = "nvarchar";
            }
            return new Columna { Tipo = tipo ?? "nvarchar" };
        }

        private static object Convierte(object v, Columna c)
        {
            if (v == null) return null;
            switch (c.Tipo)
            {
                case "int": return Convert.ToInt32(v is string ? decimal.Parse((string)v, INV) : v, INV);
                case "bigint": return Convert.ToInt64(v is string ? decimal.Parse((string)v, INV) : v, INV);
                case "bit": return v is string ? ((string)v != "0" && ((string)v).ToLowerInvariant() != "false") : Convert.ToBoolean(v, INV);
                case "float": return Convert.ToDouble(v, INV);
                case "decimal": return Math.Round(Convert.ToDecimal(v, INV), c.Escala);
                case "datetime": return v is DateTime ? v : Fecha(v.ToString());
            }
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", INV);
            if (v is double) return ((double)v).ToString("R", INV);
            if (v is bool) return (bool)v ? "1" : "0";
            return Convert.ToString(v, INV);
        }

        private static object ValorSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", INV);
            if (v is decimal)
            {
                decimal d = (decimal)v;
                if (d == decimal.Truncate(d) && d <= long.MaxValue && d >= long.MinValue) return (long)d;
                return (double)d;
            }
            if (v is int || v is short || v is byte) return Convert.ToInt64(v);
            return v;
        }

        public static DateTime Fecha(string texto)
        {
            return DateTime.Parse(texto, INV, DateTimeStyles.AllowWhiteSpaces);
        }

        // traduce el T-SQL del proyecto a SQLite, sin tocar el texto de las cadenas literales
        public static string Traduce(string tsql)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Match parte in Regex.Matches(tsql, @"'(?:[^']|'')*'|[^']+"))
            {
                string t = parte.Value;
                if (t.StartsWith("'")) { sb.Append(t); continue; }
                t = Regex.Replace(t, @"\bdbo\.", "", RegexOptions.IgnoreCase);
                t = Regex.Replace(t, @"\[(\w+)\]", "$1");
                t = Regex.Replace(t, @"\bTOP\s*\(\s*100\s*\)\s*PERCENT\b", "", RegexOptions.IgnoreCase);
                t = Regex.Replace(t, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
                t = Regex.Replace(t, @"\b(CONVERT|DATEDIFF)\s*\(\s*(\w+)\s*,", "$1('$2',", RegexOptions.IgnoreCase);
                // Each + outside literals becomes concatenation, so 1 + 2 yields '12' here where
                // SQL Server yields 3.
                t = t.Replace("+", "||");
                // en SQL Server una cadena comparada con un número se convierte a número
                t = Regex.Replace(t, @"(<=|>=|<>|!=|=|<|>)(\s*)(-?\d+(?:\.\d+)?)(?![\w.])", "$1$2CAST($3 AS NUMERIC)");
                sb.Append(t);
            }
            return sb.ToString();
        }
    }

    class ErrorSql : Exception
    {
        public int Numero;
        public ErrorSql(int numero, string mensaje) : base(mensaje) { Numero = numero; }
    }

    [SqliteFunction(Name = "CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
    class FuncionConvert : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[1];
            if (v == null || v is DBNull) return null;
            string tipo = args[0].ToString().ToUpperInvariant();
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (tipo.Contains("CHAR"))
            {
                // Only style 103 is applied when converting to text; any other style argument is
                // ignored.
                if (args.Length > 2 && Convert.ToInt32(args[2]) == 103) return Motor.Fecha(v.ToString()).ToString("dd/MM/yyyy", inv);
                if (v is double && (double)v == Math.Floor((double)v)) return ((long)(double)v).ToString(inv);
                return Convert.ToString(v, inv);
            }
            if (tipo == "INT" || tipo == "BIGINT" || tipo == "SMALLINT" || tipo == "BIT")
            {
                // Text such as '1.5' is truncated to 1 here, whereas SQL Server rejects it; a real
                // such as 1.9 goes through Convert.ToInt64, which rounds to 2 where SQL Server
                // truncates to 1.
                long n = v is string ? (long)decimal.Parse((string)v, inv) : Convert.ToInt64(v, inv);
                return tipo == "BIT" ? (n != 0 ? 1L : 0L) : n;
            }
            if (tipo == "DATETIME" || tipo == "DATE") return Motor.Fecha(v.ToString()).ToString("yyyy-MM-dd HH:mm:ss", inv);
            // Any other target type, DECIMAL and NUMERIC included, gives a double instead of an
            // exact decimal.
            return Convert.ToDouble(v, inv);
        }
    }

    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    class FuncionDateDiff : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull) return null;
            DateTime a = Motor.Fecha(args[1].ToString()), b = Motor.Fecha(args[2].ToString());
            switch (args[0].ToString().ToLowerInvariant())
            {
                case "year": case "yy": return (long)(b.Year - a.Year);
                case "month": case "mm": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                // Any datepart besides year and month counts days, so hour, minute or week come
                // out in days.
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }
    }

    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    class FuncionGetDate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
