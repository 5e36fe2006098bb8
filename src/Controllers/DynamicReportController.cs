/*
 * Builds and runs an ad hoc SQL report from a request whose content flags choose the output
 * columns and whose parameter fields choose the filters. GetReport fills three builders side by
 * side: the select list, the FROM clause with its joins, and the WHERE clause. Local flags record
 * which table aliases are already present, so later steps can reuse them instead of joining twice.
 * The pieces are then concatenated and run through the injected IDapper on the connection named
 * "DefaultConnection". String filters travel as named Dapper parameters, numeric ids and codes are
 * written into the SQL text, and errors from the query come back as HTTP 500 with the exception
 * message.
 */
using WELLETOR.Api.Services;
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Model;
using System.Data;

namespace WELLETOR.Api.Controllers
{
    /// <summary>
    /// Served under api/dynamicreport; because of [ApiController], the complex request parameter
    /// binds from the body, and a model-state failure returns 400 before the action runs.
    /// </summary>
    [Route("api/dynamicreport")]
    [ApiController]
    public class DynamicReportController : ControllerBase
    {
        /// <summary>
        /// Query runner used by GetReport; it is supplied through dependency injection for each
        /// controller instance.
        /// </summary>
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Both arguments come from the DI container; the constructor only stores them.
        /// </summary>
        public DynamicReportController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// POST api/dynamicreport/generatereport returns 200 with the rows typed as
        /// DynamicReportResponse. Both dynamicReportContentRequest and
        /// dynamicReportParametersRequest must be non-null because they are read while the SQL is
        /// being built, before the try block starts.
        /// </summary>
        [HttpPost]
        [Route("generatereport")]
        public IActionResult GetReport(DynamicReportRequest reportRequest)
        {
            // Select list: starts as "Select ", and each chosen column is appended bare when it is
            // the first one and with a leading " ," otherwise.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("Select ");

            // True when estudiantes (alias e) is the base table. Course tables are then reached
            // through the student link table instead of becoming the base table themselves.
            bool join = false;
            // FROM clause: the base table followed by joins in the order the steps below add them.
            // Each join's ON refers to aliases added earlier, so the steps cannot be reordered
            // freely.
            System.Text.StringBuilder tableBuilder = new System.Text.StringBuilder();
            tableBuilder.Append(" From ");

            // WHERE clause, added to the query only when at least one filter set whereIsEmpty to
            // false.
            System.Text.StringBuilder whereBuilder = new System.Text.StringBuilder();
            whereBuilder.Append(" Where ");

            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder();
            // Any student column, or any student-level filter, makes estudiantes the base table.
            // For example, with only the Sexo column requested the clause is " From  estudiantes
            // as e ".
            if (reportRequest.dynamicReportContentRequest.Cedula
                || reportRequest.dynamicReportContentRequest.EdadEstudiante
                || reportRequest.dynamicReportContentRequest.NombreEstudiante
                || reportRequest.dynamicReportContentRequest.Sexo
                || reportRequest.dynamicReportContentRequest.CondicionCurso
                || reportRequest.dynamicReportContentRequest.NombreOrganizacion
                || reportRequest.dynamicReportParametersRequest.IdOrganizacion > 0
                || !string.IsNullOrEmpty(reportRequest.dynamicReportParametersRequest.Asistencia)
                || !string.IsNullOrEmpty(reportRequest.dynamicReportParametersRequest.Cedula)
                || reportRequest.dynamicReportParametersRequest.Edad > 0
                || reportRequest.dynamicReportParametersRequest.Sexo > 0
                || reportRequest.dynamicReportParametersRequest.Estado > 0)
            {
                tableBuilder.Append(" estudiantes as e ");
                join = true;
            }

            // selectIsEmpty decides whether a column needs a leading comma, and whereIsEmpty
            // whether a condition needs " and". The *Joined flags let a column and a filter share
            // one alias. For example, NombreCurso and IdCurso together add the cursos join only
            // once.
            bool selectIsEmpty = true;
            bool whereIsEmpty = true;
            bool profesoresJoined = false;
            bool organizacionJoined = false;
            bool cursosJoined = false;
            bool matriculasJoined = false;
            bool cpmJoined = false;
            if (reportRequest.dynamicReportContentRequest.Cedula)
            {
                builder.Append("e.cedula");
                selectIsEmpty = false;
            }
            if (reportRequest.dynamicReportContentRequest.NombreEstudiante)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("concat(COALESCE(e.nombre,''),' ',COALESCE(e.apellido1,''), ' ',COALESCE(e.apellido2,''))  as 'NombreEstudiante'");
                }
                else
                {
                    builder.Append(" ,concat(COALESCE(e.nombre,''),' ',COALESCE(e.apellido1,''), ' ',COALESCE(e.apellido2,''))  as 'NombreEstudiante'");
                }
            }
            if (reportRequest.dynamicReportContentRequest.EdadEstudiante)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("COALESCE(e.edad, 0) edad");
                }
                else
                {
                    builder.Append(" ,COALESCE(e.edad, 0) edad");
                }

            }
            if (reportRequest.dynamicReportContentRequest.Cedula)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("e.cedula");
                }
                else
                {
                    builder.Append(" ,e.cedula");
                }
            }
            if (reportRequest.dynamicReportContentRequest.Sexo)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("e.sexo");
                }
                else
                {
                    builder.Append(" ,e.sexo");
                }
            }
            // Any course-side column or filter brings in cursospormatricula as cpm. With students
            // as the base table, it is reached through cursospormatriculaestudiante (cu).
            // Otherwise cpm itself is the base table, e.g. NombreCurso alone gives " From
            // cursospormatricula as cpm  inner join cursos as c on cpm.idCurso = c.id".
            if (reportRequest.dynamicReportContentRequest.Matricula ||
                reportRequest.dynamicReportContentRequest.NombreProfesor ||
                reportRequest.dynamicReportContentRequest.NombreCurso ||
                reportRequest.dynamicReportContentRequest.CondicionCurso ||
                reportRequest.dynamicReportParametersRequest.IdModulo > 0 ||
                reportRequest.dynamicReportParametersRequest.IdMatricula > 0 ||
                reportRequest.dynamicReportParametersRequest.IdCurso > 0)
            {
                cpmJoined = true;
                if (join)
                {
                    tableBuilder.Append(" inner join cursospormatriculaestudiante as cu on cu.idEstudiante = e.id inner join cursospormatricula as cpm on cpm.idCursosPorMatricula = cu.idCursoPorMatricula ");
                }
                else
                {
                    tableBuilder.Append(" cursospormatricula as cpm ");
                }

            }
            // Joins profesores through cpm.idProfesor. NombreProfesor is one of the conditions
            // above, so cpm is already in the FROM clause here.
            if (reportRequest.dynamicReportContentRequest.NombreProfesor)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("concat(p.nombre,' ',p.apellidos)  as 'NombreProfesor'");
                }
                else
                {
                    builder.Append(" ,concat(p.nombre,' ',p.apellidos)  as 'NombreProfesor'");
                }
                if(!profesoresJoined)
                {
                    tableBuilder.Append(" inner join profesores as p  on cpm.idProfesor = p.id"); 
                    profesoresJoined = true;
                }


            }
            // Joins organizacion through e.idOrganizacion. NombreOrganizacion is in the first
            // condition, so e is the base table. The flag stops the IdOrganizacion filter from
            // adding the same join again.
            if (reportRequest.dynamicReportContentRequest.NombreOrganizacion)
            {
                organizacionJoined = true;
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("o.nombre as 'NombreOrganizacion'");
                }
                else
                {
                    builder.Append(" ,o.nombre  as 'NombreOrganizacion'");
                }
                tableBuilder.Append(" inner join organizacion as o on e.idOrganizacion = o.id");
            }
            // Joins cursos through cpm.idCurso. The IdModulo and IdCurso filters check
            // cursosJoined so they reuse alias c.
            if (reportRequest.dynamicReportContentRequest.NombreCurso)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("c.nombre as 'NombreCurso'");
                }
                else
                {
                    builder.Append(" ,c.nombre as 'NombreCurso'");
                }
                if(!cursosJoined)
                {
                    tableBuilder.Append(" inner join cursos as c on cpm.idCurso = c.id");
                    cursosJoined = true;
                }
            }
            // Adds no join; it reads cu.estado from the link table. CondicionCurso sets both join
            // and the cpm branch, so cu is present, and rows with a null estado show 'Activo'.
            if (reportRequest.dynamicReportContentRequest.CondicionCurso)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("COALESCE(cu.estado,'Activo') as 'CondicionCurso'");
                }
                else
                {
                    builder.Append(" ,COALESCE(cu.estado,'Activo') as 'CondicionCurso'");
                }
            }
            // Joins matriculas through cpm.idMatricula. The IdMatricula filter reuses the alias
            // through matriculasJoined.
            if (reportRequest.dynamicReportContentRequest.Matricula)
            {
                if (selectIsEmpty)
                {
                    selectIsEmpty = false;
                    builder.Append("ma.nombre as 'Matricula'");
                }
                else
                {
                    builder.Append(" ,ma.nombre as 'Matricula'");
                }
                if(!matriculasJoined)
                {
                    tableBuilder.Append(" inner join matriculas as ma on cpm.idMatricula = ma.id");
                    matriculasJoined=true;
                }
            }

            // Filters start here. The first one is written bare after " Where " and later ones are
            // prefixed with " and". The module filter needs alias c, so it adds cursos if missing
            // and then modulos through c.idModulo. IdModulo 7 alone yields " Where m.id = 7".
            if (reportRequest.dynamicReportParametersRequest.IdModulo > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("m.id = " + reportRequest.dynamicReportParametersRequest.IdModulo);
                }
                else
                    whereBuilder.Append("  and m.id = " + reportRequest.dynamicReportParametersRequest.IdModulo);
                if (!cursosJoined)
                {
                    tableBuilder.Append(" inner join cursos as c on cpm.idCurso = c.id");
                    cursosJoined = true;
                }
                tableBuilder.Append(" inner join modulos as m on c.idModulo = m.id");
            }
            // IdProfesor is not among the conditions that brought in cpm, so cpm may still be
            // missing. In that case the cpm chain (through cu when students are the base table) is
            // added together with the professor join.
            if (reportRequest.dynamicReportParametersRequest.IdProfesor > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("p.id = " + reportRequest.dynamicReportParametersRequest.IdProfesor);
                }
                else
                    whereBuilder.Append("  and p.id = " + reportRequest.dynamicReportParametersRequest.IdProfesor);
                if (!profesoresJoined && !cpmJoined)
                {
                    if (join)
                    {
                        tableBuilder.Append(" inner join cursospormatriculaestudiante as cu on cu.idEstudiante = e.id inner join cursospormatricula as cpm on cpm.`idCursosPorMatricula` = cu.idCursoPorMatricula ");
                        tableBuilder.Append(" inner join profesores as p  on cpm.idProfesor = p.id");
                    }
                    else
                    {
                        tableBuilder.Append(" cursospormatricula as cpm ");
                        tableBuilder.Append(" inner join profesores as p  on cpm.idProfesor = p.id");
                    }
                    cpmJoined = true;
                }
                else if (!profesoresJoined & cpmJoined)
                { 
                    // cpm is already present, so only the professor join is needed.
                    tableBuilder.Append(" inner join profesores as p  on cpm.idProfesor = p.id");
                    profesoresJoined = true;
                }
            }
            // IdMatricula is among the cpm conditions, so cpm is set. The matriculas join is added
            // here only when the Matricula column has not already added it.
            if (reportRequest.dynamicReportParametersRequest.IdMatricula > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("ma.id = " + reportRequest.dynamicReportParametersRequest.IdMatricula);
                }
                else
                    whereBuilder.Append("  and ma.id = " + reportRequest.dynamicReportParametersRequest.IdMatricula);
                if (matriculasJoined || cpmJoined)
                {
                    if (!matriculasJoined & cpmJoined)
                    {
                        tableBuilder.Append(" inner join matriculas as ma on cpm.idMatricula = ma.id");
                        matriculasJoined = true;

                    }
                }
            }
            // Like IdMatricula: cpm is present, and cursos is joined only if neither NombreCurso
            // nor IdModulo added it.
            if (reportRequest.dynamicReportParametersRequest.IdCurso > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("c.id = " + reportRequest.dynamicReportParametersRequest.IdCurso);
                }
                else
                    whereBuilder.Append("  and c.id = " + reportRequest.dynamicReportParametersRequest.IdCurso);
                if (cursosJoined || cpmJoined)
                {
                    if (!cursosJoined & cpmJoined)
                    {
                        tableBuilder.Append(" inner join cursos as c on cpm.idCurso = c.id");
                        cursosJoined = true;

                    }
                }
            }
            // IdOrganizacion is in the first condition, so e is the base table. The organization
            // join is added unless the NombreOrganizacion column already added it.
            if (reportRequest.dynamicReportParametersRequest.IdOrganizacion > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("o.id = " + reportRequest.dynamicReportParametersRequest.IdOrganizacion);
                }
                else
                    whereBuilder.Append("  and o.id = " + reportRequest.dynamicReportParametersRequest.IdOrganizacion);
                if(!organizacionJoined)
                {
                    tableBuilder.Append(" inner join organizacion as o on e.idOrganizacion = o.id");
                }
            }
            // Sexo is compared as a numeric code written into the text.
            if (reportRequest.dynamicReportParametersRequest.Sexo > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("e.sexo = " + reportRequest.dynamicReportParametersRequest.Sexo);
                }
                else
                    whereBuilder.Append("  and e.sexo= " + reportRequest.dynamicReportParametersRequest.Sexo);
            }
            // Estado selects one student flag column: 1 desertor, 2 congelado, 3 activo, 4
            // egresado, and any other positive value matriculado. For example, Estado 9 gives
            // "e.matriculado = 1".
            if (reportRequest.dynamicReportParametersRequest.Estado > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    if (reportRequest.dynamicReportParametersRequest.Estado == 1)
                    {
                        whereBuilder.Append("e.desertor = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 2)
                    {
                        whereBuilder.Append("e.congelado = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 3)
                    {
                        whereBuilder.Append("e.activo = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 4)
                    {
                        whereBuilder.Append("e.egresado = 1");
                    }
                    else
                    {
                        whereBuilder.Append("e.matriculado = 1");
                    }

                }
                else
                {
                    if (reportRequest.dynamicReportParametersRequest.Estado == 1)
                    {
                        whereBuilder.Append("  and e.desertor = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 2)
                    {
                        whereBuilder.Append("  and e.congelado = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 3)
                    {
                        whereBuilder.Append(" and e.activo = 1");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Estado == 4)
                    {
                        whereBuilder.Append(" and e.egresado = 1");
                    }
                    else
                    {
                        whereBuilder.Append(" and e.matriculado = 1");
                    }
                }
            }
            // Edad selects an age band: 1 is 15 to 18 inclusive, 2 is over 18 up to 21, 3 is over
            // 21 up to 24, and any other positive value is over 24. With Edad 2, a student aged 18
            // is excluded.
            if (reportRequest.dynamicReportParametersRequest.Edad > 0)
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    if (reportRequest.dynamicReportParametersRequest.Edad == 1)
                    {
                        whereBuilder.Append("e.edad >= 15 and e.edad <= 18");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Edad == 2)
                    {
                        whereBuilder.Append("e.edad > 18 and e.edad <= 21");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Edad == 3)
                    {
                        whereBuilder.Append("e.edad > 21 and e.edad <= 24");
                    }
                    else
                    {
                        whereBuilder.Append("e.edad > 24");
                    }
                }
                else
                {
                    if (reportRequest.dynamicReportParametersRequest.Edad == 1)
                    {
                        whereBuilder.Append(" and e.edad >= 15  and e.edad <= 18");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Edad == 2)
                    {
                        whereBuilder.Append(" and e.edad > 18  and e.edad <= 21");
                    }
                    else if (reportRequest.dynamicReportParametersRequest.Edad == 3)
                    {
                        whereBuilder.Append(" and e.edad > 21  and e.edad <= 24");
                    }
                    else
                    {
                        whereBuilder.Append(" and e.edad > 24");
                    }
                }
            }
            // The cedula value is bound to @cedula below rather than written into the text.
            if (!string.IsNullOrEmpty(reportRequest.dynamicReportParametersRequest.Cedula))
            {
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("e.cedula = @cedula");
                }
                else
                    whereBuilder.Append(" and e.cedula = @cedula");
            }
            // Inner join to ausencias keeps only students with a matching absence row, and a
            // student appears once for each such row.
            if (!string.IsNullOrEmpty(reportRequest.dynamicReportParametersRequest.Asistencia))
            {
                tableBuilder.Append(" inner join ausencias au on au.idEstudiante = e.id");
                if (whereIsEmpty)
                {
                    whereIsEmpty = false;
                    whereBuilder.Append("au.tipo = @asistencia");
                }
                else
                    whereBuilder.Append(" and au.tipo = @asistencia");
            }

            // Assembly order: select list, then FROM with its joins followed by a newline, then
            // WHERE if any filter was added, e.g. "Select e.sexo From  estudiantes as e " +
            // newline + " Where e.sexo = 2".
            queryBuilder.Append(builder.ToString());
            queryBuilder.AppendLine(tableBuilder.ToString());
            if (!whereIsEmpty)
            {
                queryBuilder.AppendLine(whereBuilder.ToString());
            }


            // Both parameters are added on every call and are null or empty when their filter is
            // unset. The SQL references each one only when the matching filter was written.
            DynamicParameters parameter = new DynamicParameters();
            parameter.Add("cedula", reportRequest.dynamicReportParametersRequest.Cedula);
            parameter.Add("asistencia", reportRequest.dynamicReportParametersRequest.Asistencia);
            try
            {
                // Runs the assembled text as CommandType.Text on the connection named
                // DefaultConnection. The column aliases such as NombreEstudiante are the names the
                // result columns carry.
                var reports = _dapper.GetAll<DynamicReportResponse>(queryBuilder.ToString(), parameter, CommandType.Text, "DefaultConnection");
                return Ok(reports);
            }
            catch (Exception ex)
            {
                // Any exception from the query, including SQL errors in the built text, is
                // returned as 500 with its message.
                return StatusCode(500, ex.Message);
            }
        }

    }
}
