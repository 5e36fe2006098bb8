-- MariaDB schema of the school administration API: the tables, then the stored procedures that
-- the DAL classes call, with the parameter names they send. It can be loaded again without harm:
-- tables are created only when absent, procedures are dropped and created again.
-- No rows are shipped: accounts (cuenta), provincias, cantones, distritos and menuitems are the
-- operator's rows.

CREATE TABLE IF NOT EXISTS cuenta (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    fechaVencimiento DATE
);

CREATE TABLE IF NOT EXISTS provincias (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS cantones (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    idProvincia INT
);

CREATE TABLE IF NOT EXISTS distritos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    idCanton INT
);

CREATE TABLE IF NOT EXISTS menuitems (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    url VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS archivoscurso (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCursosPorMatricula INT,
    nombre VARCHAR(255),
    path VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS atinencias (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS aulas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    numero INT,
    nombre VARCHAR(255),
    ubicacion VARCHAR(255),
    capacidad INT,
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS ausencias (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCursosPorMatricula INT,
    idEstudiante INT,
    fecha DATE,
    tipo VARCHAR(255),
    cantidad INT,
    detalle VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS avisos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    titulo VARCHAR(255),
    descripcion VARCHAR(255),
    file VARCHAR(255),
    url VARCHAR(255),
    activo TINYINT(1),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS circulares (
    id INT AUTO_INCREMENT PRIMARY KEY,
    titulo VARCHAR(255),
    descripcion VARCHAR(255),
    file VARCHAR(255),
    url VARCHAR(255),
    activo TINYINT(1),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS cursos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idModulo INT,
    periodo INT,
    cantidadPruebas INT,
    cantidadTrabajoCotidiano INT,
    cantidadExtraclase INT,
    cantidadTareas INT,
    cantidadProyectos INT,
    cantidadSesiones INT,
    fechaLimiteNotaFinal DATETIME,
    fechaLimiteConvocatoria1 DATETIME,
    fechaLimiteConvocatoria2 DATETIME,
    fechaLimiteConvocatoria3 DATETIME,
    acta VARCHAR(255),
    flotante TINYINT(1),
    annoEquiparacion TINYINT(1),
    nombre VARCHAR(255),
    descripcion VARCHAR(255),
    requerimientoEdad INT
);

CREATE TABLE IF NOT EXISTS cursosdesglose (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCurso INT,
    porcentajeTrabajoCotidiano INT,
    porcentajeTrabajoExtraclase INT,
    cantidadTrabajoCotidiano INT,
    porcentajePrueba1 INT,
    porcentajePrueba2 INT,
    porcentajePrueba3 INT,
    porcentajeConcepto INT,
    porcentajeAsistencia INT
);

CREATE TABLE IF NOT EXISTS cursospormatriculaestudiante (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCursoPorMatricula INT,
    idEstudiante INT,
    fechaMatricula DATETIME,
    estado INT
);

CREATE TABLE IF NOT EXISTS cursospormatricula (
    idCursosPorMatricula INT AUTO_INCREMENT PRIMARY KEY,
    idCurso INT,
    idMatricula INT,
    idHorario INT,
    idProfesor INT,
    idGrupo INT,
    cupoMinimo INT,
    cupoMaximo INT,
    cantidadAusenciasPermitidas INT
);

CREATE TABLE IF NOT EXISTS departamentos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS estudiantes (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    cedula VARCHAR(255),
    nombre VARCHAR(255),
    apellido1 VARCHAR(255),
    apellido2 VARCHAR(255),
    nacionalidad VARCHAR(255),
    sexo INT,
    fechaNacimiento DATETIME,
    telefono VARCHAR(255),
    email VARCHAR(255),
    idDistrito INT,
    direccion VARCHAR(255),
    matriculado INT,
    beca INT,
    tipoBeca VARCHAR(255),
    nivel INT,
    grado INT,
    seccion VARCHAR(255),
    observacion VARCHAR(255),
    acceso INT,
    curricular INT,
    desertor TINYINT(1),
    congelado TINYINT(1),
    activo TINYINT(1),
    idUsuario INT,
    encargado VARCHAR(255),
    contactoEnCasoDe VARCHAR(255),
    idSede INT,
    carnet VARCHAR(255),
    idProvincia INT,
    idCanton INT,
    idOrganizacion INT,
    egresado TINYINT(1),
    indBolsaEmpleo TINYINT(1),
    indPasantia TINYINT(1),
    edad DECIMAL(5,2)
);

CREATE TABLE IF NOT EXISTS examenescurso (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCursosPorMatricula INT,
    titulo VARCHAR(255),
    fecha DATETIME,
    horaInicio VARCHAR(255),
    horaFin VARCHAR(255),
    detalle VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS fotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idEstudiante INT,
    fecha DATETIME,
    detalle VARCHAR(255),
    path VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS grupos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS gruposestudiantes (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idGrupo INT,
    idEstudiante INT
);

CREATE TABLE IF NOT EXISTS horarios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    dia VARCHAR(255),
    horaInicio VARCHAR(255),
    horaFin VARCHAR(255),
    cantidadLecciones INT,
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS matriculas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    nombre VARCHAR(255),
    fechaInicioPeriodo DATETIME,
    fechaFinPeriodo DATETIME,
    fechaInicioMatricula DATETIME,
    fechaCierreMatricula DATETIME,
    activo TINYINT(1)
);

CREATE TABLE IF NOT EXISTS modulos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idAtinencia INT,
    area VARCHAR(255),
    nivel INT,
    codigo VARCHAR(255),
    nombre VARCHAR(255),
    creditos INT,
    tipo INT,
    lecciones INT,
    periodos INT,
    periodo1 TINYINT(1),
    periodo2 TINYINT(1),
    periodo3 TINYINT(1),
    periodo4 TINYINT(1),
    periodo5 TINYINT(1),
    periodo6 TINYINT(1),
    activo TINYINT(1),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS nomenclaturadegrupos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    nivel INT,
    activo TINYINT(1),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS notas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idEstudiante INT,
    notaFinal DOUBLE,
    convocatoria1 DOUBLE,
    convocatoria2 DOUBLE,
    convocatoria3 DOUBLE,
    suficiencia TINYINT(1),
    convalidacion TINYINT(1),
    sr TINYINT(1),
    convocatoria1NSP TINYINT(1),
    convocatoria2NSP TINYINT(1),
    convocatoria3NSP TINYINT(1),
    suficienciaNSP TINYINT(1),
    idCursosPorMatricula INT
);

CREATE TABLE IF NOT EXISTS notadesglose (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idNota INT,
    rubro VARCHAR(255),
    nota DOUBLE,
    porcentaje DOUBLE
);

CREATE TABLE IF NOT EXISTS organizacion (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    cedulaJuridica VARCHAR(255),
    contacto VARCHAR(255),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS parametros (
    id INT AUTO_INCREMENT PRIMARY KEY,
    parametro VARCHAR(255),
    valor VARCHAR(255),
    comentario VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS parametrosdelainstitucion (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    region VARCHAR(255),
    circuito VARCHAR(255),
    nombreInstitucionCompleto VARCHAR(255),
    nombreInstitucionCorto VARCHAR(255),
    etiquetaTelefono VARCHAR(255),
    telefonos VARCHAR(255),
    nombreDirector VARCHAR(255),
    cedulaDirector VARCHAR(255),
    nombreSupervisor VARCHAR(255),
    logoMEP VARCHAR(255),
    logoInstitucion VARCHAR(255),
    servercorreos VARCHAR(255),
    usuariocorreo VARCHAR(255),
    puertocorreo VARCHAR(255),
    contrasenacorreo VARCHAR(255),
    correo VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS profesores (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    idDepartamento INT,
    nombre VARCHAR(255),
    apellidos VARCHAR(255),
    correo VARCHAR(255),
    telefono VARCHAR(255),
    direccion VARCHAR(255),
    idDistrito INT,
    observacion VARCHAR(255),
    leccionesCurricularesPropiedad INT,
    leccionesCurricularesInterino INT,
    leccionesNoCurriculares INT,
    fechaNombramiento DATETIME,
    categoria VARCHAR(255),
    tiempoServicio DATETIME,
    activo TINYINT(1),
    idUsuario INT,
    idProvincia INT,
    idCanton INT
);

CREATE TABLE IF NOT EXISTS rolesporusuario (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idUsuario INT,
    idRol INT
);

CREATE TABLE IF NOT EXISTS roles (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    nombre VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS sedes (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(255),
    direccion VARCHAR(255),
    telefono VARCHAR(255),
    comentario VARCHAR(255),
    idCuenta INT
);

CREATE TABLE IF NOT EXISTS solicitud (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idEstudiante INT,
    idCursosMatricula INT,
    idTipo INT,
    estado VARCHAR(255),
    nota VARCHAR(255),
    fecha DATETIME
);

CREATE TABLE IF NOT EXISTS temas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCurso INT,
    nombre VARCHAR(255),
    periodo INT,
    descripcion VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS usuarios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idCuenta INT,
    nombre VARCHAR(255),
    apellidos VARCHAR(255),
    usuario VARCHAR(255),
    password VARCHAR(255),
    activo TINYINT(1),
    tipo VARCHAR(255),
    idOrganizacion INT
);

CREATE TABLE IF NOT EXISTS menuitemsporrol (
    id INT AUTO_INCREMENT PRIMARY KEY,
    idRol INT,
    idMenuItem INT,
    lecturaEscritura INT
);

-- Log in

DROP PROCEDURE IF EXISTS sp_sel_cuentaById;
CREATE PROCEDURE sp_sel_cuentaById(pidcuenta INT)
    SELECT id, nombre, fechaVencimiento FROM cuenta WHERE id = pidcuenta;

DROP PROCEDURE IF EXISTS sp_sel_usuarioByUserName;
CREATE PROCEDURE sp_sel_usuarioByUserName(pusuario VARCHAR(255))
    SELECT * FROM usuarios WHERE usuario = pusuario;

-- Institution set-up

DROP PROCEDURE IF EXISTS sp_sel_aulasById;
CREATE PROCEDURE sp_sel_aulasById(pid INT)
    SELECT * FROM aulas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_aulas;
CREATE PROCEDURE sp_sel_aulas(pidCuenta INT)
    SELECT * FROM aulas WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_aulas;
CREATE PROCEDURE sp_ins_aulas(pnumero INT, pnombre VARCHAR(255), pubicacion VARCHAR(255), pcapacidad INT, pidcuenta INT)
    INSERT INTO aulas (numero, nombre, ubicacion, capacidad, idCuenta)
    VALUES (pnumero, pnombre, pubicacion, pcapacidad, pidcuenta);

DROP PROCEDURE IF EXISTS sp_upd_aulas;
CREATE PROCEDURE sp_upd_aulas(pid INT, pnumero INT, pnombre VARCHAR(255), pubicacion VARCHAR(255), pcapacidad INT, pidcuenta INT)
    UPDATE aulas SET
        numero = pnumero,
        nombre = pnombre,
        ubicacion = pubicacion,
        capacidad = pcapacidad,
        idCuenta = pidcuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_aulas;
CREATE PROCEDURE sp_del_aulas(pid INT)
    DELETE FROM aulas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_avisosById;
CREATE PROCEDURE sp_sel_avisosById(pid INT)
    SELECT * FROM avisos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_avisos;
CREATE PROCEDURE sp_sel_avisos(pidCuenta INT)
    SELECT * FROM avisos WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_avisos;
CREATE PROCEDURE sp_ins_avisos(ptitulo VARCHAR(255), pdescripcion VARCHAR(255), pfile VARCHAR(255), purl VARCHAR(255), pactivo TINYINT(1), pidCuenta INT)
    INSERT INTO avisos (titulo, descripcion, file, url, activo, idCuenta)
    VALUES (ptitulo, pdescripcion, pfile, purl, pactivo, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_avisos;
CREATE PROCEDURE sp_upd_avisos(pid INT, ptitulo VARCHAR(255), pdescripcion VARCHAR(255), pfile VARCHAR(255), purl VARCHAR(255), pactivo TINYINT(1), pidCuenta INT)
    UPDATE avisos SET
        titulo = ptitulo,
        descripcion = pdescripcion,
        file = pfile,
        url = purl,
        activo = pactivo,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_avisos;
CREATE PROCEDURE sp_del_avisos(pid INT)
    DELETE FROM avisos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cantonesByProvince;
CREATE PROCEDURE sp_sel_cantonesByProvince(pidProvincia INT)
    SELECT * FROM cantones WHERE idProvincia = pidProvincia;

DROP PROCEDURE IF EXISTS sp_sel_circularesById;
CREATE PROCEDURE sp_sel_circularesById(pId INT)
    SELECT * FROM circulares WHERE id = pId;

DROP PROCEDURE IF EXISTS sp_sel_circulares;
CREATE PROCEDURE sp_sel_circulares(pidCuenta INT)
    SELECT * FROM circulares WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_circulares;
CREATE PROCEDURE sp_ins_circulares(p_titulo VARCHAR(255), p_descripcion VARCHAR(255), p_file VARCHAR(255), p_url VARCHAR(255), p_activo TINYINT(1), pidCuenta INT)
    INSERT INTO circulares (titulo, descripcion, file, url, activo, idCuenta)
    VALUES (p_titulo, p_descripcion, p_file, p_url, p_activo, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_circulares;
CREATE PROCEDURE sp_upd_circulares(p_id INT, p_titulo VARCHAR(255), p_descripcion VARCHAR(255), p_file VARCHAR(255), p_url VARCHAR(255), p_activo TINYINT(1), pidCuenta INT)
    UPDATE circulares SET
        titulo = p_titulo,
        descripcion = p_descripcion,
        file = p_file,
        url = p_url,
        activo = p_activo,
        idCuenta = pidCuenta
    WHERE id = p_id;

DROP PROCEDURE IF EXISTS sp_del_circulares;
CREATE PROCEDURE sp_del_circulares(p_id INT)
    DELETE FROM circulares WHERE id = p_id;

DROP PROCEDURE IF EXISTS sp_sel_departamentosById;
CREATE PROCEDURE sp_sel_departamentosById(pid INT)
    SELECT * FROM departamentos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_departamentos;
CREATE PROCEDURE sp_sel_departamentos(pidCuenta INT)
    SELECT * FROM departamentos WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_departamentos;
CREATE PROCEDURE sp_ins_departamentos(pnombre VARCHAR(255), pidCuenta INT)
    INSERT INTO departamentos (nombre, idCuenta)
    VALUES (pnombre, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_departamentos;
CREATE PROCEDURE sp_upd_departamentos(pid INT, pnombre VARCHAR(255), pidCuenta INT)
    UPDATE departamentos SET
        nombre = pnombre,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_departamentos;
CREATE PROCEDURE sp_del_departamentos(pid INT)
    DELETE FROM departamentos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_distritosByCanton;
CREATE PROCEDURE sp_sel_distritosByCanton(idDistrito INT)
    SELECT * FROM distritos WHERE idCanton = idDistrito;

DROP PROCEDURE IF EXISTS sp_sel_gruposById;
CREATE PROCEDURE sp_sel_gruposById(pid INT)
    SELECT * FROM grupos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_grupos;
CREATE PROCEDURE sp_sel_grupos(pidCuenta INT)
    SELECT * FROM grupos WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_grupos;
CREATE PROCEDURE sp_ins_grupos(pnombre VARCHAR(255), pidCuenta INT)
    INSERT INTO grupos (nombre, idCuenta)
    VALUES (pnombre, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_grupos;
CREATE PROCEDURE sp_upd_grupos(pid INT, pnombre VARCHAR(255), pidCuenta INT)
    UPDATE grupos SET
        nombre = pnombre,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_grupos;
CREATE PROCEDURE sp_del_grupos(pid INT)
    DELETE FROM grupos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_menuitems;
CREATE PROCEDURE sp_sel_menuitems()
    SELECT * FROM menuitems;

DROP PROCEDURE IF EXISTS sp_sel_menuitemsporrolByRol;
CREATE PROCEDURE sp_sel_menuitemsporrolByRol(pidRol INT)
    SELECT * FROM menuitemsporrol WHERE idRol = pidRol;

DROP PROCEDURE IF EXISTS sp_ins_menuitemsporrol;
CREATE PROCEDURE sp_ins_menuitemsporrol(pidRol INT, pidMenuItem INT, plecturaEscritura INT)
    INSERT INTO menuitemsporrol (idRol, idMenuItem, lecturaEscritura)
    VALUES (pidRol, pidMenuItem, plecturaEscritura);

DROP PROCEDURE IF EXISTS sp_del_menuitemsporrol;
CREATE PROCEDURE sp_del_menuitemsporrol(pid INT)
    DELETE FROM menuitemsporrol WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_nomenclaturadegruposById;
CREATE PROCEDURE sp_sel_nomenclaturadegruposById(pid INT)
    SELECT * FROM nomenclaturadegrupos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_nomenclaturadegrupos;
CREATE PROCEDURE sp_sel_nomenclaturadegrupos(pidcuenta INT)
    SELECT * FROM nomenclaturadegrupos WHERE idCuenta = pidcuenta;

DROP PROCEDURE IF EXISTS sp_ins_nomenclaturadegrupos;
CREATE PROCEDURE sp_ins_nomenclaturadegrupos(pnombre VARCHAR(255), pnivel INT, pactivo TINYINT(1), pidCuenta INT)
    INSERT INTO nomenclaturadegrupos (nombre, nivel, activo, idCuenta)
    VALUES (pnombre, pnivel, pactivo, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_nomenclaturadegrupos;
CREATE PROCEDURE sp_upd_nomenclaturadegrupos(pid INT, pnombre VARCHAR(255), pnivel INT, pactivo TINYINT(1), pidCuenta INT)
    UPDATE nomenclaturadegrupos SET
        nombre = pnombre,
        nivel = pnivel,
        activo = pactivo,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_nomenclaturadegrupos;
CREATE PROCEDURE sp_del_nomenclaturadegrupos(pid INT)
    DELETE FROM nomenclaturadegrupos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_organizacionById;
CREATE PROCEDURE sp_sel_organizacionById(pid INT)
    SELECT * FROM organizacion WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_organizacion;
CREATE PROCEDURE sp_sel_organizacion(pidCuenta INT)
    SELECT * FROM organizacion WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_organizacion;
CREATE PROCEDURE sp_ins_organizacion(pnombre VARCHAR(255), pcedulaJuridica VARCHAR(255), pcontacto VARCHAR(255), pidCuenta INT)
    INSERT INTO organizacion (nombre, cedulaJuridica, contacto, idCuenta)
    VALUES (pnombre, pcedulaJuridica, pcontacto, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_organizacion;
CREATE PROCEDURE sp_upd_organizacion(pid INT, pnombre VARCHAR(255), pcedulaJuridica VARCHAR(255), pcontacto VARCHAR(255), pidCuenta INT)
    UPDATE organizacion SET
        nombre = pnombre,
        cedulaJuridica = pcedulaJuridica,
        contacto = pcontacto,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_organizacion;
CREATE PROCEDURE sp_del_organizacion(pid INT)
    DELETE FROM organizacion WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_parametrosById;
CREATE PROCEDURE sp_sel_parametrosById(pid INT)
    SELECT * FROM parametros WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_parametros;
CREATE PROCEDURE sp_sel_parametros()
    SELECT * FROM parametros;

DROP PROCEDURE IF EXISTS sp_ins_parametros;
CREATE PROCEDURE sp_ins_parametros(pparametro VARCHAR(255), pvalor VARCHAR(255), pcomentario VARCHAR(255))
    INSERT INTO parametros (parametro, valor, comentario)
    VALUES (pparametro, pvalor, pcomentario);

DROP PROCEDURE IF EXISTS sp_upd_parametros;
CREATE PROCEDURE sp_upd_parametros(pid INT, pparametro VARCHAR(255), pvalor VARCHAR(255), pcomentario VARCHAR(255))
    UPDATE parametros SET
        parametro = pparametro,
        valor = pvalor,
        comentario = pcomentario
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_parametros;
CREATE PROCEDURE sp_del_parametros(pid INT)
    DELETE FROM parametros WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_parametrosdelainstitucionById;
CREATE PROCEDURE sp_sel_parametrosdelainstitucionById(pid INT)
    SELECT * FROM parametrosdelainstitucion WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_parametrosdelainstitucion;
CREATE PROCEDURE sp_sel_parametrosdelainstitucion(pidCuenta INT)
    SELECT * FROM parametrosdelainstitucion WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_parametrosdelainstitucion;
CREATE PROCEDURE sp_ins_parametrosdelainstitucion(pidCuenta INT, pregion VARCHAR(255), pcircuito VARCHAR(255), pnombreInstitucionCompleto VARCHAR(255), pnombreInstitucionCorto VARCHAR(255), petiquetaTelefono VARCHAR(255), ptelefonos VARCHAR(255), pnombreDirector VARCHAR(255), pcedulaDirector VARCHAR(255), pnombreSupervisor VARCHAR(255), plogoMEP VARCHAR(255), plogoInstitucion VARCHAR(255))
    INSERT INTO parametrosdelainstitucion (idCuenta, region, circuito, nombreInstitucionCompleto, nombreInstitucionCorto, etiquetaTelefono, telefonos, nombreDirector, cedulaDirector, nombreSupervisor, logoMEP, logoInstitucion)
    VALUES (pidCuenta, pregion, pcircuito, pnombreInstitucionCompleto, pnombreInstitucionCorto, petiquetaTelefono, ptelefonos, pnombreDirector, pcedulaDirector, pnombreSupervisor, plogoMEP, plogoInstitucion);

DROP PROCEDURE IF EXISTS sp_upd_parametrosdelainstitucion;
CREATE PROCEDURE sp_upd_parametrosdelainstitucion(pid INT, pidCuenta INT, pregion VARCHAR(255), pcircuito VARCHAR(255), pnombreInstitucionCompleto VARCHAR(255), pnombreInstitucionCorto VARCHAR(255), petiquetaTelefono VARCHAR(255), ptelefonos VARCHAR(255), pnombreDirector VARCHAR(255), pcedulaDirector VARCHAR(255), pnombreSupervisor VARCHAR(255), plogoMEP VARCHAR(255), plogoInstitucion VARCHAR(255), pservercorreos VARCHAR(255), pusuariocorreo VARCHAR(255), ppuertocorreo VARCHAR(255), pcontrasenacorreo VARCHAR(255), pcorreo VARCHAR(255))
    UPDATE parametrosdelainstitucion SET
        idCuenta = pidCuenta,
        region = pregion,
        circuito = pcircuito,
        nombreInstitucionCompleto = pnombreInstitucionCompleto,
        nombreInstitucionCorto = pnombreInstitucionCorto,
        etiquetaTelefono = petiquetaTelefono,
        telefonos = ptelefonos,
        nombreDirector = pnombreDirector,
        cedulaDirector = pcedulaDirector,
        nombreSupervisor = pnombreSupervisor,
        logoMEP = plogoMEP,
        logoInstitucion = plogoInstitucion,
        servercorreos = pservercorreos,
        usuariocorreo = pusuariocorreo,
        puertocorreo = ppuertocorreo,
        contrasenacorreo = pcontrasenacorreo,
        correo = pcorreo
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_parametrosdelainstitucion;
CREATE PROCEDURE sp_del_parametrosdelainstitucion(pid INT)
    DELETE FROM parametrosdelainstitucion WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_provincias;
CREATE PROCEDURE sp_sel_provincias()
    SELECT * FROM provincias;

DROP PROCEDURE IF EXISTS sp_sel_rolesporusuariobyid;
CREATE PROCEDURE sp_sel_rolesporusuariobyid(pidusuario INT)
    SELECT * FROM rolesporusuario WHERE idUsuario = pidusuario;

DROP PROCEDURE IF EXISTS sp_ins_rolesporusuario;
CREATE PROCEDURE sp_ins_rolesporusuario(pidUsuario INT, pidRol INT)
    INSERT INTO rolesporusuario (idUsuario, idRol)
    VALUES (pidUsuario, pidRol);

DROP PROCEDURE IF EXISTS sp_upd_rolesporusuario;
CREATE PROCEDURE sp_upd_rolesporusuario(pid INT, pidUsuario INT, pidRol INT)
    UPDATE rolesporusuario SET
        idUsuario = pidUsuario,
        idRol = pidRol
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_rolesporusuario;
CREATE PROCEDURE sp_del_rolesporusuario(pid INT)
    DELETE FROM rolesporusuario WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_rolesById;
CREATE PROCEDURE sp_sel_rolesById(pid INT)
    SELECT * FROM roles WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_roles;
CREATE PROCEDURE sp_sel_roles(pIdCUenta INT)
    SELECT * FROM roles WHERE idCuenta = pIdCUenta;

DROP PROCEDURE IF EXISTS sp_ins_roles;
CREATE PROCEDURE sp_ins_roles(pidCuenta INT, pnombre VARCHAR(255))
    INSERT INTO roles (idCuenta, nombre)
    VALUES (pidCuenta, pnombre);

DROP PROCEDURE IF EXISTS sp_upd_roles;
CREATE PROCEDURE sp_upd_roles(pid INT, pidCuenta INT, pnombre VARCHAR(255))
    UPDATE roles SET
        idCuenta = pidCuenta,
        nombre = pnombre
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_roles;
CREATE PROCEDURE sp_del_roles(pid INT)
    DELETE FROM roles WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_sedesById;
CREATE PROCEDURE sp_sel_sedesById(pid INT)
    SELECT * FROM sedes WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_sedes;
CREATE PROCEDURE sp_sel_sedes(pidCuenta INT)
    SELECT * FROM sedes WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_sedes;
CREATE PROCEDURE sp_ins_sedes(pnombre VARCHAR(255), pdireccion VARCHAR(255), ptelefono VARCHAR(255), pcomentario VARCHAR(255), pidcuenta INT)
    INSERT INTO sedes (nombre, direccion, telefono, comentario, idCuenta)
    VALUES (pnombre, pdireccion, ptelefono, pcomentario, pidcuenta);

DROP PROCEDURE IF EXISTS sp_upd_sedes;
CREATE PROCEDURE sp_upd_sedes(pid INT, pnombre VARCHAR(255), pdireccion VARCHAR(255), ptelefono VARCHAR(255), pcomentario VARCHAR(255), pidcuenta INT)
    UPDATE sedes SET
        nombre = pnombre,
        direccion = pdireccion,
        telefono = ptelefono,
        comentario = pcomentario,
        idCuenta = pidcuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_sedes;
CREATE PROCEDURE sp_del_sedes(pid INT)
    DELETE FROM sedes WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_usuariobyid;
CREATE PROCEDURE sp_sel_usuariobyid(pid VARCHAR(255))
    SELECT * FROM usuarios WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_usuarioByAccount;
CREATE PROCEDURE sp_sel_usuarioByAccount(pidcuenta VARCHAR(255))
    SELECT * FROM usuarios WHERE idCuenta = pidcuenta;

DROP PROCEDURE IF EXISTS sp_ins_usuarios;
CREATE PROCEDURE sp_ins_usuarios(pidCuenta INT, pnombre VARCHAR(255), papellidos VARCHAR(255), pusuario VARCHAR(255), ppassword VARCHAR(255), pactivo TINYINT(1), ptipo VARCHAR(255), pidOrganizacion INT)
    INSERT INTO usuarios (idCuenta, nombre, apellidos, usuario, password, activo, tipo, idOrganizacion)
    VALUES (pidCuenta, pnombre, papellidos, pusuario, ppassword, pactivo, ptipo, pidOrganizacion);

DROP PROCEDURE IF EXISTS sp_upd_usuarios;
CREATE PROCEDURE sp_upd_usuarios(pid INT, pidCuenta INT, pnombre VARCHAR(255), papellidos VARCHAR(255), pusuario VARCHAR(255), ppassword VARCHAR(255), pactivo TINYINT(1), ptipo VARCHAR(255), pidOrganizacion INT)
    UPDATE usuarios SET
        idCuenta = pidCuenta,
        nombre = pnombre,
        apellidos = papellidos,
        usuario = pusuario,
        password = ppassword,
        activo = pactivo,
        tipo = ptipo,
        idOrganizacion = pidOrganizacion
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_usuarios;
CREATE PROCEDURE sp_del_usuarios(pid INT)
    DELETE FROM usuarios WHERE id = pid;
