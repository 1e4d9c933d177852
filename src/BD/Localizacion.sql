-- Schema of the Localización module: its tables (LOC_) and views (VLOC_), over the host's tables.
CREATE TABLE LOC_Perfil (ID serial PRIMARY KEY, Nombre varchar(50) NOT NULL, Descripcion varchar(300),
    EsIndividual boolean NOT NULL DEFAULT false, MaxTiempoFueraDeZonasPermitidas int);
CREATE TABLE LOC_Perfil_Zona (ID serial PRIMARY KEY, IDPerfil int NOT NULL REFERENCES LOC_Perfil ON DELETE CASCADE,
    IDZona int NOT NULL REFERENCES PLA_Zona, Permitida boolean NOT NULL, MaxTiempoParaAlarma int,
    IDCalendario int REFERENCES PAC_Calendario);
CREATE TABLE LOC_Perfil_GrupoAcompañante (ID serial PRIMARY KEY, IDPerfil int NOT NULL REFERENCES LOC_Perfil ON DELETE CASCADE,
    IDGrupoTrabajador int NOT NULL REFERENCES TRA_GrupoTrabajador);
CREATE TABLE LOC_Perfil_Persona (IDPersona int PRIMARY KEY REFERENCES PAC_Persona,
    IDPerfil int NOT NULL REFERENCES LOC_Perfil ON DELETE CASCADE);
CREATE TABLE LOC_Perfil_Recurso (IDRecurso int PRIMARY KEY REFERENCES REC_Recurso,
    IDPerfil int NOT NULL REFERENCES LOC_Perfil ON DELETE CASCADE);
-- IDZonaPlano: the plan where X, Y lie; IDZona: the zone detected (none: outside the centre).
CREATE TABLE LOC_Localizacion (ID serial PRIMARY KEY, Fecha timestamp NOT NULL,
    IDPersonaLocalizada int REFERENCES PAC_Persona, IDRecursoLocalizado int REFERENCES REC_Recurso,
    IDRecursoTag int REFERENCES REC_Recurso, IDZonaPlano int REFERENCES PLA_Zona, IDZona int REFERENCES PLA_Zona,
    X float8, Y float8);

-- The last location of each person / resource.
CREATE VIEW VLOC_Persona AS
    SELECT DISTINCT ON (IDPersonaLocalizada) ID, IDPersonaLocalizada AS IDPersona, IDRecursoTag, Fecha, IDZonaPlano, IDZona, X, Y
    FROM LOC_Localizacion WHERE IDPersonaLocalizada IS NOT NULL ORDER BY IDPersonaLocalizada, Fecha DESC, ID DESC;
CREATE VIEW VLOC_Recurso AS
    SELECT DISTINCT ON (IDRecursoLocalizado) ID, IDRecursoLocalizado AS IDRecurso, IDRecursoTag, Fecha, IDZonaPlano, IDZona, X, Y
    FROM LOC_Localizacion WHERE IDRecursoLocalizado IS NOT NULL ORDER BY IDRecursoLocalizado, Fecha DESC, ID DESC;

-- Every location, for the reports. IDTipo: 1 cliente, 2 trabajador, 3 recurso.
CREATE VIEW VLOC_Localizacion AS
    SELECT l.ID,
        CASE WHEN l.IDRecursoLocalizado IS NOT NULL THEN 3 WHEN t.IDPersona IS NOT NULL THEN 2 ELSE 1 END AS IDTipo,
        CASE WHEN l.IDRecursoLocalizado IS NOT NULL THEN 'Recurso' WHEN t.IDPersona IS NOT NULL THEN 'Trabajador' ELSE 'Cliente' END AS Tipo,
        l.Fecha,
        COALESCE(p.NombreCompleto, CONCAT_WS(' ', tr.Nombre, r.Descripcion, '(' || r.NSerie || ')')) AS Nombre,
        l.IDZona IS NOT NULL AS Dentro, zp.Nombre AS Plano, z.Nombre AS Zona,
        ttag.Nombre || ' ' || COALESCE(tag.Descripcion, tag.NSerie) AS RecursoTag
    FROM LOC_Localizacion l
    LEFT JOIN PAC_Persona p ON p.ID = l.IDPersonaLocalizada
    LEFT JOIN TRA_Trabajador t ON t.IDPersona = p.ID
    LEFT JOIN REC_Recurso r ON r.ID = l.IDRecursoLocalizado
    LEFT JOIN REC_TipoRecurso tr ON tr.ID = r.IDTipoRecurso
    LEFT JOIN PLA_Zona zp ON zp.ID = l.IDZonaPlano
    LEFT JOIN PLA_Zona z ON z.ID = l.IDZona
    LEFT JOIN REC_Recurso tag ON tag.ID = l.IDRecursoTag
    LEFT JOIN REC_TipoRecurso ttag ON ttag.ID = tag.IDTipoRecurso;
