-- Stand-in for the host's database: the client program's tables that the Localización module and its SQL name,
-- with only the columns used. The module's own tables and views are in src/BD/Localizacion.sql.
CREATE TABLE PAC_Imagen (ID serial PRIMARY KEY, Imagen bytea, Icono32 bytea, TamX int, TamY int);
CREATE TABLE PAC_TipoDocumento (ID serial PRIMARY KEY, Nombre text);
CREATE TABLE PAC_Persona (ID serial PRIMARY KEY, NombreCompleto text NOT NULL, Documento text,
    IDTipoDocumento int REFERENCES PAC_TipoDocumento, IDImagen int REFERENCES PAC_Imagen);
CREATE TABLE PAC_Calendario (ID serial PRIMARY KEY, Nombre text NOT NULL);
CREATE TABLE CLI_Cliente (IDPersona int PRIMARY KEY REFERENCES PAC_Persona);
CREATE TABLE CLI_Contacto (IDPersona int PRIMARY KEY REFERENCES PAC_Persona);
CREATE TABLE TRA_Trabajador (IDPersona int PRIMARY KEY REFERENCES PAC_Persona);
CREATE TABLE TRA_GrupoTrabajador (ID serial PRIMARY KEY, Nombre text NOT NULL);
CREATE TABLE PLA_TipoZona (ID serial PRIMARY KEY, Nombre text NOT NULL);
-- X, Y, Ancho, Alto: the zone's rectangle on its parent's plan, in the units of that plan's picture.
CREATE TABLE PLA_Zona (ID serial PRIMARY KEY, Nombre text NOT NULL, IDZonaPadre int REFERENCES PLA_Zona,
    IDTipoZona int NOT NULL REFERENCES PLA_TipoZona, EsPlano boolean NOT NULL DEFAULT false, IDImagen int REFERENCES PAC_Imagen,
    X float8, Y float8, Ancho float8, Alto float8);
CREATE TABLE VIS_Vehiculo (ID serial PRIMARY KEY);
CREATE TABLE REC_TipoRecurso (ID serial PRIMARY KEY, Nombre text NOT NULL, IDImagen int NOT NULL REFERENCES PAC_Imagen);
CREATE TABLE REC_TipoEstadoRecurso (ID serial PRIMARY KEY, Nombre text NOT NULL);
CREATE TABLE REC_Recurso (ID serial PRIMARY KEY, IDTipoRecurso int NOT NULL REFERENCES REC_TipoRecurso,
    IDTipoEstadoRecurso int NOT NULL REFERENCES REC_TipoEstadoRecurso, IDRecursoPadre int REFERENCES REC_Recurso,
    IDPersona int REFERENCES PAC_Persona, IDZona int REFERENCES PLA_Zona, IDVehiculo int REFERENCES VIS_Vehiculo,
    NSerie text, Descripcion text, Observaciones text);
-- The host's fixed resource type of the goods localization tags, with a picture of its own (blank here).
INSERT INTO PAC_Imagen (ID, TamX, TamY) VALUES (-100, 32, 32);
INSERT INTO REC_TipoRecurso (ID, Nombre, IDImagen) VALUES (-100, 'Tag de localización', -100);
