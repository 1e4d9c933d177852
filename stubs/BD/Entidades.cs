// Stand-in for the maker's data layer BD: the entities (LINQ to SQL classes) with the columns and associations
// that the Localización module reads or sets, and no others.
using System;
using System.Drawing;
using System.IO;

namespace BD
{
    public partial class BDDataContext
    {
        public Table<LOC_Perfil> LOC_Perfils => GetTable<LOC_Perfil>();
        public Table<LOC_Perfil_Zona> LOC_Perfil_Zonas => GetTable<LOC_Perfil_Zona>();
        public Table<LOC_Perfil_Persona> LOC_Perfil_Personas => GetTable<LOC_Perfil_Persona>();
        public Table<LOC_Perfil_Recurso> LOC_Perfil_Recursos => GetTable<LOC_Perfil_Recurso>();
        public Table<LOC_Localizacion> LOC_Localizacions => GetTable<LOC_Localizacion>();
        public Table<VLOC_Persona> VLOC_Personas => GetTable<VLOC_Persona>();
        public Table<VLOC_Recurso> VLOC_Recursos => GetTable<VLOC_Recurso>();
        public Table<PLA_Zona> PLA_Zonas => GetTable<PLA_Zona>();
        public Table<PAC_Persona> PAC_Personas => GetTable<PAC_Persona>();
        public Table<PAC_Imagen> PAC_Imagens => GetTable<PAC_Imagen>();
        public Table<PAC_Calendario> PAC_Calendarios => GetTable<PAC_Calendario>();
        public Table<REC_Recurso> REC_Recursos => GetTable<REC_Recurso>();
        public Table<REC_TipoRecurso> REC_TipoRecursos => GetTable<REC_TipoRecurso>();
        public Table<TRA_GrupoTrabajador> TRA_GrupoTrabajadors => GetTable<TRA_GrupoTrabajador>();
    }

    public class LOC_Perfil : Entidad
    {
        private Hijos<LOC_Perfil_Zona> _Zonas;
        private Hijos<LOC_Perfil_GrupoAcompañAnte> _Grupos;

        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool EsIndividual { get; set; }
        public int? MaxTiempoFueraDeZonasPermitidas { get; set; }
        public Hijos<LOC_Perfil_Zona> LOC_Perfil_Zonas => Hijos(ref _Zonas, "IDPerfil");
        public Hijos<LOC_Perfil_GrupoAcompañAnte> LOC_Perfil_GrupoAcompañAntes => Hijos(ref _Grupos, "IDPerfil");
    }

    public class LOC_Perfil_Zona : Entidad
    {
        private PLA_Zona _Zona;

        public int ID { get; set; }
        public int IDPerfil { get; set; }
        /// <summary>
        /// Changing IDZona is always accepted here, and PLA_Zona reloads to match. In
        /// designer-generated LINQ to SQL classes, setting the key once the PLA_Zona reference is
        /// loaded or assigned throws ForeignKeyReferenceAlreadyHasValueException.
        /// </summary>
        public int IDZona { get; set; }
        public bool Permitida { get; set; }
        public int? MaxTiempoParaAlarma { get; set; }
        public int? IDCalendario { get; set; }
        public PLA_Zona PLA_Zona
        {
            get { return _Zona != null && _Zona.ID == IDZona ? _Zona : (_Zona = Uno<PLA_Zona>(IDZona)); }
            // Setting null throws NullReferenceException in this stub. A setter generated by the
            // LINQ to SQL designer accepts null and sets the key to its default.
            set { _Zona = value; IDZona = value.ID; }
        }
    }

    public class LOC_Perfil_GrupoAcompañAnte : Entidad
    {
        public int ID { get; set; }
        public int IDPerfil { get; set; }
        public int IDGrupoTrabajador { get; set; }
    }

    public class LOC_Perfil_Persona : Entidad
    {
        public int IDPersona { get; set; }
        public int IDPerfil { get; set; }
    }

    public class LOC_Perfil_Recurso : Entidad
    {
        public int IDRecurso { get; set; }
        public int IDPerfil { get; set; }
    }

    public class LOC_Localizacion : Entidad
    {
        public int ID { get; set; }
        public DateTime Fecha { get; set; }
        public int? IDPersonaLocalizada { get; set; }
        public int? IDRecursoLocalizado { get; set; }
        public int? IDRecursoTag { get; set; }
        public int? IDZonaPlano { get; set; }
        public int? IDZona { get; set; }
        public double? X { get; set; }
        public double? Y { get; set; }
        public PLA_Zona PLA_Zona => Uno<PLA_Zona>(IDZona);
    }

    public class VLOC_Persona : Entidad
    {
        public int ID { get; set; }
        public int IDPersona { get; set; }
        public int? IDRecursoTag { get; set; }
        public DateTime Fecha { get; set; }
        public int? IDZonaPlano { get; set; }
        public int? IDZona { get; set; }
        public double? X { get; set; }
        public double? Y { get; set; }
    }

    public class VLOC_Recurso : Entidad
    {
        public int ID { get; set; }
        public int IDRecurso { get; set; }
        public int? IDRecursoTag { get; set; }
        public DateTime Fecha { get; set; }
        public int? IDZonaPlano { get; set; }
        public int? IDZona { get; set; }
        public double? X { get; set; }
        public double? Y { get; set; }
    }

    public class PLA_Zona : Entidad
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public int? IDZonaPadre { get; set; }
        public int? IDTipoZona { get; set; }
        public bool EsPlano { get; set; }
        public int? IDImagen { get; set; }
        /// <summary>The zone's rectangle on its parent's plan, in the parent plan's units.</summary>
        public double? X { get; set; }
        public double? Y { get; set; }
        public double? Ancho { get; set; }
        public double? Alto { get; set; }
        public PAC_Imagen PAC_Imagen => Uno<PAC_Imagen>(IDImagen);
        public PLA_TipoZona PLA_TipoZona => Uno<PLA_TipoZona>(IDTipoZona);
    }

    public class PLA_TipoZona : Entidad
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }

    public class PAC_Imagen : Entidad
    {
        public int ID { get; set; }
        public byte[] Imagen { get; set; }
        public int? TamX { get; set; }
        public int? TamY { get; set; }

        public Image LeerImagen()
        {
            return Imagen == null ? null : Image.FromStream(new MemoryStream(Imagen));
        }
    }

    public class PAC_Persona : Entidad
    {
        public int ID { get; set; }
        public string NombreCompleto { get; set; }
        public int? IDImagen { get; set; }
        public PAC_Imagen PAC_Imagen => Uno<PAC_Imagen>(IDImagen);
        public CLI_Cliente CLI_Cliente => Uno<CLI_Cliente>(ID);
        public TRA_Trabajador TRA_Trabajador => Uno<TRA_Trabajador>(ID);
    }

    public class CLI_Cliente : Entidad
    {
        public int IDPersona { get; set; }
    }

    public class TRA_Trabajador : Entidad
    {
        public int IDPersona { get; set; }
    }

    public class TRA_GrupoTrabajador : Entidad
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }

    public class PAC_Calendario : Entidad
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public override string ToString() => Nombre ?? "";
    }

    public class REC_Recurso : Entidad
    {
        public int ID { get; set; }
        public int IDTipoRecurso { get; set; }
        public int? IDRecursoPadre { get; set; }
        public string NSerie { get; set; }
        public string Descripcion { get; set; }
    }

    public class REC_TipoRecurso : Entidad
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public int? IDImagen { get; set; }
        public PAC_Imagen PAC_Imagen => Uno<PAC_Imagen>(IDImagen);
    }
}
