// Stand-in for the maker's data layer BD (a LINQ to SQL DataContext over the client's database).
// Here it works against PostgreSQL through Npgsql: each table is read whole and queried with LINQ to Objects,
// one object per row within a context, and SubmitChanges writes inserts, changed columns and deletes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Npgsql;

namespace BD
{
    public partial class BDDataContext : IDisposable
    {
        /// <summary>The one connection setting: the environment variable BD_CONEXION (an Npgsql connection string).</summary>
        public static string CadenaConexion
        {
            get
            {
                string cadena = Environment.GetEnvironmentVariable("BD_CONEXION");
                if (string.IsNullOrEmpty(cadena))
                    throw new InvalidOperationException("BD_CONEXION no está definida (cadena de conexión de PostgreSQL).");
                return cadena;
            }
        }

        /// <summary>
        /// LoadOptions is only stored and nothing reads it in this stub. In LINQ to SQL it chooses
        /// which associations load with each entity, and setting it once results have been returned
        /// throws InvalidOperationException.
        /// </summary>
        public DataLoadOptions LoadOptions { get; set; }

        private readonly Dictionary<Type, Dictionary<object, Entidad>> _Cargadas = new Dictionary<Type, Dictionary<object, Entidad>>();
        private readonly List<Entidad> _Nuevas = new List<Entidad>();
        private readonly List<Entidad> _Borradas = new List<Entidad>();
        private readonly Dictionary<Type, object> _Tablas = new Dictionary<Type, object>();

        public Table<T> GetTable<T>() where T : Entidad, new()
        {
            object tabla;
            if (!_Tablas.TryGetValue(typeof(T), out tabla))
                _Tablas[typeof(T)] = tabla = new Table<T>(this);
            return (Table<T>)tabla;
        }

        /// <summary>
        /// Dispose does nothing in this stub, so the context keeps working afterwards. A LINQ to
        /// SQL DataContext releases its connection on Dispose and throws ObjectDisposedException
        /// when used again.
        /// </summary>
        public void Dispose() { }

        /// <summary>Runs a query with named parameters and returns its rows.</summary>
        public static DataTable Consultar(string sql, IEnumerable<KeyValuePair<string, object>> parametros = null)
        {
            using (NpgsqlConnection conexion = new NpgsqlConnection(CadenaConexion))
            using (NpgsqlCommand comando = new NpgsqlCommand(sql, conexion))
            {
                if (parametros != null)
                    foreach (var p in parametros)
                        comando.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                DataTable tabla = new DataTable();
                new NpgsqlDataAdapter(comando).Fill(tabla);
                return tabla;
            }
        }

        #region Carga

        internal List<T> Cargar<T>(string columna, object valor) where T : Entidad, new()
        {
            MetaTabla meta = MetaTabla.De(typeof(T));
            string sql = "SELECT * FROM " + meta.Nombre + (columna == null ? "" : " WHERE " + columna + " = @v");
            DataTable tabla = Consultar(sql, columna == null ? null : new[] { new KeyValuePair<string, object>("v", valor) });
            Dictionary<object, Entidad> cargadas = Cargadas(typeof(T));
            List<T> lista = new List<T>();
            foreach (DataRow fila in tabla.Rows)
            {
                object clave = fila[meta.Clave.Name];
                Entidad e;
                if (!cargadas.TryGetValue(clave, out e))
                {
                    e = new T { Contexto = this };
                    foreach (PropertyInfo p in meta.Columnas)
                        if (tabla.Columns.Contains(p.Name))
                            p.SetValue(e, Convertir(fila[p.Name], p.PropertyType));
                    e.Original = meta.Valores(e);
                    cargadas[clave] = e;
                }
                lista.Add((T)e);
            }
            return lista;
        }

        internal T Buscar<T>(object clave) where T : Entidad, new()
        {
            if (clave == null)
                return null;
            Entidad e;
            if (Cargadas(typeof(T)).TryGetValue(clave, out e))
                return (T)e;
            return Cargar<T>(MetaTabla.De(typeof(T)).Clave.Name, clave).FirstOrDefault();
        }

        private Dictionary<object, Entidad> Cargadas(Type tipo)
        {
            Dictionary<object, Entidad> d;
            if (!_Cargadas.TryGetValue(tipo, out d))
                _Cargadas[tipo] = d = new Dictionary<object, Entidad>();
            return d;
        }

        private static object Convertir(object valor, Type tipo)
        {
            if (valor == null || valor is DBNull)
                return null;
            if (tipo == typeof(byte[]))
                return valor;
            return Convert.ChangeType(valor, Nullable.GetUnderlyingType(tipo) ?? tipo);
        }

        #endregion

        #region Cambios

        internal void Insertar(Entidad e)
        {
            if (e.Contexto == null)
                e.Contexto = this;
            if (e.Original == null && !_Nuevas.Contains(e))
                _Nuevas.Add(e);
            foreach (Entidad hijo in e.HijosNuevos)
                Insertar(hijo);
            e.HijosNuevos.Clear();
        }

        internal void Borrar(Entidad e)
        {
            if (_Nuevas.Remove(e))
                return;
            if (e.Original != null && !_Borradas.Contains(e))
                _Borradas.Add(e);
        }

        /// <summary>
        /// Each UPDATE and DELETE here matches the row by its key alone and ignores how many rows
        /// it touched. LINQ to SQL by default also compares the original values of the mapped
        /// columns and throws ChangeConflictException when no row matches.
        /// </summary>
        public void SubmitChanges()
        {
            using (NpgsqlConnection conexion = new NpgsqlConnection(CadenaConexion))
            {
                conexion.Open();
                using (NpgsqlTransaction transaccion = conexion.BeginTransaction())
                {
                    while (_Nuevas.Count > 0)
                        EscribirNueva(_Nuevas[0], conexion, transaccion);

                    foreach (Entidad e in _Cargadas.Values.SelectMany(d => d.Values).Where(x => !_Borradas.Contains(x)).ToList())
                    {
                        MetaTabla meta = MetaTabla.De(e.GetType());
                        object[] valores = meta.Valores(e);
                        List<int> cambiadas = Enumerable.Range(0, valores.Length).Where(i => !Equals(valores[i], e.Original[i]) &&
                            !(valores[i] is byte[] && e.Original[i] is byte[] && ((byte[])valores[i]).SequenceEqual((byte[])e.Original[i]))).ToList();
                        if (cambiadas.Count == 0)
                            continue;
                        NpgsqlCommand comando = new NpgsqlCommand("", conexion, transaccion);
                        comando.CommandText = "UPDATE " + meta.Nombre + " SET " + string.Join(", ", cambiadas.Select(i => meta.Columnas[i].Name + " = " + Parametro(comando, meta.Columnas[i], valores[i])))
                            + " WHERE " + meta.Clave.Name + " = " + Parametro(comando, meta.Clave, meta.Clave.GetValue(e));
                        comando.ExecuteNonQuery();
                        e.Original = valores;
                    }

                    foreach (Entidad e in _Borradas)
                    {
                        MetaTabla meta = MetaTabla.De(e.GetType());
                        NpgsqlCommand comando = new NpgsqlCommand("", conexion, transaccion);
                        comando.CommandText = "DELETE FROM " + meta.Nombre + " WHERE " + meta.Clave.Name + " = " + Parametro(comando, meta.Clave, meta.Clave.GetValue(e));
                        comando.ExecuteNonQuery();
                        Cargadas(e.GetType()).Remove(meta.Clave.GetValue(e));
                    }
                    _Borradas.Clear();
                    transaccion.Commit();
                }
            }
        }

        // A parent is written before its children, which then take its new key.
        private void EscribirNueva(Entidad e, NpgsqlConnection conexion, NpgsqlTransaction transaccion)
        {
            _Nuevas.Remove(e);
            if (e.Padre != null && _Nuevas.Contains(e.Padre))
                EscribirNueva(e.Padre, conexion, transaccion);
            MetaTabla meta = MetaTabla.De(e.GetType());
            if (e.Padre != null)
                meta.Columnas.First(c => c.Name == e.ColumnaPadre).SetValue(e, MetaTabla.De(e.Padre.GetType()).Clave.GetValue(e.Padre));
            bool claveGenerada = meta.Clave.Name == "ID";
            List<PropertyInfo> columnas = meta.Columnas.Where(c => !claveGenerada || c != meta.Clave).ToList();
            NpgsqlCommand comando = new NpgsqlCommand("", conexion, transaccion);
            comando.CommandText = "INSERT INTO " + meta.Nombre + " (" + string.Join(", ", columnas.Select(c => c.Name)) + ") VALUES ("
                + string.Join(", ", columnas.Select(c => Parametro(comando, c, c.GetValue(e)))) + ") RETURNING " + meta.Clave.Name;
            object clave = Convertir(comando.ExecuteScalar(), meta.Clave.PropertyType);
            meta.Clave.SetValue(e, clave);
            e.Original = meta.Valores(e);
            Cargadas(e.GetType())[clave] = e;
        }

        private static string Parametro(NpgsqlCommand comando, PropertyInfo columna, object valor)
        {
            string nombre = "p" + comando.Parameters.Count;
            Type t = Nullable.GetUnderlyingType(columna.PropertyType) ?? columna.PropertyType;
            NpgsqlTypes.NpgsqlDbType tipo = t == typeof(int) ? NpgsqlTypes.NpgsqlDbType.Integer : t == typeof(bool) ? NpgsqlTypes.NpgsqlDbType.Boolean
                : t == typeof(DateTime) ? NpgsqlTypes.NpgsqlDbType.Timestamp : t == typeof(double) ? NpgsqlTypes.NpgsqlDbType.Double
                : t == typeof(byte[]) ? NpgsqlTypes.NpgsqlDbType.Bytea : NpgsqlTypes.NpgsqlDbType.Text;
            comando.Parameters.AddWithValue(nombre, tipo, valor ?? DBNull.Value);
            return "@" + nombre;
        }

        #endregion
    }

    /// <summary>The columns of an entity: its simple public properties; the key is ID, or else the first column.</summary>
    internal class MetaTabla
    {
        private static readonly Dictionary<Type, MetaTabla> _Cache = new Dictionary<Type, MetaTabla>();
        private static readonly Type[] _Simples = { typeof(int), typeof(int?), typeof(bool), typeof(string), typeof(DateTime), typeof(double?), typeof(byte[]) };

        public string Nombre;
        public PropertyInfo[] Columnas;
        public PropertyInfo Clave;

        public static MetaTabla De(Type tipo)
        {
            MetaTabla meta;
            if (!_Cache.TryGetValue(tipo, out meta))
            {
                meta = new MetaTabla { Nombre = tipo.Name };
                meta.Columnas = tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && _Simples.Contains(p.PropertyType)).ToArray();
                meta.Clave = meta.Columnas.FirstOrDefault(p => p.Name == "ID") ?? meta.Columnas[0];
                _Cache[tipo] = meta;
            }
            return meta;
        }

        public object[] Valores(Entidad e)
        {
            return Columnas.Select(c => c.GetValue(e)).ToArray();
        }
    }

    /// <summary>
    /// Entities in this stub raise no PropertyChanging or PropertyChanged events, unlike classes
    /// generated by the LINQ to SQL designer. SubmitChanges finds changes by comparing each column
    /// with the Original snapshot.
    /// </summary>
    public abstract class Entidad
    {
        internal BDDataContext Contexto;
        internal object[] Original;
        internal Entidad Padre;
        internal string ColumnaPadre;
        internal readonly List<Entidad> HijosNuevos = new List<Entidad>();

        protected T Uno<T>(object clave) where T : Entidad, new()
        {
            return Contexto == null ? null : Contexto.Buscar<T>(clave);
        }

        protected Hijos<T> Hijos<T>(ref Hijos<T> hijos, string columnaPadre) where T : Entidad, new()
        {
            if (hijos == null)
            {
                hijos = new Hijos<T>(this, columnaPadre);
                if (Contexto != null && Original != null)
                    hijos.Cargar(Contexto.Cargar<T>(columnaPadre, MetaTabla.De(GetType()).Clave.GetValue(this)));
            }
            return hijos;
        }
    }

    /// <summary>The children of an entity: one added is inserted with its parent, one removed is deleted.</summary>
    public class Hijos<T> : Collection<T> where T : Entidad
    {
        private readonly Entidad _Padre;
        private readonly string _ColumnaPadre;

        internal Hijos(Entidad padre, string columnaPadre)
        {
            _Padre = padre;
            _ColumnaPadre = columnaPadre;
        }

        internal void Cargar(IEnumerable<T> hijos)
        {
            foreach (T h in hijos)
                Items.Add(h);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Padre = _Padre;
            item.ColumnaPadre = _ColumnaPadre;
            if (_Padre.Contexto != null)
                _Padre.Contexto.Insertar(item);
            else
                _Padre.HijosNuevos.Add(item);
        }

        /// <summary>
        /// Removing a child here queues its delete. LINQ to SQL's EntitySet only clears the child's
        /// reference to its parent, and SubmitChanges then fails for a non-nullable key unless the
        /// association has DeleteOnNull set.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            _Padre.HijosNuevos.Remove(item);
            if (_Padre.Contexto != null)
                _Padre.Contexto.Borrar(item);
        }
    }

    public class Table<T> : IQueryable<T> where T : Entidad, new()
    {
        private readonly BDDataContext _Contexto;
        private readonly IQueryable<T> _Consulta;

        internal Table(BDDataContext contexto)
        {
            _Contexto = contexto;
            _Consulta = new EnumerableQuery<T>(new Filas(contexto));
        }

        public void InsertOnSubmit(T entidad) { _Contexto.Insertar(entidad); }

        public void DeleteOnSubmit(T entidad) { _Contexto.Borrar(entidad); }

        public Type ElementType => typeof(T);
        public Expression Expression => _Consulta.Expression;
        public IQueryProvider Provider => _Consulta.Provider;
        public IEnumerator<T> GetEnumerator() => _Consulta.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private class Filas : IEnumerable<T>
        {
            private readonly BDDataContext _Contexto;
            public Filas(BDDataContext contexto) { _Contexto = contexto; }
            public IEnumerator<T> GetEnumerator() => _Contexto.Cargar<T>(null, null).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
