/*
 * Builds test rows directly in the database with parameterised SQL, and most helpers return the
 * new row's ID so calls can be nested as arguments of other inserts. Valor is the single path to
 * the database: Id adds RETURNING ID to an INSERT, Cuenta reads a COUNT, and every other helper
 * ends in one of these. Zona and Recurso insert a fresh zone type or resource state on every call,
 * and Recurso and TipoRecurso also create a new type or image when none is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BD;

namespace Modulo_Localizacion.Tests
{
    /// <summary>Test data written with SQL, its parameters named @p0, @p1...</summary>
    static class Datos
    {
        public static object Valor(string sql, params object[] valores)
        {
            // Values are bound by position, so the third value becomes @p2; the result is the
            // first cell of the first row, or null when no row comes back.
            var tabla = BDDataContext.Consultar(sql, valores.Select((v, i) => new KeyValuePair<string, object>("p" + i, v)));
            return tabla.Rows.Count == 0 ? null : tabla.Rows[0][0];
        }

        /// <summary>
        /// The SQL must be an INSERT that accepts a trailing RETURNING clause; if no row comes
        /// back, Convert.ToInt32 turns the null into 0.
        /// </summary>
        public static int Id(string sql, params object[] valores) => Convert.ToInt32(Valor(sql + " RETURNING ID", valores));

        /// <summary>
        /// A null padre or imagen is sent as DBNull. The zone's type row is inserted first, because
        /// every argument is evaluated before the outer insert runs: a plan gets a new type
        /// "Planta", any other zone a new "Sala".
        /// </summary>
        public static int Zona(string nombre, int? padre = null, bool esPlano = false, double x = 0, double y = 0, double ancho = 100, double alto = 100, int? imagen = null) =>
            Id("INSERT INTO PLA_Zona (Nombre, IDZonaPadre, EsPlano, X, Y, Ancho, Alto, IDImagen, IDTipoZona) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                nombre, (object)padre ?? DBNull.Value, esPlano, x, y, ancho, alto, (object)imagen ?? DBNull.Value,
                Id("INSERT INTO PLA_TipoZona (Nombre) VALUES (@p0)", esPlano ? "Planta" : "Sala"));

        /// <summary>
        /// The table name is pasted into the SQL rather than bound, so it must name a table with an
        /// IDPersona column; the person's ID is returned, not the second row's.
        /// </summary>
        public static int Persona(string nombre, string tabla = "CLI_Cliente")
        {
            int id = Id("INSERT INTO PAC_Persona (NombreCompleto) VALUES (@p0)", nombre);
            Valor("INSERT INTO " + tabla + " (IDPersona) VALUES (@p0)", id);
            return id;
        }

        /// <summary>A resource type with the given picture or a new one (every type has one: the monitor draws it).</summary>
        public static int TipoRecurso(string nombre, int? imagen = null) =>
            Id("INSERT INTO REC_TipoRecurso (Nombre, IDImagen) VALUES (@p0, @p1)", nombre, imagen ?? Id("INSERT INTO PAC_Imagen (TamX, TamY) VALUES (1000, 700)"));

        /// <summary>A resource of the given type or, with none, of a new type "Andador".</summary>
        public static int Recurso(string nserie, int? tipo = null, string descripcion = null) =>
            Id("INSERT INTO REC_Recurso (IDTipoRecurso, IDTipoEstadoRecurso, NSerie, Descripcion) VALUES (@p0, @p1, @p2, @p3)",
                tipo ?? TipoRecurso("Andador"), Id("INSERT INTO REC_TipoEstadoRecurso (Nombre) VALUES ('Operativo')"), nserie, (object)descripcion ?? DBNull.Value);

        /// <summary>
        /// The values follow the column list, so tag goes to IDRecursoTag, plano to IDZonaPlano and
        /// zona to IDZona; every null becomes DBNull.
        /// </summary>
        public static int Localizar(DateTime fecha, int? persona = null, int? recurso = null, int? zona = null, int? tag = null, int? plano = null, double? x = null, double? y = null) =>
            Id("INSERT INTO LOC_Localizacion (Fecha, IDPersonaLocalizada, IDRecursoLocalizado, IDRecursoTag, IDZonaPlano, IDZona, X, Y) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                new object[] { fecha, persona, recurso, tag, plano, zona, x, y }.Select(v => v ?? DBNull.Value).ToArray());

        public static int Cuenta(string sql, params object[] valores) => Convert.ToInt32(Valor(sql, valores));
    }
}
