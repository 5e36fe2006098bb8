/*
 * Tests the student-side endpoints: students, their enrollments in offerings, absences, grades,
 * photos, requests and the dynamic report. Helpers build the data chain each test needs through
 * raw SQL. Student adds a student to the instance's account, Offering creates a course,
 * enrollment, teacher and schedule and links them as one offering, and Enroll puts a student on an
 * offering. Checks compare ids or names from Unique, so rows left by other tests do not change the
 * outcome.
 */
using System.Text.Json;
using Xunit;

namespace Api.Tests
{
    /// <summary>Jobs 30 to 40: students and their records.</summary>
    public class StudentTests : ApiTest
    {
        /// <summary>
        /// One account per test instance, shared by every student, organization and group the test
        /// creates.
        /// </summary>
        private readonly int account = NewAccount();

        /// <summary>
        /// Several tests share the default name Luis, so tests that must tell students apart pass
        /// names from Unique.
        /// </summary>
        private int Student(string nombre = "Luis") =>
            Sql("INSERT INTO estudiantes (idCuenta, nombre) VALUES (@account, @nombre)", new { account, nombre });

        /// <summary>A course per enrollment with its course, enrollment, teacher and schedule.</summary>
        private int Offering(string course)
        {
            // Each call inserts new parent rows, so two offerings never share a course,
            // enrollment, teacher or schedule row.
            int idCurso = Sql("INSERT INTO cursos (nombre) VALUES (@course)", new { course });
            // The enrollment is always named 2026-I and the teacher Ana Mora, and later asserts
            // expect exactly these values.
            int idMatricula = Sql("INSERT INTO matriculas (idCuenta, nombre) VALUES (@account, '2026-I')", new { account });
            int idProfesor = Sql("INSERT INTO profesores (nombre, apellidos) VALUES ('Ana', 'Mora')");
            int idHorario = Sql("INSERT INTO horarios (dia) VALUES ('Lunes')");
            return Sql("INSERT INTO cursospormatricula (idCurso, idMatricula, idProfesor, idHorario) VALUES (@idCurso, @idMatricula, @idProfesor, @idHorario)",
                new { idCurso, idMatricula, idProfesor, idHorario });
        }

        /// <summary>
        /// Static because the link row needs no account. It carries only the offering and the
        /// student.
        /// </summary>
        private static void Enroll(int offering, int student) =>
            Sql("INSERT INTO cursospormatriculaestudiante (idCursoPorMatricula, idEstudiante) VALUES (@offering, @student)", new { offering, student });

        /// <summary>
        /// Turns a JSON array of rows into their id values, in response order.
        /// </summary>
        private static int[] Ids(JsonElement rows) => rows.EnumerateArray().Select(r => r.GetProperty("id").GetInt32()).ToArray();

        [Fact]
        public async Task Students()
        {
            // An organization and a user of the account exist first, so the student body points at
            // real rows.
            int organization = Sql("INSERT INTO organizacion (nombre, idCuenta) VALUES ('o', @account)", new { account });
            int user = Sql("INSERT INTO usuarios (idCuenta, usuario) VALUES (@account, 's')", new { account });
            // edad is the decimal 20.5 and indPasantia is true. Both are checked after the round
            // trip, the decimal value compared exactly.
            var updated = await RoundTrip("student", $"getstudentsbyaccount?idCuenta={account}", "getstudentbyid",
                t => new { idCuenta = account, cedula = "1-1", nombre = t, sexo = 1, fechaNacimiento = "2005-04-01", edad = 20.5m,
                    idOrganizacion = organization, idUsuario = user, indPasantia = true, contactoEnCasode = "Eva" });
            Assert.True(updated.GetProperty("indPasantia").GetBoolean());
            Assert.Equal(20.5m, updated.GetProperty("edad").GetDecimal());

            // A second organization holds only the student inserted next, so listing by it must
            // return exactly that one.
            organization = Sql("INSERT INTO organizacion (nombre, idCuenta) VALUES ('p', @account)", new { account });
            int student = Sql("INSERT INTO estudiantes (idCuenta, nombre, idOrganizacion, idUsuario) VALUES (@account, 'x', @organization, @user)", new { account, organization, user });
            // The round-trip student and this one carry the same user, and the endpoint is
            // expected to return this one.
            Assert.Equal(student, (await Get($"api/student/getstudentbyuser?idUsuario={user}")).GetProperty("id").GetInt32());
            Assert.Equal(new[] { student }, Ids(await Get($"api/student/getstudentsbyorganization?idOrganizacion={organization}")));
            int offering = Offering("c");
            Enroll(offering, student);
            // A fresh offering with only this student enrolled lists exactly that student.
            Assert.Equal(new[] { student }, Ids(await Get($"api/student/getstudentsbycourseperenrollment?idCursosPorMatricula={offering}")));
        }

        [Fact]
        public async Task StudentInformation()
        {
            // Each offering comes from its own Offering call, so the two share the teacher and
            // enrollment names but differ in course.
            int student = Student(), graded = Offering("Historia"), ungraded = Offering("Química");
            Enroll(graded, student);
            Enroll(ungraded, student);
            // Only Historia gets a grade row.
            Sql("INSERT INTO notas (idEstudiante, idCursosPorMatricula, notaFinal) VALUES (@student, @graded, 85.5)", new { student, graded });

            // Rows are keyed by course name, and ToDictionary throws if a course appears twice.
            var rows = (await Get($"api/student/getstudentinformation?idEstudiante={student}")).EnumerateArray()
                .ToDictionary(r => r.GetProperty("nombreCurso").GetString());
            Assert.Equal(new[] { "Historia", "Química" }, rows.Keys.OrderBy(k => k));
            Assert.Equal(85.5, rows["Historia"].GetProperty("notaFinal").GetDouble());
            Assert.Equal("Ana Mora", rows["Historia"].GetProperty("nombreProfesor").GetString());
            Assert.Equal("2026-I", rows["Historia"].GetProperty("matricula").GetString());
            // The ungraded course still appears, with notaFinal as JSON null, so the info query
            // keeps enrollments that have no grade.
            Assert.Equal(JsonValueKind.Null, rows["Química"].GetProperty("notaFinal").ValueKind);
        }

        [Fact]
        public async Task Photos()
        {
            int student = Student();
            // No by-id route is passed. detalle carries t, and the student has one photo.
            await RoundTrip("photo", $"getphotobystudent?idStudent={student}", null,
                t => new { idEstudiante = student, fecha = "2026-03-01", detalle = t, path = "/photos/1.jpg" }, "detalle", single: true);
        }

        [Fact]
        public async Task GroupStudents()
        {
            int group = Sql("INSERT INTO grupos (nombre, idCuenta) VALUES ('7-1', @account)", new { account });
            int student = Student();
            // idEstudiante carries t as a number rather than the id of the student created above.
            await RoundTrip("groupstudent", $"getgroupstudentbygroup?idGrupo={group}", "getgroupstudentbyid",
                t => new { idGrupo = group, idEstudiante = int.Parse(t) }, "idEstudiante");

            await Post("api/groupstudent/add", new { idGrupo = group, idEstudiante = student });
            // Only the student posted here is expected back from getstudentbygroup, compared by
            // id.
            Assert.Equal(new[] { student }, Ids(await Get($"api/groupstudent/getstudentbygroup?idGrupo={group}")));
        }

        [Fact]
        public async Task CourseEnrollmentOfStudents()
        {
            int offering = Offering("c"), first = Student(), second = Student();
            await Post("api/courseenrollmentstudent/add", new { idCursoPorMatricula = offering, idEstudiante = first, fechaMatricula = "2026-02-01" });
            // The first student's add is the offering's only enrollment, and its id keys the
            // update.
            int id = Ids(await Get($"api/courseenrollmentstudent/getcourseenrollmentbycourse?id={offering}")).Single();
            await Post("api/courseenrollmentstudent/update", new { id, idCursoPorMatricula = offering, idEstudiante = first, fechaMatricula = "2026-02-01", estado = 2 });
            // The update set estado to 2, and the by-id read must show it.
            Assert.Equal(2, (await Get($"api/courseenrollmentstudent/getcourseenrollmentbyId?id={id}")).GetProperty("estado").GetInt32());

            Assert.Equal(0, (await Get($"api/student/getstudentbyid?id={second}")).GetProperty("matriculado").GetInt32());
            await Post("api/courseenrollmentstudent/enrollstudent", new { idCursoPorMatricula = offering, idEstudiante = second, fechaMatricula = "2026-02-01" });
            // matriculado goes from 0 to 1, so enrollstudent also marks the student as enrolled.
            Assert.Equal(1, (await Get($"api/student/getstudentbyid?id={second}")).GetProperty("matriculado").GetInt32());

            // Delete is keyed by offering and student, not by row id, and it leaves only the
            // second student's row.
            await Post("api/courseenrollmentstudent/delete", new { idCursoPorMatricula = offering, idEstudiante = first });
            var left = (await Get($"api/courseenrollmentstudent/getcourseenrollmentbycourse?id={offering}")).EnumerateArray();
            Assert.Equal(new[] { second }, left.Select(r => r.GetProperty("idEstudiante").GetInt32()));
        }

        [Fact]
        public async Task Absences()
        {
            int offering = Offering("c"), student = Student();
            // cantidad carries t as a number.
            await RoundTrip("absence", $"getabsencebycourse?idCourse={offering}", "getabsencebyid",
                t => new { idCursosPorMatricula = offering, idEstudiante = student, fecha = "2026-03-02", tipo = "Tardía", cantidad = int.Parse(t) }, "cantidad");

            // The cast gives the null a type, which an anonymous type needs, and lets the with
            // copy set detalle to text.
            var absence = new { idCursosPorMatricula = offering, idEstudiante = student, fecha = "2026-03-03", tipo = "Ausencia", cantidad = 1, detalle = (string)null };
            await Post("api/absence/add", absence);
            await Post("api/absence/add", absence with { detalle = "justificada" });
            // filtrar=true must return exactly one absence, the one added without detalle.
            // filtrar=false returns two, and the by-course query returns all three, the round-trip
            // row included.
            int open = Ids(await Get($"api/absence/getabsencebystudent?idStudent={student}&filtrar=true")).Single();
            Assert.Equal(2, Ids(await Get($"api/absence/getabsencebystudent?idStudent={student}&filtrar=false")).Length);
            Assert.Equal(3, Ids(await Get($"api/absence/getabsencebycourseandstudent?idCourse={offering}&idStudent={student}")).Length);

            // updatedetail changes only detalle: the row keeps tipo Ausencia and drops out of the
            // filtered list.
            await Post("api/absence/updatedetail", new { id = open, detalle = "cita médica" });
            Assert.Empty(Ids(await Get($"api/absence/getabsencebystudent?idStudent={student}&filtrar=true")));
            var detailed = await Get($"api/absence/getabsencebyid?id={open}");
            Assert.Equal("Ausencia", detailed.GetProperty("tipo").GetString());
            Assert.Equal("cita médica", detailed.GetProperty("detalle").GetString());
        }

        [Fact]
        public async Task Grades()
        {
            int offering = Offering("c"), student = Student();
            // notafinal carries t parsed as a double.
            await RoundTrip("grade", $"getgradesbystudent?idStudent={student}", "getgradebyid",
                t => new { idestudiante = student, idcursospormatricula = offering, notafinal = double.Parse(t), convocatoria1nsp = true }, "notafinal");

            // This route returns a single object for the student and course pair, not an array.
            var byCourse = await Get($"api/grade/getgradesbystudentandcourse?idStudent={student}&idCoursePerEnrollment={offering}");
            Assert.Equal(offering, byCourse.GetProperty("idcursospormatricula").GetInt32());
        }

        [Fact]
        public async Task GradeBreakdowns()
        {
            // A bare grade row is enough to be the breakdowns' parent.
            int grade = Sql("INSERT INTO notas (notaFinal) VALUES (90)");
            await RoundTrip("gradebreakdown", $"getgradebreakdownbygrade?idGrade={grade}", "getgradebreakdownbyid",
                t => new { idnota = grade, rubro = t, nota = 9.5, porcentaje = 20 }, "rubro");
        }

        [Fact]
        public async Task CourseExams()
        {
            int offering = Offering("c");
            // titulo carries t, and each offering holds a single exam here.
            await RoundTrip("courseexam", $"getcourseexambycourse?idCursosPorMatricula={offering}", "getcourseexambyid",
                t => new { idCursosPorMatricula = offering, titulo = t, fecha = "2026-05-04", horaInicio = "08:00" }, "titulo", single: true);
        }

        [Fact]
        public async Task Requests()
        {
            int student = Student();
            // estado carries t as text.
            await RoundTrip("requeststudent", $"getrequestbystudent?idEstudiante={student}", "getrequestbyid",
                t => new { idEstudiante = student, idTipo = 1, estado = t, fecha = "2026-04-01" }, "estado");

            var ofAccount = (await Get($"api/requeststudent/getrequestbyaccount?idCuenta={account}")).EnumerateArray();
            Assert.All(ofAccount, r => Assert.Equal(student, r.GetProperty("idEstudiante").GetInt32()));
            // Exactly one request is listed for the account, and it belongs to this student.
            Assert.Single(ofAccount);
        }

        [Fact]
        public async Task DynamicReport()
        {
            string course = Unique("course");
            // Two offerings of different courses: two students on the first and a third on the
            // other, so filtering by the course must leave out the third.
            int offering = Offering(course), other = Offering("other");
            string first = Unique("a"), second = Unique("b");
            int firstId = Student(first), secondId = Student(second);
            Enroll(offering, firstId);
            Enroll(offering, secondId);
            Enroll(other, Student(Unique("c")));
            // Reads back the course behind the offering, since the report filters by idCurso.
            int idCurso = Sql("SELECT idCurso FROM cursospormatricula WHERE idCursosPorMatricula = @offering", new { offering });

            // Posts the column choices and the filter values in one body, then parses the returned
            // text as a JSON array.
            async Task<JsonElement[]> Report(object content, object parameters) => JsonDocument.Parse(await Post("api/dynamicreport/generatereport",
                new { dynamicReportContentRequest = content, dynamicReportParametersRequest = parameters })).RootElement.EnumerateArray().ToArray();
            // Requests only student names under the given filters and sorts them, so comparisons
            // ignore row order.
            async Task<string[]> Names(object parameters) =>
                (await Report(new { nombreEstudiante = true }, parameters)).Select(r => r.GetProperty("nombreEstudiante").GetString()).OrderBy(n => n).ToArray();

            var rows = await Report(new { nombreEstudiante = true, nombreCurso = true, nombreProfesor = true, matricula = true }, new { idCurso });
            // Names come back with two trailing spaces, so the expected values add them.
            Assert.Equal(new[] { first + "  ", second + "  " }, rows.Select(r => r.GetProperty("nombreEstudiante").GetString()).OrderBy(n => n));
            Assert.All(rows, r => Assert.Equal(course, r.GetProperty("nombreCurso").GetString()));
            Assert.All(rows, r => Assert.Equal("Ana Mora", r.GetProperty("nombreProfesor").GetString()));
            Assert.All(rows, r => Assert.Equal("2026-I", r.GetProperty("matricula").GetString()));

            // Filters without course columns, and the tables that filters and columns join.
            string cedula = Unique("1-"), tipo = Unique("t");
            int module = Sql("INSERT INTO modulos (nombre) VALUES ('m')"), organization = Sql("INSERT INTO organizacion (nombre) VALUES ('o')");
            // The course gets the module, the first student the cedula and the second the
            // organization, so each filter below picks one side.
            Sql("UPDATE cursos SET idModulo = @module WHERE id = @idCurso; UPDATE estudiantes SET cedula = @cedula WHERE id = @firstId;" +
                "UPDATE estudiantes SET idOrganizacion = @organization WHERE id = @secondId", new { module, idCurso, cedula, firstId, organization, secondId });
            // The first student gets an absence of the unique tipo, and the second one of another
            // tipo.
            Sql("INSERT INTO ausencias (idEstudiante, tipo) VALUES (@firstId, @tipo), (@secondId, 'other')", new { firstId, secondId, tipo });
            Assert.Equal(new[] { first + "  " }, await Names(new { cedula }));
            Assert.Equal(new[] { second + "  " }, await Names(new { idOrganizacion = organization }));
            // asistencia filters on an absence's tipo, so only the first student matches.
            Assert.Equal(new[] { first + "  " }, await Names(new { asistencia = tipo }));
            // Filtering by module reaches both students through their course.
            Assert.Equal(new[] { first + "  ", second + "  " }, await Names(new { idModulo = module }));
            // Asking for condicionCurso under the course filter gives one row per enrolled
            // student, here two.
            Assert.Equal(2, (await Report(new { condicionCurso = true }, new { idCurso })).Length);
            // With no filters at all, this test's course name must still be among the rows.
            Assert.Contains(await Report(new { nombreCurso = true }, new { }), r => r.GetProperty("nombreCurso").GetString() == course);
        }
    }
}
