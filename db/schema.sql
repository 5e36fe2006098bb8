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
