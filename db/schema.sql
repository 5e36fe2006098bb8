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
CREATE PROCEDURE sp_sel_distritosByCanton(pidCanton INT)
    SELECT * FROM distritos WHERE idCanton = pidCanton;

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

-- Courses and enrollment periods

-- A course per enrollment joined to the names of its course, enrollment, teacher and schedule.
CREATE OR REPLACE VIEW cursospormatriculainfo AS
    SELECT cpm.idCursosPorMatricula, cpm.idCurso, c.nombre AS nombreCurso, cpm.idMatricula, ma.nombre AS matricula,
        cpm.idProfesor, CONCAT(p.nombre, ' ', p.apellidos) AS nombreProfesor, cpm.idHorario, h.dia, h.horaInicio,
        h.horaFin, cpm.cupoMinimo, cpm.cupoMaximo, ma.fechaInicioPeriodo, ma.fechaFinPeriodo,
        ma.fechaInicioMatricula, ma.fechaCierreMatricula
    FROM cursospormatricula cpm
    JOIN cursos c ON c.id = cpm.idCurso
    JOIN matriculas ma ON ma.id = cpm.idMatricula
    JOIN profesores p ON p.id = cpm.idProfesor
    JOIN horarios h ON h.id = cpm.idHorario;

DROP PROCEDURE IF EXISTS sp_sel_archivoscursoById;
CREATE PROCEDURE sp_sel_archivoscursoById(pid INT)
    SELECT * FROM archivoscurso WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_archivoscursoByCourse;
CREATE PROCEDURE sp_sel_archivoscursoByCourse(pidCursosPorMatricula INT)
    SELECT * FROM archivoscurso WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_ins_archivoscurso;
CREATE PROCEDURE sp_ins_archivoscurso(pidCursosPorMatricula INT, pnombre VARCHAR(255), ppath VARCHAR(255))
    INSERT INTO archivoscurso (idCursosPorMatricula, nombre, path)
    VALUES (pidCursosPorMatricula, pnombre, ppath);

DROP PROCEDURE IF EXISTS sp_upd_archivoscurso;
CREATE PROCEDURE sp_upd_archivoscurso(pid INT, pidCursosPorMatricula INT, pnombre VARCHAR(255), ppath VARCHAR(255))
    UPDATE archivoscurso SET
        idCursosPorMatricula = pidCursosPorMatricula,
        nombre = pnombre,
        path = ppath
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_archivoscurso;
CREATE PROCEDURE sp_del_archivoscurso(pid INT)
    DELETE FROM archivoscurso WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_atinenciasById;
CREATE PROCEDURE sp_sel_atinenciasById(pid INT)
    SELECT * FROM atinencias WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_atinencias;
CREATE PROCEDURE sp_sel_atinencias(pidCuenta INT)
    SELECT * FROM atinencias WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_atinencias;
CREATE PROCEDURE sp_ins_atinencias(pnombre VARCHAR(255), pidCuenta INT)
    INSERT INTO atinencias (nombre, idCuenta)
    VALUES (pnombre, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_atinencias;
CREATE PROCEDURE sp_upd_atinencias(pid INT, pnombre VARCHAR(255), pidCuenta INT)
    UPDATE atinencias SET
        nombre = pnombre,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_atinencias;
CREATE PROCEDURE sp_del_atinencias(pid INT)
    DELETE FROM atinencias WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursosById;
CREATE PROCEDURE sp_sel_cursosById(pid INT)
    SELECT * FROM cursos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursosByModule;
CREATE PROCEDURE sp_sel_cursosByModule(pidModulo INT)
    SELECT * FROM cursos WHERE idModulo = pidModulo;

DROP PROCEDURE IF EXISTS sp_sel_cursosByAccount;
CREATE PROCEDURE sp_sel_cursosByAccount(idCuenta INT)
    SELECT c.* FROM cursos c
    JOIN modulos m ON m.id = c.idModulo
    WHERE m.idCuenta = idCuenta;

DROP PROCEDURE IF EXISTS sp_ins_cursos;
CREATE PROCEDURE sp_ins_cursos(pidModulo INT, pperiodo INT, pcantidadPruebas INT, pcantidadTrabajoCotidiano INT, pcantidadExtraclase INT, pcantidadTareas INT, pcantidadProyectos INT, pcantidadSesiones INT, pfechaLimiteNotaFinal DATETIME, pfechaLimiteConvocatoria1 DATETIME, pfechaLimiteConvocatoria2 DATETIME, pfechaLimiteConvocatoria3 DATETIME, pacta VARCHAR(255), pflotante TINYINT(1), pannoEquiparacion TINYINT(1), pnombre VARCHAR(255), pdescripcion VARCHAR(255), prequerimientoEdad INT)
    INSERT INTO cursos (idModulo, periodo, cantidadPruebas, cantidadTrabajoCotidiano, cantidadExtraclase, cantidadTareas, cantidadProyectos, cantidadSesiones, fechaLimiteNotaFinal, fechaLimiteConvocatoria1, fechaLimiteConvocatoria2, fechaLimiteConvocatoria3, acta, flotante, annoEquiparacion, nombre, descripcion, requerimientoEdad)
    VALUES (pidModulo, pperiodo, pcantidadPruebas, pcantidadTrabajoCotidiano, pcantidadExtraclase, pcantidadTareas, pcantidadProyectos, pcantidadSesiones, pfechaLimiteNotaFinal, pfechaLimiteConvocatoria1, pfechaLimiteConvocatoria2, pfechaLimiteConvocatoria3, pacta, pflotante, pannoEquiparacion, pnombre, pdescripcion, prequerimientoEdad);

DROP PROCEDURE IF EXISTS sp_upd_cursos;
CREATE PROCEDURE sp_upd_cursos(pid INT, pidModulo INT, pperiodo INT, pcantidadPruebas INT, pcantidadTrabajoCotidiano INT, pcantidadExtraclase INT, pcantidadTareas INT, pcantidadProyectos INT, pcantidadSesiones INT, pfechaLimiteNotaFinal DATETIME, pfechaLimiteConvocatoria1 DATETIME, pfechaLimiteConvocatoria2 DATETIME, pfechaLimiteConvocatoria3 DATETIME, pacta VARCHAR(255), pflotante TINYINT(1), pannoEquiparacion TINYINT(1), pnombre VARCHAR(255), pdescripcion VARCHAR(255), prequerimientoEdad INT)
    UPDATE cursos SET
        idModulo = pidModulo,
        periodo = pperiodo,
        cantidadPruebas = pcantidadPruebas,
        cantidadTrabajoCotidiano = pcantidadTrabajoCotidiano,
        cantidadExtraclase = pcantidadExtraclase,
        cantidadTareas = pcantidadTareas,
        cantidadProyectos = pcantidadProyectos,
        cantidadSesiones = pcantidadSesiones,
        fechaLimiteNotaFinal = pfechaLimiteNotaFinal,
        fechaLimiteConvocatoria1 = pfechaLimiteConvocatoria1,
        fechaLimiteConvocatoria2 = pfechaLimiteConvocatoria2,
        fechaLimiteConvocatoria3 = pfechaLimiteConvocatoria3,
        acta = pacta,
        flotante = pflotante,
        annoEquiparacion = pannoEquiparacion,
        nombre = pnombre,
        descripcion = pdescripcion,
        requerimientoEdad = prequerimientoEdad
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_cursos;
CREATE PROCEDURE sp_del_cursos(pid INT)
    DELETE FROM cursos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursosdesgloseById;
CREATE PROCEDURE sp_sel_cursosdesgloseById(pid INT)
    SELECT * FROM cursosdesglose WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursosdesgloseByCourse;
CREATE PROCEDURE sp_sel_cursosdesgloseByCourse(pidCurso INT)
    SELECT * FROM cursosdesglose WHERE idCurso = pidCurso;

DROP PROCEDURE IF EXISTS sp_ins_cursosdesglose;
CREATE PROCEDURE sp_ins_cursosdesglose(pidCurso INT, pporcentajeTrabajoCotidiano INT, pporcentajeTrabajoExtraClase INT, pcantidadTrabajoCotidiano INT, pporcentajePrueba1 INT, pporcentajePrueba2 INT, pporcentajePrueba3 INT, pporcentajeConcepto INT, pporcentajeAsistencia INT)
    INSERT INTO cursosdesglose (idCurso, porcentajeTrabajoCotidiano, porcentajeTrabajoExtraclase, cantidadTrabajoCotidiano, porcentajePrueba1, porcentajePrueba2, porcentajePrueba3, porcentajeConcepto, porcentajeAsistencia)
    VALUES (pidCurso, pporcentajeTrabajoCotidiano, pporcentajeTrabajoExtraClase, pcantidadTrabajoCotidiano, pporcentajePrueba1, pporcentajePrueba2, pporcentajePrueba3, pporcentajeConcepto, pporcentajeAsistencia);

DROP PROCEDURE IF EXISTS sp_upd_cursosdesglose;
CREATE PROCEDURE sp_upd_cursosdesglose(pid INT, pidCurso INT, pporcentajeTrabajoCotidiano INT, pporcentajeTrabajoExtraClase INT, pcantidadTrabajoCotidiano INT, pporcentajePrueba1 INT, pporcentajePrueba2 INT, pporcentajePrueba3 INT, pporcentajeConcepto INT, pporcentajeAsistencia INT)
    UPDATE cursosdesglose SET
        idCurso = pidCurso,
        porcentajeTrabajoCotidiano = pporcentajeTrabajoCotidiano,
        porcentajeTrabajoExtraclase = pporcentajeTrabajoExtraClase,
        cantidadTrabajoCotidiano = pcantidadTrabajoCotidiano,
        porcentajePrueba1 = pporcentajePrueba1,
        porcentajePrueba2 = pporcentajePrueba2,
        porcentajePrueba3 = pporcentajePrueba3,
        porcentajeConcepto = pporcentajeConcepto,
        porcentajeAsistencia = pporcentajeAsistencia
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_cursosdesglose;
CREATE PROCEDURE sp_del_cursosdesglose(pid INT)
    DELETE FROM cursosdesglose WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaById;
CREATE PROCEDURE sp_sel_cursospormatriculaById(pid INT)
    SELECT * FROM cursospormatricula WHERE idCursosPorMatricula = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaByAll;
CREATE PROCEDURE sp_sel_cursospormatriculaByAll(pidMatricula INT, pidCurso INT, pidHorario INT, pidProfesor INT)
    SELECT * FROM cursospormatricula
    WHERE idMatricula = pidMatricula AND idCurso = pidCurso AND idHorario = pidHorario AND idProfesor = pidProfesor;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaByTeacher;
CREATE PROCEDURE sp_sel_cursospormatriculaByTeacher(pidMatricula INT, pidHorario INT, pidProfesor INT)
    SELECT * FROM cursospormatricula
    WHERE idMatricula = pidMatricula AND idHorario = pidHorario AND idProfesor = pidProfesor;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaByEnrollment;
CREATE PROCEDURE sp_sel_cursospormatriculaByEnrollment(pidMatricula INT)
    SELECT * FROM cursospormatricula WHERE idMatricula = pidMatricula;

DROP PROCEDURE IF EXISTS sp_sel_coursePerEnrollmentInfo;
CREATE PROCEDURE sp_sel_coursePerEnrollmentInfo(pidCursosPorMatricula INT)
    SELECT * FROM cursospormatriculainfo WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_sel_coursePerEnrollmentInfoByStudent;
CREATE PROCEDURE sp_sel_coursePerEnrollmentInfoByStudent(pidEstudiante INT, pcurrentDate DATETIME)
    SELECT * FROM cursospormatriculainfo
    WHERE DATE(pcurrentDate) BETWEEN DATE(fechaInicioPeriodo) AND DATE(fechaFinPeriodo)
    AND idCursosPorMatricula IN (SELECT idCursoPorMatricula FROM cursospormatriculaestudiante WHERE idEstudiante = pidEstudiante);

DROP PROCEDURE IF EXISTS sp_sel_coursePerEnrollmentInfoByDate;
CREATE PROCEDURE sp_sel_coursePerEnrollmentInfoByDate(pcurrentDate DATETIME)
    SELECT * FROM cursospormatriculainfo
    WHERE DATE(pcurrentDate) BETWEEN DATE(fechaInicioPeriodo) AND DATE(fechaFinPeriodo);

DROP PROCEDURE IF EXISTS sp_sel_coursePerEnrollmentInfoForEnrollment;
CREATE PROCEDURE sp_sel_coursePerEnrollmentInfoForEnrollment(pcurrentDate DATETIME, pIdEstudiante INT)
    SELECT * FROM cursospormatriculainfo
    WHERE DATE(pcurrentDate) BETWEEN DATE(fechaInicioMatricula) AND DATE(fechaCierreMatricula)
    AND idCursosPorMatricula NOT IN (SELECT idCursoPorMatricula FROM cursospormatriculaestudiante WHERE idEstudiante = pIdEstudiante);

DROP PROCEDURE IF EXISTS sp_ins_cursospormatricula;
CREATE PROCEDURE sp_ins_cursospormatricula(pidCurso INT, pidMatricula INT, pidHorario INT, pidProfesor INT, pidGrupo INT, pcupoMinimo INT, pcupoMaximo INT, pcantidadAusenciasPermitidas INT)
    INSERT INTO cursospormatricula (idCurso, idMatricula, idHorario, idProfesor, idGrupo, cupoMinimo, cupoMaximo, cantidadAusenciasPermitidas)
    VALUES (pidCurso, pidMatricula, pidHorario, pidProfesor, pidGrupo, pcupoMinimo, pcupoMaximo, pcantidadAusenciasPermitidas);

DROP PROCEDURE IF EXISTS sp_upd_cursospormatricula;
CREATE PROCEDURE sp_upd_cursospormatricula(pidCursosPorMatricula INT, pidCurso INT, pidMatricula INT, pidHorario INT, pidProfesor INT, pidGrupo INT, pcupoMinimo INT, pcupoMaximo INT, pcantidadAusenciasPermitidas INT)
    UPDATE cursospormatricula SET
        idCurso = pidCurso,
        idMatricula = pidMatricula,
        idHorario = pidHorario,
        idProfesor = pidProfesor,
        idGrupo = pidGrupo,
        cupoMinimo = pcupoMinimo,
        cupoMaximo = pcupoMaximo,
        cantidadAusenciasPermitidas = pcantidadAusenciasPermitidas
    WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_del_cursospormatricula;
CREATE PROCEDURE sp_del_cursospormatricula(pidCursosPorMatricula INT)
    DELETE FROM cursospormatricula WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_sel_horariosById;
CREATE PROCEDURE sp_sel_horariosById(pid INT)
    SELECT * FROM horarios WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_horariosByAccount;
CREATE PROCEDURE sp_sel_horariosByAccount(pIdCuenta INT)
    SELECT * FROM horarios WHERE idCuenta = pIdCuenta;

DROP PROCEDURE IF EXISTS sp_ins_horarios;
CREATE PROCEDURE sp_ins_horarios(pdia VARCHAR(255), phoraInicio VARCHAR(255), phoraFin VARCHAR(255), pcantidadLecciones INT, pidCuenta INT)
    INSERT INTO horarios (dia, horaInicio, horaFin, cantidadLecciones, idCuenta)
    VALUES (pdia, phoraInicio, phoraFin, pcantidadLecciones, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_horarios;
CREATE PROCEDURE sp_upd_horarios(pid INT, pdia VARCHAR(255), phoraInicio VARCHAR(255), phoraFin VARCHAR(255), pcantidadLecciones INT, pidCuenta INT)
    UPDATE horarios SET
        dia = pdia,
        horaInicio = phoraInicio,
        horaFin = phoraFin,
        cantidadLecciones = pcantidadLecciones,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_horarios;
CREATE PROCEDURE sp_del_horarios(pid INT)
    DELETE FROM horarios WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_matriculasById;
CREATE PROCEDURE sp_sel_matriculasById(pid INT)
    SELECT * FROM matriculas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_matriculasByAccount;
CREATE PROCEDURE sp_sel_matriculasByAccount(pidCuenta INT)
    SELECT * FROM matriculas WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_sel_matriculasByDate;
CREATE PROCEDURE sp_sel_matriculasByDate(pidCuenta INT, pFechaActual DATETIME)
    SELECT * FROM matriculas
    WHERE idCuenta = pidCuenta AND DATE(pFechaActual) BETWEEN DATE(fechaInicioPeriodo) AND DATE(fechaFinPeriodo);

DROP PROCEDURE IF EXISTS sp_ins_matriculas;
CREATE PROCEDURE sp_ins_matriculas(pidCuenta INT, pnombre VARCHAR(255), pfechaInicioPeriodo DATETIME, pfechaFinPeriodo DATETIME, pfechaInicioMatricula DATETIME, pfechaCierreMatricula DATETIME, pactivo TINYINT(1))
    INSERT INTO matriculas (idCuenta, nombre, fechaInicioPeriodo, fechaFinPeriodo, fechaInicioMatricula, fechaCierreMatricula, activo)
    VALUES (pidCuenta, pnombre, pfechaInicioPeriodo, pfechaFinPeriodo, pfechaInicioMatricula, pfechaCierreMatricula, pactivo);

DROP PROCEDURE IF EXISTS sp_upd_matriculas;
CREATE PROCEDURE sp_upd_matriculas(pid INT, pidCuenta INT, pnombre VARCHAR(255), pfechaInicioPeriodo DATETIME, pfechaFinPeriodo DATETIME, pfechaInicioMatricula DATETIME, pfechaCierreMatricula DATETIME, pactivo TINYINT(1))
    UPDATE matriculas SET
        idCuenta = pidCuenta,
        nombre = pnombre,
        fechaInicioPeriodo = pfechaInicioPeriodo,
        fechaFinPeriodo = pfechaFinPeriodo,
        fechaInicioMatricula = pfechaInicioMatricula,
        fechaCierreMatricula = pfechaCierreMatricula,
        activo = pactivo
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_matriculas;
CREATE PROCEDURE sp_del_matriculas(pid INT)
    DELETE FROM matriculas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_modulosByAccount;
CREATE PROCEDURE sp_sel_modulosByAccount(pidcuenta INT)
    SELECT * FROM modulos WHERE idCuenta = pidcuenta;

DROP PROCEDURE IF EXISTS sp_sel_moduloById;
CREATE PROCEDURE sp_sel_moduloById(pid INT)
    SELECT * FROM modulos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_ins_modulos;
CREATE PROCEDURE sp_ins_modulos(pidAtinencia INT, parea VARCHAR(255), pnivel INT, pcodigo VARCHAR(255), pnombre VARCHAR(255), pcreditos INT, ptipo INT, plecciones INT, pperiodos INT, pperiodo1 TINYINT(1), pperiodo2 TINYINT(1), pperiodo3 TINYINT(1), pperiodo4 TINYINT(1), pperiodo5 TINYINT(1), pperiodo6 TINYINT(1), pactivo TINYINT(1), pidCuenta INT)
    INSERT INTO modulos (idAtinencia, area, nivel, codigo, nombre, creditos, tipo, lecciones, periodos, periodo1, periodo2, periodo3, periodo4, periodo5, periodo6, activo, idCuenta)
    VALUES (pidAtinencia, parea, pnivel, pcodigo, pnombre, pcreditos, ptipo, plecciones, pperiodos, pperiodo1, pperiodo2, pperiodo3, pperiodo4, pperiodo5, pperiodo6, pactivo, pidCuenta);

DROP PROCEDURE IF EXISTS sp_upd_modulos;
CREATE PROCEDURE sp_upd_modulos(pid INT, pidAtinencia INT, parea VARCHAR(255), pnivel INT, pcodigo VARCHAR(255), pnombre VARCHAR(255), pcreditos INT, ptipo INT, plecciones INT, pperiodos INT, pperiodo1 TINYINT(1), pperiodo2 TINYINT(1), pperiodo3 TINYINT(1), pperiodo4 TINYINT(1), pperiodo5 TINYINT(1), pperiodo6 TINYINT(1), pactivo TINYINT(1), pidCuenta INT)
    UPDATE modulos SET
        idAtinencia = pidAtinencia,
        area = parea,
        nivel = pnivel,
        codigo = pcodigo,
        nombre = pnombre,
        creditos = pcreditos,
        tipo = ptipo,
        lecciones = plecciones,
        periodos = pperiodos,
        periodo1 = pperiodo1,
        periodo2 = pperiodo2,
        periodo3 = pperiodo3,
        periodo4 = pperiodo4,
        periodo5 = pperiodo5,
        periodo6 = pperiodo6,
        activo = pactivo,
        idCuenta = pidCuenta
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_modulos;
CREATE PROCEDURE sp_del_modulos(pid INT)
    DELETE FROM modulos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_profesoresById;
CREATE PROCEDURE sp_sel_profesoresById(pId INT)
    SELECT * FROM profesores WHERE id = pId;

DROP PROCEDURE IF EXISTS sp_sel_profesoresByAccount;
CREATE PROCEDURE sp_sel_profesoresByAccount(pidCuenta INT)
    SELECT * FROM profesores WHERE idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_ins_profesores;
CREATE PROCEDURE sp_ins_profesores(p_idCuenta INT, p_idDepartamento INT, p_nombre VARCHAR(255), p_apellidos VARCHAR(255), p_correo VARCHAR(255), p_telefono VARCHAR(255), p_direccion VARCHAR(255), p_idDistrito INT, p_observacion VARCHAR(255), p_leccionesCurricularesPropiedad INT, p_leccionesCurricularesInterino INT, p_leccionesNoCurriculares INT, p_fechaNombramiento DATETIME, p_categoria VARCHAR(255), p_tiempoServicio DATETIME, p_activo TINYINT(1), p_idUsuario INT, pidProvincia INT, pidCanton INT)
    INSERT INTO profesores (idCuenta, idDepartamento, nombre, apellidos, correo, telefono, direccion, idDistrito, observacion, leccionesCurricularesPropiedad, leccionesCurricularesInterino, leccionesNoCurriculares, fechaNombramiento, categoria, tiempoServicio, activo, idUsuario, idProvincia, idCanton)
    VALUES (p_idCuenta, p_idDepartamento, p_nombre, p_apellidos, p_correo, p_telefono, p_direccion, p_idDistrito, p_observacion, p_leccionesCurricularesPropiedad, p_leccionesCurricularesInterino, p_leccionesNoCurriculares, p_fechaNombramiento, p_categoria, p_tiempoServicio, p_activo, p_idUsuario, pidProvincia, pidCanton);

DROP PROCEDURE IF EXISTS sp_upd_profesores;
CREATE PROCEDURE sp_upd_profesores(p_id INT, p_idCuenta INT, p_idDepartamento INT, p_nombre VARCHAR(255), p_apellidos VARCHAR(255), p_correo VARCHAR(255), p_telefono VARCHAR(255), p_direccion VARCHAR(255), p_idDistrito INT, p_observacion VARCHAR(255), p_leccionesCurricularesPropiedad INT, p_leccionesCurricularesInterino INT, p_leccionesNoCurriculares INT, p_fechaNombramiento DATETIME, p_categoria VARCHAR(255), p_tiempoServicio DATETIME, p_activo TINYINT(1), p_idUsuario INT, pidProvincia INT, pidCanton INT)
    UPDATE profesores SET
        idCuenta = p_idCuenta,
        idDepartamento = p_idDepartamento,
        nombre = p_nombre,
        apellidos = p_apellidos,
        correo = p_correo,
        telefono = p_telefono,
        direccion = p_direccion,
        idDistrito = p_idDistrito,
        observacion = p_observacion,
        leccionesCurricularesPropiedad = p_leccionesCurricularesPropiedad,
        leccionesCurricularesInterino = p_leccionesCurricularesInterino,
        leccionesNoCurriculares = p_leccionesNoCurriculares,
        fechaNombramiento = p_fechaNombramiento,
        categoria = p_categoria,
        tiempoServicio = p_tiempoServicio,
        activo = p_activo,
        idUsuario = p_idUsuario,
        idProvincia = pidProvincia,
        idCanton = pidCanton
    WHERE id = p_id;

DROP PROCEDURE IF EXISTS sp_del_profesores;
CREATE PROCEDURE sp_del_profesores(pid INT)
    DELETE FROM profesores WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_temasById;
CREATE PROCEDURE sp_sel_temasById(pid INT)
    SELECT * FROM temas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_temasByCourse;
CREATE PROCEDURE sp_sel_temasByCourse(pidCurso INT)
    SELECT * FROM temas WHERE idCurso = pidCurso;

DROP PROCEDURE IF EXISTS sp_ins_temas;
CREATE PROCEDURE sp_ins_temas(pidCurso INT, pnombre VARCHAR(255), pperiodo INT, pdescripcion VARCHAR(255))
    INSERT INTO temas (idCurso, nombre, periodo, descripcion)
    VALUES (pidCurso, pnombre, pperiodo, pdescripcion);

DROP PROCEDURE IF EXISTS sp_upd_temas;
CREATE PROCEDURE sp_upd_temas(pid INT, pidCurso INT, pnombre VARCHAR(255), pperiodo INT, pdescripcion VARCHAR(255))
    UPDATE temas SET
        idCurso = pidCurso,
        nombre = pnombre,
        periodo = pperiodo,
        descripcion = pdescripcion
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_temas;
CREATE PROCEDURE sp_del_temas(pid INT)
    DELETE FROM temas WHERE id = pid;

-- Students and their records

DROP PROCEDURE IF EXISTS sp_sel_ausenciasById;
CREATE PROCEDURE sp_sel_ausenciasById(pid INT)
    SELECT * FROM ausencias WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_ausenciasByStudent;
CREATE PROCEDURE sp_sel_ausenciasByStudent(pidEstudiante INT)
    SELECT * FROM ausencias WHERE idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_sel_ausenciasByCourse;
CREATE PROCEDURE sp_sel_ausenciasByCourse(pidCursosPorMatricula INT)
    SELECT * FROM ausencias WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_sel_ausenciasByStudentAndCourse;
CREATE PROCEDURE sp_sel_ausenciasByStudentAndCourse(pidCursosPorMatricula INT, pidEstudiante INT)
    SELECT * FROM ausencias WHERE idCursosPorMatricula = pidCursosPorMatricula AND idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_ins_ausencias;
CREATE PROCEDURE sp_ins_ausencias(pidCursosPorMatricula INT, pidEstudiante INT, pfecha DATE, ptipo VARCHAR(255), pcantidad INT, pdetalle VARCHAR(255))
    INSERT INTO ausencias (idCursosPorMatricula, idEstudiante, fecha, tipo, cantidad, detalle)
    VALUES (pidCursosPorMatricula, pidEstudiante, pfecha, ptipo, pcantidad, pdetalle);

DROP PROCEDURE IF EXISTS sp_upd_ausencias;
CREATE PROCEDURE sp_upd_ausencias(pid INT, pidCursosPorMatricula INT, pidEstudiante INT, pfecha DATE, ptipo VARCHAR(255), pcantidad INT, pdetalle VARCHAR(255))
    UPDATE ausencias SET
        idCursosPorMatricula = pidCursosPorMatricula,
        idEstudiante = pidEstudiante,
        fecha = pfecha,
        tipo = ptipo,
        cantidad = pcantidad,
        detalle = pdetalle
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_upd_ausenciasDetail;
CREATE PROCEDURE sp_upd_ausenciasDetail(pid INT, pdetalle VARCHAR(255))
    UPDATE ausencias SET
        detalle = pdetalle
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_ausencias;
CREATE PROCEDURE sp_del_ausencias(pid INT)
    DELETE FROM ausencias WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaestudianteById;
CREATE PROCEDURE sp_sel_cursospormatriculaestudianteById(pid INT)
    SELECT * FROM cursospormatriculaestudiante WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_cursospormatriculaestudianteByCourse;
CREATE PROCEDURE sp_sel_cursospormatriculaestudianteByCourse(pidCursoPorMatricula INT)
    SELECT * FROM cursospormatriculaestudiante WHERE idCursoPorMatricula = pidCursoPorMatricula;

DROP PROCEDURE IF EXISTS sp_ins_cursospormatriculaestudiante;
CREATE PROCEDURE sp_ins_cursospormatriculaestudiante(pidCursoPorMatricula INT, pidEstudiante INT, pfechaMatricula DATETIME)
    INSERT INTO cursospormatriculaestudiante (idCursoPorMatricula, idEstudiante, fechaMatricula)
    VALUES (pidCursoPorMatricula, pidEstudiante, pfechaMatricula);

DROP PROCEDURE IF EXISTS sp_upd_cursospormatriculaestudiante;
CREATE PROCEDURE sp_upd_cursospormatriculaestudiante(pid INT, pidCursoPorMatricula INT, pidEstudiante INT, pfechaMatricula DATETIME, pEstado INT)
    UPDATE cursospormatriculaestudiante SET
        idCursoPorMatricula = pidCursoPorMatricula,
        idEstudiante = pidEstudiante,
        fechaMatricula = pfechaMatricula,
        estado = pEstado
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_cursospormatriculaestudiante;
CREATE PROCEDURE sp_del_cursospormatriculaestudiante(pidCursoPorMatricula INT, pidEstudiante INT)
    DELETE FROM cursospormatriculaestudiante WHERE idCursoPorMatricula = pidCursoPorMatricula AND idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_sel_estudiantesById;
CREATE PROCEDURE sp_sel_estudiantesById(pId INT)
    SELECT * FROM estudiantes WHERE id = pId;

DROP PROCEDURE IF EXISTS sp_sel_estudianteByUser;
CREATE PROCEDURE sp_sel_estudianteByUser(pidUsuario INT)
    SELECT * FROM estudiantes WHERE idUsuario = pidUsuario;

DROP PROCEDURE IF EXISTS sp_sel_estudiantesByAccount;
CREATE PROCEDURE sp_sel_estudiantesByAccount(pIdCuenta INT)
    SELECT * FROM estudiantes WHERE idCuenta = pIdCuenta;

DROP PROCEDURE IF EXISTS sp_sel_estudiantesByOrganization;
CREATE PROCEDURE sp_sel_estudiantesByOrganization(pidOrganizacion INT)
    SELECT * FROM estudiantes WHERE idOrganizacion = pidOrganizacion;

DROP PROCEDURE IF EXISTS sel_infoestudiante;
CREATE PROCEDURE sel_infoestudiante(pidEstudiante INT)
    SELECT i.nombreCurso, i.matricula, i.nombreProfesor, cme.estado, n.notaFinal
    FROM cursospormatriculaestudiante cme
    JOIN cursospormatriculainfo i ON i.idCursosPorMatricula = cme.idCursoPorMatricula
    LEFT JOIN notas n ON n.idEstudiante = cme.idEstudiante AND n.idCursosPorMatricula = cme.idCursoPorMatricula
    WHERE cme.idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_sel_estudianteByCoursePerEnrollment;
CREATE PROCEDURE sp_sel_estudianteByCoursePerEnrollment(pidCursosPorMatricula INT)
    SELECT e.* FROM estudiantes e
    JOIN cursospormatriculaestudiante cme ON cme.idEstudiante = e.id
    WHERE cme.idCursoPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_ins_estudiantes;
CREATE PROCEDURE sp_ins_estudiantes(pidCuenta INT, pcedula VARCHAR(255), pnombre VARCHAR(255), papellido1 VARCHAR(255), papellido2 VARCHAR(255), pnacionalidad VARCHAR(255), psexo INT, pfechaNacimiento DATETIME, ptelefono VARCHAR(255), pemail VARCHAR(255), pidDistrito INT, pdireccion VARCHAR(255), pmatriculado INT, pbeca INT, ptipoBeca VARCHAR(255), pnivel INT, pgrado INT, pseccion VARCHAR(255), pobservacion VARCHAR(255), pacceso INT, pcurricular INT, pdesertor TINYINT(1), pcongelado TINYINT(1), pactivo TINYINT(1), pencargado VARCHAR(255), pcontactoEnCasoDe VARCHAR(255), pidSede INT, pcarnet VARCHAR(255), pidProvincia INT, pIdCanton INT, pIdOrganizacion INT, pEdad DECIMAL(5,2), pEgresado TINYINT(1), pIndBolsaEmpleo TINYINT(1), pIndPansatia TINYINT(1))
    INSERT INTO estudiantes (idCuenta, cedula, nombre, apellido1, apellido2, nacionalidad, sexo, fechaNacimiento, telefono, email, idDistrito, direccion, matriculado, beca, tipoBeca, nivel, grado, seccion, observacion, acceso, curricular, desertor, congelado, activo, encargado, contactoEnCasoDe, idSede, carnet, idProvincia, idCanton, idOrganizacion, edad, egresado, indBolsaEmpleo, indPasantia)
    VALUES (pidCuenta, pcedula, pnombre, papellido1, papellido2, pnacionalidad, psexo, pfechaNacimiento, ptelefono, pemail, pidDistrito, pdireccion, pmatriculado, pbeca, ptipoBeca, pnivel, pgrado, pseccion, pobservacion, pacceso, pcurricular, pdesertor, pcongelado, pactivo, pencargado, pcontactoEnCasoDe, pidSede, pcarnet, pidProvincia, pIdCanton, pIdOrganizacion, pEdad, pEgresado, pIndBolsaEmpleo, pIndPansatia);

DROP PROCEDURE IF EXISTS sp_upd_estudiantes;
CREATE PROCEDURE sp_upd_estudiantes(pid INT, pidCuenta INT, pcedula VARCHAR(255), pnombre VARCHAR(255), papellido1 VARCHAR(255), papellido2 VARCHAR(255), pnacionalidad VARCHAR(255), psexo INT, pfechaNacimiento DATETIME, ptelefono VARCHAR(255), pemail VARCHAR(255), pidDistrito INT, pdireccion VARCHAR(255), pmatriculado INT, pbeca INT, ptipoBeca VARCHAR(255), pnivel INT, pgrado INT, pseccion VARCHAR(255), pobservacion VARCHAR(255), pacceso INT, pcurricular INT, pdesertor TINYINT(1), pcongelado TINYINT(1), pactivo TINYINT(1), pidUsuario INT, pencargado VARCHAR(255), pcontactoEnCasoDe VARCHAR(255), pidSede INT, pcarnet VARCHAR(255), pidProvincia INT, pIdCanton INT, pIdOrganizacion INT, pEgresado TINYINT(1), pIndBolsaEmpleo TINYINT(1), pIndPansatia TINYINT(1), pEdad DECIMAL(5,2))
    UPDATE estudiantes SET
        idCuenta = pidCuenta,
        cedula = pcedula,
        nombre = pnombre,
        apellido1 = papellido1,
        apellido2 = papellido2,
        nacionalidad = pnacionalidad,
        sexo = psexo,
        fechaNacimiento = pfechaNacimiento,
        telefono = ptelefono,
        email = pemail,
        idDistrito = pidDistrito,
        direccion = pdireccion,
        matriculado = pmatriculado,
        beca = pbeca,
        tipoBeca = ptipoBeca,
        nivel = pnivel,
        grado = pgrado,
        seccion = pseccion,
        observacion = pobservacion,
        acceso = pacceso,
        curricular = pcurricular,
        desertor = pdesertor,
        congelado = pcongelado,
        activo = pactivo,
        idUsuario = pidUsuario,
        encargado = pencargado,
        contactoEnCasoDe = pcontactoEnCasoDe,
        idSede = pidSede,
        carnet = pcarnet,
        idProvincia = pidProvincia,
        idCanton = pIdCanton,
        idOrganizacion = pIdOrganizacion,
        egresado = pEgresado,
        indBolsaEmpleo = pIndBolsaEmpleo,
        indPasantia = pIndPansatia,
        edad = pEdad
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_estudiantes;
CREATE PROCEDURE sp_del_estudiantes(pid INT)
    DELETE FROM estudiantes WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_examenescursoById;
CREATE PROCEDURE sp_sel_examenescursoById(pid INT)
    SELECT * FROM examenescurso WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_examenescursoByCourse;
CREATE PROCEDURE sp_sel_examenescursoByCourse(pidCursosPorMatricula INT)
    SELECT * FROM examenescurso WHERE idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_ins_examenescurso;
CREATE PROCEDURE sp_ins_examenescurso(pidCursosPorMatricula INT, ptitulo VARCHAR(255), pfecha DATETIME, phoraInicio VARCHAR(255), phoraFin VARCHAR(255), pdetalle VARCHAR(255))
    INSERT INTO examenescurso (idCursosPorMatricula, titulo, fecha, horaInicio, horaFin, detalle)
    VALUES (pidCursosPorMatricula, ptitulo, pfecha, phoraInicio, phoraFin, pdetalle);

DROP PROCEDURE IF EXISTS sp_upd_examenescurso;
CREATE PROCEDURE sp_upd_examenescurso(pid INT, pidCursosPorMatricula INT, ptitulo VARCHAR(255), pfecha DATETIME, phoraInicio VARCHAR(255), phoraFin VARCHAR(255), pdetalle VARCHAR(255))
    UPDATE examenescurso SET
        idCursosPorMatricula = pidCursosPorMatricula,
        titulo = ptitulo,
        fecha = pfecha,
        horaInicio = phoraInicio,
        horaFin = phoraFin,
        detalle = pdetalle
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_examenescurso;
CREATE PROCEDURE sp_del_examenescurso(pid INT)
    DELETE FROM examenescurso WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_fotosByStudent;
CREATE PROCEDURE sp_sel_fotosByStudent(pidEstudiante INT)
    SELECT * FROM fotos WHERE idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_ins_fotos;
CREATE PROCEDURE sp_ins_fotos(pidEstudiante INT, pfecha DATETIME, pdetalle VARCHAR(255), ppath VARCHAR(255))
    INSERT INTO fotos (idEstudiante, fecha, detalle, path)
    VALUES (pidEstudiante, pfecha, pdetalle, ppath);

DROP PROCEDURE IF EXISTS sp_upd_fotos;
CREATE PROCEDURE sp_upd_fotos(pid INT, pidEstudiante INT, pfecha DATETIME, pdetalle VARCHAR(255), ppath VARCHAR(255))
    UPDATE fotos SET
        idEstudiante = pidEstudiante,
        fecha = pfecha,
        detalle = pdetalle,
        path = ppath
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_fotos;
CREATE PROCEDURE sp_del_fotos(pid INT)
    DELETE FROM fotos WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_gruposestudiantesById;
CREATE PROCEDURE sp_sel_gruposestudiantesById(pid INT)
    SELECT * FROM gruposestudiantes WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_gruposestudiantesByGroup;
CREATE PROCEDURE sp_sel_gruposestudiantesByGroup(pidGrupo INT)
    SELECT * FROM gruposestudiantes WHERE idGrupo = pidGrupo;

DROP PROCEDURE IF EXISTS sp_sel_estudianteByGroup;
CREATE PROCEDURE sp_sel_estudianteByGroup(pidGrupo INT)
    SELECT e.* FROM estudiantes e
    JOIN gruposestudiantes ge ON ge.idEstudiante = e.id
    WHERE ge.idGrupo = pidGrupo;

DROP PROCEDURE IF EXISTS sp_ins_gruposestudiantes;
CREATE PROCEDURE sp_ins_gruposestudiantes(pidGrupo INT, pidEstudiante INT)
    INSERT INTO gruposestudiantes (idGrupo, idEstudiante)
    VALUES (pidGrupo, pidEstudiante);

DROP PROCEDURE IF EXISTS sp_upd_gruposestudiantes;
CREATE PROCEDURE sp_upd_gruposestudiantes(pid INT, pidGrupo INT, pidEstudiante INT)
    UPDATE gruposestudiantes SET
        idGrupo = pidGrupo,
        idEstudiante = pidEstudiante
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_gruposestudiantes;
CREATE PROCEDURE sp_del_gruposestudiantes(pid INT)
    DELETE FROM gruposestudiantes WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_notasById;
CREATE PROCEDURE sp_sel_notasById(pid INT)
    SELECT * FROM notas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_notasByStudent;
CREATE PROCEDURE sp_sel_notasByStudent(pidEstudiante INT)
    SELECT * FROM notas WHERE idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_sel_notasByStudentAndCourse;
CREATE PROCEDURE sp_sel_notasByStudentAndCourse(pidEstudiante INT, pidCursosPorMatricula INT)
    SELECT * FROM notas WHERE idEstudiante = pidEstudiante AND idCursosPorMatricula = pidCursosPorMatricula;

DROP PROCEDURE IF EXISTS sp_ins_notas;
CREATE PROCEDURE sp_ins_notas(pidEstudiante INT, pnotaFinal DOUBLE, pconvocatoria1 DOUBLE, pconvocatoria2 DOUBLE, pconvocatoria3 DOUBLE, psuficiencia TINYINT(1), pconvalidacion TINYINT(1), psr TINYINT(1), pconvocatoria1NSP TINYINT(1), pconvocatoria2NSP TINYINT(1), pconvocatoria3NSP TINYINT(1), psuficienciaNSP TINYINT(1), pidCursosPorMatricula INT)
    INSERT INTO notas (idEstudiante, notaFinal, convocatoria1, convocatoria2, convocatoria3, suficiencia, convalidacion, sr, convocatoria1NSP, convocatoria2NSP, convocatoria3NSP, suficienciaNSP, idCursosPorMatricula)
    VALUES (pidEstudiante, pnotaFinal, pconvocatoria1, pconvocatoria2, pconvocatoria3, psuficiencia, pconvalidacion, psr, pconvocatoria1NSP, pconvocatoria2NSP, pconvocatoria3NSP, psuficienciaNSP, pidCursosPorMatricula);

DROP PROCEDURE IF EXISTS sp_upd_notas;
CREATE PROCEDURE sp_upd_notas(pid INT, pidEstudiante INT, pnotaFinal DOUBLE, pconvocatoria1 DOUBLE, pconvocatoria2 DOUBLE, pconvocatoria3 DOUBLE, psuficiencia TINYINT(1), pconvalidacion TINYINT(1), psr TINYINT(1), pconvocatoria1NSP TINYINT(1), pconvocatoria2NSP TINYINT(1), pconvocatoria3NSP TINYINT(1), psuficienciaNSP TINYINT(1), pidCursosPorMatricula INT)
    UPDATE notas SET
        idEstudiante = pidEstudiante,
        notaFinal = pnotaFinal,
        convocatoria1 = pconvocatoria1,
        convocatoria2 = pconvocatoria2,
        convocatoria3 = pconvocatoria3,
        suficiencia = psuficiencia,
        convalidacion = pconvalidacion,
        sr = psr,
        convocatoria1NSP = pconvocatoria1NSP,
        convocatoria2NSP = pconvocatoria2NSP,
        convocatoria3NSP = pconvocatoria3NSP,
        suficienciaNSP = psuficienciaNSP,
        idCursosPorMatricula = pidCursosPorMatricula
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_notas;
CREATE PROCEDURE sp_del_notas(pid INT)
    DELETE FROM notas WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_notadesgloseById;
CREATE PROCEDURE sp_sel_notadesgloseById(pid INT)
    SELECT * FROM notadesglose WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_notadesgloseByGrade;
CREATE PROCEDURE sp_sel_notadesgloseByGrade(pidNota INT)
    SELECT * FROM notadesglose WHERE idNota = pidNota;

DROP PROCEDURE IF EXISTS sp_ins_notadesglose;
CREATE PROCEDURE sp_ins_notadesglose(pidNota INT, prubro VARCHAR(255), pnota DOUBLE, pporcentaje DOUBLE)
    INSERT INTO notadesglose (idNota, rubro, nota, porcentaje)
    VALUES (pidNota, prubro, pnota, pporcentaje);

DROP PROCEDURE IF EXISTS sp_upd_notadesglose;
CREATE PROCEDURE sp_upd_notadesglose(pid INT, pidNota INT, prubro VARCHAR(255), pnota DOUBLE, pporcentaje DOUBLE)
    UPDATE notadesglose SET
        idNota = pidNota,
        rubro = prubro,
        nota = pnota,
        porcentaje = pporcentaje
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_notadesglose;
CREATE PROCEDURE sp_del_notadesglose(pid INT)
    DELETE FROM notadesglose WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_solicitudById;
CREATE PROCEDURE sp_sel_solicitudById(pid INT)
    SELECT * FROM solicitud WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_sel_solicitudByAccount;
CREATE PROCEDURE sp_sel_solicitudByAccount(pidCuenta INT)
    SELECT s.* FROM solicitud s
    JOIN estudiantes e ON e.id = s.idEstudiante
    WHERE e.idCuenta = pidCuenta;

DROP PROCEDURE IF EXISTS sp_sel_solicitudByStudent;
CREATE PROCEDURE sp_sel_solicitudByStudent(pidEstudiante INT)
    SELECT * FROM solicitud WHERE idEstudiante = pidEstudiante;

DROP PROCEDURE IF EXISTS sp_ins_solicitud;
CREATE PROCEDURE sp_ins_solicitud(pidEstudiante INT, pidCursosMatricula INT, pidTipo INT, pestado VARCHAR(255), pnota VARCHAR(255), pfecha DATETIME)
    INSERT INTO solicitud (idEstudiante, idCursosMatricula, idTipo, estado, nota, fecha)
    VALUES (pidEstudiante, pidCursosMatricula, pidTipo, pestado, pnota, pfecha);

DROP PROCEDURE IF EXISTS sp_upd_solicitud;
CREATE PROCEDURE sp_upd_solicitud(pid INT, pidEstudiante INT, pidCursosMatricula INT, pidTipo INT, pestado VARCHAR(255), pnota VARCHAR(255), pfecha DATETIME)
    UPDATE solicitud SET
        idEstudiante = pidEstudiante,
        idCursosMatricula = pidCursosMatricula,
        idTipo = pidTipo,
        estado = pestado,
        nota = pnota,
        fecha = pfecha
    WHERE id = pid;

DROP PROCEDURE IF EXISTS sp_del_solicitud;
CREATE PROCEDURE sp_del_solicitud(pid INT)
    DELETE FROM solicitud WHERE id = pid;

-- Enrolls the student in the course per enrollment and marks the student as enrolled.
DELIMITER //
DROP PROCEDURE IF EXISTS sp_MatricularEstudiante//
CREATE PROCEDURE sp_MatricularEstudiante(pIdEstudiante INT, pIdCursoPorMatricula INT, pFechaMatricula DATETIME)
BEGIN
    INSERT INTO cursospormatriculaestudiante (idCursoPorMatricula, idEstudiante, fechaMatricula)
    VALUES (pIdCursoPorMatricula, pIdEstudiante, pFechaMatricula);
    UPDATE estudiantes SET matriculado = 1 WHERE id = pIdEstudiante;
END//
DELIMITER ;
