// Sustituto de SQL Server (stubs/): una conexión TDS 7.4 con un cliente SqlClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ServidorSql
{
    class Sesion
    {
        /// <summary>
        /// The packet size is fixed and announced at login whatever size the client asks for, while
        /// SQL Server uses the size the client requests.
        /// </summary>
        private const int TAMANO_PAQUETE = 4096;
        private static readonly byte[] COLACION = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        private static readonly DateTime BASE_1900 = new DateTime(1900, 1, 1);

        private readonly TcpClient cliente;
        private readonly NetworkStream red;
        private readonly Motor motor;

        public Sesion(TcpClient cliente, Motor motor)
        {
            this.cliente = cliente;
            this.motor = motor;
            red = cliente.GetStream();
        }

        public void Atiende()
        {
            try
            {
                byte tipo;
                byte[] datos;
                while ((datos = LeeMensaje(out tipo)) != null)
                {
                    switch (tipo)
                    {
                        case 0x12: EnviaPreinicio(); break;
                        // The login message is never read, so any user and password are accepted
                        // and the database is always reported as escolar, unlike SQL Server, which
                        // checks credentials and opens the requested database.
                        case 0x10: EnviaInicioDeSesion(); break;
                        case 0x01: Responde(false, () => EjecutaLote(datos)); break;
                        case 0x03: Responde(true, () => EjecutaRpc(datos)); break;
                        // Any other request, such as a transaction manager request, only gets an
                        // empty done token and has no effect, where SQL Server acts on it.
                        default: Envia(Fin(0xFD, tipo == 0x06 ? 0x20 : 0x00, 0, 0)); break; // atención u otras peticiones
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally { cliente.Close(); }
        }

        // junta los paquetes de un mensaje hasta el que trae fin de mensaje (estado 0x01)
        private byte[] LeeMensaje(out byte tipo)
        {
            MemoryStream mensaje = new MemoryStream();
            tipo = 0;
            while (true)
            {
                byte[] cabecera = LeeExacto(8);
                if (cabecera == null) return null;
                tipo = cabecera[0];
                int largo = (cabecera[2] << 8) | cabecera[3];
                byte[] cuerpo = LeeExacto(largo - 8);
                if (cuerpo == null) return null;
                mensaje.Write(cuerpo, 0, cuerpo.Length);
                if ((cabecera[1] & 0x01) != 0) return mensaje.ToArray();
            }
        }

        private byte[] LeeExacto(int n)
        {
            byte[] b = new byte[n];
            int leidos = 0;
            while (leidos < n)
            {
                int r = red.Read(b, leidos, n - leidos);
                if (r <= 0) return null;
                leidos += r;
            }
            return b;
        }

        private void Envia(byte[] datos)
        {
            int pos = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(TAMANO_PAQUETE - 8, datos.Length - pos);
                byte[] paquete = new byte[n + 8];
                paquete[0] = 0x04;
                paquete[1] = (byte)(pos + n >= datos.Length ? 0x01 : 0x00);
                paquete[2] = (byte)((n + 8) >> 8);
                paquete[3] = (byte)(n + 8);
                paquete[6] = id++;
                Array.Copy(datos, pos, paquete, 8, n);
                red.Write(paquete, 0, paquete.Length);
                pos += n;
            } while (pos < datos.Length);
        }

        private void EnviaPreinicio()
        {
            // opciones: VERSION, ENCRYPTION (no se cifra), INSTOPT y MARS; luego sus datos
            byte[] datos = { 0x0B, 0x00, 0x0C, 0x38, 0x00, 0x00, 0x02, 0x00, 0x00 };
            int[] opciones = { 0x00, 0x01, 0x02, 0x04 };
            int[] largos = { 6, 1, 1, 1 };
            MemoryStream m = new MemoryStream();
            int desplazamiento = opciones.Length * 5 + 1;
            for (int i = 0; i < opciones.Length; i++)
            {
                m.WriteByte((byte)opciones[i]);
                m.WriteByte((byte)(desplazamiento >> 8)); m.WriteByte((byte)desplazamiento);
                m.WriteByte(0); m.WriteByte((byte)largos[i]);
                desplazamiento += largos[i];
            }
            m.WriteByte(0xFF);
            m.Write(datos, 0, datos.Length);
            Envia(m.ToArray());
        }

        private void EnviaInicioDeSesion()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            CambioDeEntorno(w, 1, Texto("escolar"), Texto("master"));
            CambioDeEntorno(w, 7, Bytes(COLACION), new byte[] { 0 });
            CambioDeEntorno(w, 4, Texto(TAMANO_PAQUETE.ToString()), Texto(TAMANO_PAQUETE.ToString()));
            byte[] programa = Encoding.Unicode.GetBytes("ServidorSql");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + programa.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            w.Write((byte)(programa.Length / 2));
            w.Write(programa);
            w.Write(new byte[] { 11, 0, 0x0C, 0x38 });
            w.Write(Fin(0xFD, 0, 0, 0));
            Envia(m.ToArray());
        }

        private static void CambioDeEntorno(BinaryWriter w, byte tipo, byte[] nuevo, byte[] anterior)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + nuevo.Length + anterior.Length));
            w.Write(tipo);
            w.Write(nuevo);
            w.Write(anterior);
        }

        private static byte[] Texto(string s)
        {
            byte[] b = Encoding.Unicode.GetBytes(s);
            byte[] r = new byte[b.Length + 1];
            r[0] = (byte)s.Length;
            b.CopyTo(r, 1);
            return r;
        }

        private static byte[] Bytes(byte[] b)
        {
            byte[] r = new byte[b.Length + 1];
            r[0] = (byte)b.Length;
            b.CopyTo(r, 1);
            return r;
        }

        private static byte[] Fin(byte token, int estado, int comando, long filas)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(token);
            w.Write((ushort)estado);
            w.Write((ushort)comando);
            w.Write(filas);
            return m.ToArray();
        }

        // ALL_HEADERS: los primeros cuatro bytes dicen cuánto mide el bloque de cabeceras
        private static int SaltaCabeceras(byte[] datos)
        {
            return datos.Length >= 4 ? BitConverter.ToInt32(datos, 0) : 0;
        }

        private void Responde(bool rpc, Func<Respuesta> ejecuta)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            byte fin = rpc ? (byte)0xFF : (byte)0xFD;
            try
            {
                Respuesta r = ejecuta();
                for (int i = 0; i < r.Resultados.Count; i++)
                {
                    EscribeResultado(w, r.Resultados[i]);
                    bool ultimo = !rpc && i == r.Resultados.Count - 1 && r.Afectados <= 0;
                    w.Write(Fin(fin, 0x10 | (ultimo ? 0 : 0x01), 0xC1, r.Resultados[i].Filas.Count));
                }
                if (r.Resultados.Count == 0 || r.Afectados > 0)
                    w.Write(Fin(fin, 0x10 | (rpc ? 0x01 : 0), 0xC5, Math.Max(r.Afectados, 0)));
                if (rpc)
                {
                    w.Write((byte)0x79);
                    // The return status is always 0 and no output parameter values are sent back,
                    // unlike SQL Server, which returns the procedure's RETURN value and its OUTPUT
                    // parameters.
                    w.Write(0);
                    w.Write(Fin(0xFE, 0, 0, 0));
                }
            }
            catch (Exception e)
            {
                // Results already written are thrown away, so the client sees only the error,
                // whereas SQL Server would have sent the earlier result sets first.
                m.SetLength(0);
                EscribeError(w, e is ErrorSql ? ((ErrorSql)e).Numero : 50000, e.Message);
                w.Write(Fin(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0));
            }
            w.Flush();
            Envia(m.ToArray());
        }

        private static void EscribeError(BinaryWriter w, int numero, string mensaje)
        {
            if (mensaje.Length > 2000) mensaje = mensaje.Substring(0, 2000);
            byte[] texto = Encoding.Unicode.GetBytes(mensaje);
            byte[] servidor = Encoding.Unicode.GetBytes("ServidorSql");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + texto.Length + 1 + servidor.Length + 1 + 4));
            w.Write(numero);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)mensaje.Length);
            w.Write(texto);
            w.Write((byte)(servidor.Length / 2));
            w.Write(servidor);
            w.Write((byte)0);
            w.Write(1);
        }

        private static void EscribeResultado(BinaryWriter w, Resultado r)
        {
            w.Write((byte)0x81);
            w.Write((ushort)r.Columnas.Count);
            foreach (Columna c in r.Columnas)
            {
                w.Write(0u);
                // Every column is marked nullable, whatever the schema declares.
                w.Write((ushort)0x0001);
                switch (c.Tipo)
                {
                    case "int": w.Write((byte)0x26); w.Write((byte)4); break;
                    case "bigint": w.Write((byte)0x26); w.Write((byte)8); break;
                    case "bit": w.Write((byte)0x68); w.Write((byte)1); break;
                    case "float": w.Write((byte)0x6D); w.Write((byte)8); break;
                    case "datetime": w.Write((byte)0x6F); w.Write((byte)8); break;
                    case "decimal": w.Write((byte)0x6A); w.Write((byte)17); w.Write(c.Precision); w.Write(c.Escala); break;
                    // Text columns are always described as 8000-byte nvarchar and values are cut
                    // at 4000 characters, where SQL Server can return nvarchar(max) in full.
                    default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(COLACION); break;
                }
                string nombre = c.Nombre.Length > 128 ? c.Nombre.Substring(0, 128) : c.Nombre;
                w.Write((byte)nombre.Length);
                w.Write(Encoding.Unicode.GetBytes(nombre));
            }
            foreach (object[] fila in r.Filas)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < fila.Length; i++) EscribeValor(w, r.Columnas[i], fila[i]);
            }
        }

        private static void EscribeValor(BinaryWriter w, Columna c, object v)
        {
            if (v == null)
            {
                if (c.Tipo == "nvarchar") w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            switch (c.Tipo)
            {
                case "int": w.Write((byte)4); w.Write((int)v); break;
                case "bigint": w.Write((byte)8); w.Write((long)v); break;
                case "bit": w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); break;
                case "float": w.Write((byte)8); w.Write((double)v); break;
                case "datetime":
                    DateTime f = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((int)(f.Date - BASE_1900).TotalDays);
                    w.Write((uint)Math.Round(f.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                case "decimal":
                    decimal d = (decimal)v;
                    decimal entero = decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, c.Escala));
                    int[] partes = decimal.GetBits(entero);
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(partes[0]); w.Write(partes[1]); w.Write(partes[2]); w.Write(0);
                    break;
                default:
                    string s = (string)v;
                    if (s.Length > 4000) s = s.Substring(0, 4000);
                    byte[] b = Encoding.Unicode.GetBytes(s);
                    w.Write((ushort)b.Length);
                    w.Write(b);
                    break;
            }
        }

        // lote SQL: el texto en UTF-16 después de las cabeceras
        private Respuesta EjecutaLote(byte[] d)
        {
            int p = SaltaCabeceras(d);
            return motor.Ejecuta(Encoding.Unicode.GetString(d, p, d.Length - p), new Dictionary<string, object>());
        }

        // RPC: sp_executesql (id 10 o por nombre) o un procedimiento de los scripts, con sus parámetros
        private Respuesta EjecutaRpc(byte[] d)
        {
            int p = SaltaCabeceras(d);
            ushort largo = BitConverter.ToUInt16(d, p); p += 2;
            string nombre;
            if (largo == 0xFFFF)
            {
                ushort id = BitConverter.ToUInt16(d, p); p += 2;
                // Any other numbered system procedure gets a made-up name that fails as not found
                // unless a script defines it, unlike SQL Server, which runs it.
                nombre = id == 10 ? "sp_executesql" : "proc_" + id;
            }
            else
            {
                nombre = Encoding.Unicode.GetString(d, p, largo * 2);
                p += largo * 2;
            }
            p += 2; // opciones
            List<KeyValuePair<string, object>> parametros = new List<KeyValuePair<string, object>>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF)
            {
                int n = d[p++];
                string nombre_parametro = Encoding.Unicode.GetString(d, p, n * 2);
                p += n * 2 + 1; // nombre y banderas de estado
                parametros.Add(new KeyValuePair<string, object>(nombre_parametro, LeeValor(d, ref p)));
            }

            Dictionary<string, object> valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (nombre.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // The declaration string of sp_executesql is skipped, so declared types are
                // ignored and each value keeps the type it arrived with.
                for (int i = 2; i < parametros.Count; i++) valores[parametros[i].Key] = parametros[i].Value;
                return motor.Ejecuta((string)parametros[0].Value, valores);
            }
            foreach (KeyValuePair<string, object> par in parametros) valores[par.Key] = par.Value;
            return motor.EjecutaProcedimiento(nombre, valores);
        }

        // TYPE_INFO y valor de un parámetro, como los manda SqlClient
        private static object LeeValor(byte[] d, ref int p)
        {
            byte tipo = d[p++];
            switch (tipo)
            {
                case 0x30: return (long)d[p++];
                case 0x32: return d[p++] != 0;
                case 0x34: p += 2; return (long)BitConverter.ToInt16(d, p - 2);
                case 0x38: p += 4; return (long)BitConverter.ToInt32(d, p - 4);
                case 0x7F: p += 8; return BitConverter.ToInt64(d, p - 8);
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E:
                    {
                        p++; // largo máximo
                        int n = d[p++];
                        int i = p;
                        p += n;
                        if (n == 0) return null;
                        if (tipo == 0x68) return d[i] != 0;
                        if (tipo == 0x26) return n == 1 ? d[i] : n == 2 ? BitConverter.ToInt16(d, i) : n == 4 ? BitConverter.ToInt32(d, i) : BitConverter.ToInt64(d, i);
                        if (tipo == 0x6D) return n == 4 ? BitConverter.ToSingle(d, i) : BitConverter.ToDouble(d, i);
                        if (tipo == 0x6E) return n == 4 ? BitConverter.ToInt32(d, i) / 10000m : (((long)BitConverter.ToInt32(d, i) << 32) | BitConverter.ToUInt32(d, i + 4)) / 10000m;
                        if (n == 4) return BASE_1900.AddDays(BitConverter.ToUInt16(d, i)).AddMinutes(BitConverter.ToUInt16(d, i + 2));
                        return BASE_1900.AddDays(BitConverter.ToInt32(d, i)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, i + 4) * (double)TimeSpan.TicksPerSecond / 300));
                    }
                case 0x6A: case 0x6C:
                    {
                        p += 2; // largo máximo y precisión
                        int escala = d[p++];
                        int n = d[p++];
                        int i = p;
                        p += n;
                        if (n == 0) return null;
                        byte[] b = new byte[16];
                        Array.Copy(d, i + 1, b, 0, n - 1);
                        decimal v = new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), d[i] == 0, (byte)escala);
                        return v;
                    }
                case 0x28:
                    {
                        int n = d[p++];
                        p += n;
                        return n == 0 ? (object)null : new DateTime(1, 1, 1).AddDays(d[p - 3] | (d[p - 2] << 8) | (d[p - 1] << 16));
                    }
                case 0x2A:
                    {
                        int escala = d[p++];
                        int n = d[p++];
                        int i = p;
                        p += n;
                        if (n == 0) return null;
                        long unidades = 0;
                        for (int k = n - 4; k >= 0; k--) unidades = (unidades << 8) | d[i + k];
                        DateTime fecha = new DateTime(1, 1, 1).AddDays(d[i + n - 3] | (d[i + n - 2] << 8) | (d[i + n - 1] << 16));
                        return fecha.AddTicks(unidades * (long)Math.Pow(10, 7 - escala));
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                    {
                        ushort maximo = BitConverter.ToUInt16(d, p); p += 2;
                        bool texto = tipo != 0xA5 && tipo != 0xAD;
                        if (texto) p += 5; // colación
                        byte[] valor;
                        if (maximo == 0xFFFF) valor = LeePlp(d, ref p);
                        else
                        {
                            ushort n = BitConverter.ToUInt16(d, p); p += 2;
                            if (n == 0xFFFF) return null;
                            valor = new byte[n];
                            Array.Copy(d, p, valor, 0, n);
                            p += n;
                        }
                        if (valor == null) return null;
                        if (!texto) return valor;
                        // Non-Unicode text is always decoded with code page 1252, ignoring the
                        // collation the client sent.
                        return tipo == 0xE7 || tipo == 0xEF ? Encoding.Unicode.GetString(valor) : Encoding.GetEncoding(1252).GetString(valor);
                    }
            }
            // Any other type code fails the whole call, where SQL Server accepts types such as
            // uniqueidentifier.
            throw new ErrorSql(8016, "Tipo de parámetro TDS no soportado: 0x" + tipo.ToString("X2"));
        }

        private static byte[] LeePlp(byte[] d, ref int p)
        {
            ulong total = BitConverter.ToUInt64(d, p); p += 8;
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            MemoryStream m = new MemoryStream();
            while (true)
            {
                int n = BitConverter.ToInt32(d, p); p += 4;
                if (n == 0) break;
                m.Write(d, p, n);
                p += n;
            }
            return m.ToArray();
        }
    }
}
