/*
 * Exercises the course-side API endpoints over HTTP against a shared database: each test seeds its
 * parent rows with raw SQL through Sql, then calls the endpoints through Post and Get and checks
 * the JSON that comes back. Most tests hand RoundTrip a controller name, a list route, a by-id
 * route and a factory that turns a text t into a request body. Optional arguments name the field
 * that carries t, the id field, or that the list holds a single row. Dates for the current period
 * come from Day, relative to today, so those tests hold on any run date.
 */
using Xunit;

namespace Api.Tests
{
    /// <summary>Jobs 19 to 29: courses, their offerings and the enrollment periods.</summary>
    public class CourseTests : ApiTest
    {
        /// <summary>
        /// Set once per test instance, and xUnit builds a new instance for each test. Every
        /// account-scoped insert and query in this class uses it.
        /// </summary>
        private readonly int account = NewAccount();

        /// <summary>
        /// Uses the local date. Day(0) is today, and Day(60) lands past the window of −30 to +30
        /// days that CurrentEnrollment builds.
        /// </summary>
        private static string Day(int fromToday) => DateTime.Today.AddDays(fromToday).ToString("yyyy-MM-dd");

        /// <summary>An enrollment of the account whose period and enrollment window both hold today.</summary>
        private int CurrentEnrollment(string nombre) => Sql(
            "INSERT INTO matriculas (idCuenta, nombre, fechaInicioPeriodo, fechaFinPeriodo, fechaInicioMatricula, fechaCierreMatricula) VALUES (@account, @nombre, @from, @to, @from, @to)",
            new { account, nombre, from = Day(-30), to = Day(30) });

        [Fact]
        public async Task Attinences()
        {
            // The factory places RoundTrip's text t in nombre. No field name is passed here,
            // unlike the tests whose varying value sits in another column.
            await RoundTrip("attinence", $"getattinences?idCuenta={account}", "getattinencebyid",
                t => new { nombre = t, idCuenta = account });
        }

        [Fact]
        public async Task Modules()
        {
            // Every other column stays fixed (credits 4, periodo1 and activo true), so nombre is
            // the only value that depends on t.
            await RoundTrip("module", $"getmodules?idCuenta={account}", "getmodulebyid",
                t => new { idAtinencia = 1, codigo = "M1", nombre = t, creditos = 4, periodo1 = true, activo = true, idCuenta = account });
        }

        [Fact]
        public async Task Courses()
        {
            // Courses are listed by module, so a module of this account is inserted first, and its
            // id links each course body.
            int module = Sql("INSERT INTO modulos (nombre, idCuenta) VALUES ('m', @account)", new { account });
            await RoundTrip("course", $"getcoursebymodule?idModule={module}", "getcoursebyid",
                t => new { idmodulo = module, nombre = t, fechaLimiteNotaFinal = "2030-06-30", flotante = true });

            string other = Unique("course");
            // The course body has no account field, so getcoursebyaccount is expected to reach
            // this course through its module's idCuenta.
            await Post("api/course/add", new { idmodulo = module, nombre = other });
            var ofAccount = (await Get($"api/course/getcoursebyaccount?idAccount={account}")).EnumerateArray();
            Assert.Contains(ofAccount, c => c.GetProperty("nombre").GetString() == other);
            // This module is the only one created for the instance's account, so every course
            // listed for the account must point at it.
            Assert.All(ofAccount, c => Assert.Equal(module, c.GetProperty("idmodulo").GetInt32()));
        }

        [Fact]
        public async Task CourseBreakdowns()
        {
            // A course row needs only a name to serve as the breakdown's parent.
            int course = Sql("INSERT INTO cursos (nombre) VALUES ('c')");
            // porcentajePrueba1 carries t as a number, so t must parse as int here. single: true
            // is passed because the course has just the one breakdown.
            var updated = await RoundTrip("coursebreakdown", $"getcoursebreakdownbycourse?idCourse={course}", "getcoursebreakdownbyid",
                t => new { idCurso = course, porcentajePrueba1 = int.Parse(t), porcentajeTrabajoCotidiano = 40, cantidadTrabajoCotidiano = 3 }, "porcentajePrueba1", single: true);
            // cantidadTrabajoCotidiano is fixed at 3 in the factory and must still read 3 in the
            // row RoundTrip returns.
            Assert.Equal(3, updated.GetProperty("cantidadTrabajoCotidiano").GetInt32());
        }

        [Fact]
        public async Task Topics()
        {
            int course = Sql("INSERT INTO cursos (nombre) VALUES ('c')");
            // Topics are listed by their course, which has a single topic, so single: true is
            // passed.
            await RoundTrip("topic", $"gettopicbycourse?idCourse={course}", "gettopicbyid",
                t => new { idCurso = course, nombre = t, periodo = 1 }, single: true);
        }

        [Fact]
        public async Task Schedules()
        {
            // horaInicio carries t, so the value that varies is the start hour rather than a name.
            await RoundTrip("schedule", $"getschedulebyaccount?idCuenta={account}", "getschedulebyid",
                t => new { dia = "Lunes", horaInicio = t, horaFin = "09:00", idCuenta = account }, "horaInicio");

            // A comma-joined list of days is posted as dia, and the by-id read is expected to
            // split it into a dias array.
            await Post("api/schedule/add", new { dia = "Lunes,Miercoles", horaInicio = "10:00", idCuenta = account });
            // Single throws if no schedule of this account starts at 10:00, or if more than one
            // does.
            int id = (await Get($"api/schedule/getschedulebyaccount?idCuenta={account}")).EnumerateArray()
                .Single(s => s.GetProperty("horaInicio").GetString() == "10:00").GetProperty("id").GetInt32();
            var dias = (await Get($"api/schedule/getschedulebyid?id={id}")).GetProperty("dias").EnumerateArray().Select(d => d.GetString());
            // For example, "Lunes,Miercoles" comes back as ["Lunes", "Miercoles"], with the order
            // kept.
            Assert.Equal(new[] { "Lunes", "Miercoles" }, dias);
        }

        [Fact]
        public async Task Teachers()
        {
            await RoundTrip("teacher", $"getteachersbyaccount?idCuenta={account}", "getteacherbyid",
                t => new { idCuenta = account, nombre = t, apellidos = "Mora", fechaNombramiento = "2020-02-01", activo = true });
        }

        [Fact]
        public async Task EnrollmentPeriods()
        {
            // These periods lie in a future year, so they do not hold today, and the refusal
            // checked at the end depends on that.
            await RoundTrip("enrollment", $"getenrollmentbyaccount?idCuenta={account}", "getenrollmentbyid",
                t => new { idCuenta = account, nombre = t, fechaInicioPeriodo = "2031-02-01", fechaFinPeriodo = "2031-11-30" });

            string first = Unique("I"), second = Unique("II");
            // Post returns the response body as text. "1" is the success result of an add, and "2"
            // below is a refusal.
            Assert.Equal("1", await Post("api/enrollment/add", new { idCuenta = account, nombre = first, fechaInicioPeriodo = "2032-02-01", fechaFinPeriodo = "2032-06-30" }));
            Assert.Equal("1", await Post("api/enrollment/add", new { idCuenta = account, nombre = second, fechaInicioPeriodo = "2032-07-01", fechaFinPeriodo = "2032-11-30" }));
            // This time of day in mid-August falls inside the July-to-November period, so the
            // current enrollment must be second, not first.
            var current = await Get($"api/enrollment/getcurrentenrollment?idCuenta={account}&currentTime=2032-08-15T10:30:00");
            Assert.Equal(second, current.GetProperty("nombre").GetString());

            // While a period holds today, no other is added.
            CurrentEnrollment("now");
            // The new period lies in a future year, yet the add returns "2", because
            // CurrentEnrollment has just inserted a period that holds today.
            Assert.Equal("2", await Post("api/enrollment/add", new { idCuenta = account, nombre = "x", fechaInicioPeriodo = "2033-01-01", fechaFinPeriodo = "2033-06-30" }));
        }

        [Fact]
        public async Task CoursesPerEnrollment()
        {
            // An enrollment row with only an account and a name is enough to be the parent of the
            // offerings.
            int enrollment = Sql("INSERT INTO matriculas (idCuenta, nombre) VALUES (@account, 'm')", new { account });
            // idHorario carries t as a number, and idCursosPorMatricula is named as the id field
            // because offerings do not use a plain id.
            await RoundTrip("courseperenrollment", $"getcourseperenrollmentbyenrollment?idMatricula={enrollment}", "getcourseperenrollmentbyid",
                t => new { idMatricula = enrollment, idCurso = 1, idProfesor = 1, idHorario = int.Parse(t), cupoMaximo = 30 }, "idHorario", "idCursosPorMatricula");

            // A fresh enrollment, so the duplicate checks below see none of the round trip's
            // offerings.
            enrollment = Sql("INSERT INTO matriculas (idCuenta, nombre) VALUES (@account, 'n')", new { account });
            var offering = new { idMatricula = enrollment, idCurso = 2, idHorario = 5, idProfesor = 7 };
            Assert.Equal("1", await Post("api/courseperenrollment/add", offering));
            // Posting the same enrollment, course, schedule and teacher again is refused with "2".
            Assert.Equal("2", await Post("api/courseperenrollment/add", offering));
            // Changing only the course gives "3", a different refusal from the exact duplicate,
            // because the schedule and teacher repeat in this enrollment with another course.
            Assert.Equal("3", await Post("api/courseperenrollment/add", offering with { idCurso = 3 }));
            // Assert.Single shows that neither refused add created a row, and its key feeds the
            // two updates below.
            int id = Assert.Single((await Get($"api/courseperenrollment/getcourseperenrollmentbyenrollment?idMatricula={enrollment}")).EnumerateArray()).GetProperty("idCursosPorMatricula").GetInt32();

            // The row being updated clashes with neither check: keeping its keys, or changing only the course.
            Assert.Equal("1", await Post("api/courseperenrollment/update", new { idCursosPorMatricula = id, idMatricula = enrollment, idCurso = 2, idHorario = 5, idProfesor = 7, cupoMaximo = 40 }));
            // Moving the stored row to course 3 still returns "1", so both checks leave out the
            // row's own id. cupoMaximo is absent from this body.
            Assert.Equal("1", await Post("api/courseperenrollment/update", new { idCursosPorMatricula = id, idMatricula = enrollment, idCurso = 3, idHorario = 5, idProfesor = 7 }));
        }

        [Fact]
        public async Task CourseOfferingInfo()
        {
            string enrollmentName = Unique("period");
            // The period and the enrollment window of this enrollment both span today, which the
            // by-date queries below need.
            int enrollment = CurrentEnrollment(enrollmentName);
            int course = Sql("INSERT INTO cursos (nombre) VALUES ('Matemática')");
            int teacher = Sql("INSERT INTO profesores (nombre, apellidos) VALUES ('Ana', 'Mora')");
            int schedule = Sql("INSERT INTO horarios (dia, horaInicio, horaFin) VALUES ('Lunes', '08:00', '09:00')");
            // The same insert runs twice, giving two offerings that differ only in their ids.
            string offering = "INSERT INTO cursospormatricula (idCurso, idMatricula, idHorario, idProfesor, cupoMinimo, cupoMaximo) VALUES (@course, @enrollment, @schedule, @teacher, 5, 30)";
            int taken = Sql(offering, new { course, enrollment, schedule, teacher });
            int open = Sql(offering, new { course, enrollment, schedule, teacher });
            int student = Sql("INSERT INTO estudiantes (idCuenta, nombre) VALUES (@account, 'Luis')", new { account });
            // Only taken gets the student, and the by-student and for-enrollment queries below
            // depend on that difference.
            Sql("INSERT INTO cursospormatriculaestudiante (idCursoPorMatricula, idEstudiante) VALUES (@taken, @student)", new { taken, student });

            // The info row joins the offering to the names of its course, enrollment, teacher and
            // schedule.
            var info = await Get($"api/courseperenrollment/getcourseperenrollmentinfo?id={taken}");
            Assert.Equal("Matemática", info.GetProperty("nombreCurso").GetString());
            Assert.Equal(enrollmentName, info.GetProperty("matricula").GetString());
            // nombreProfesor is nombre and apellidos joined by one space.
            Assert.Equal("Ana Mora", info.GetProperty("nombreProfesor").GetString());
            Assert.Equal("08:00", info.GetProperty("horaInicio").GetString());
            Assert.Equal(30, info.GetProperty("cupoMaximo").GetInt32());

            // Keeps only this test's two offerings, sorted by id, so offerings from other tests in
            // current periods do not disturb the comparisons.
            int[] Ids(System.Text.Json.JsonElement rows) => rows.EnumerateArray().Select(r => r.GetProperty("idCursosPorMatricula").GetInt32()).Where(id => id == taken || id == open).OrderBy(id => id).ToArray();
            // Today lies inside the period, so both offerings are listed.
            Assert.Equal(new[] { taken, open }, Ids(await Get($"api/courseperenrollment/getcourseperenrollmentinfobydate?currentDate={Day(0)}")));
            // Sixty days ahead is past the period's end at +30 days, so neither offering appears.
            Assert.Empty(Ids(await Get($"api/courseperenrollment/getcourseperenrollmentinfobydate?currentDate={Day(60)}")));
            // Only the offering the student is enrolled in comes back for that student.
            Assert.Equal(new[] { taken }, Ids(await Get($"api/courseperenrollment/getcourseperenrollmentinfobystudent?idEstudiante={student}")));
            // The offerings open to the student leave out the one they already take, which leaves
            // open.
            Assert.Equal(new[] { open }, Ids(await Get($"api/courseperenrollment/getcourseperenrollmentinfoforenrollment?currentDate={Day(0)}&idEstudiante={student}")));
        }

        [Fact]
        public async Task CourseArchives()
        {
            // An offering row holding only a course id is enough to be the archive's parent.
            int offering = Sql("INSERT INTO cursospormatricula (idCurso) VALUES (1)");
            var updated = await RoundTrip("coursearchive", $"getcoursearchivebycourse?idCursosPorMatricula={offering}", "getcoursearchivebyid",
                t => new { idCursosPorMatricula = offering, nombre = t, path = $"/files/{t}.pdf" });
            // The path embeds the name, so after the update both must still come from the same t.
            Assert.Equal($"/files/{updated.GetProperty("nombre").GetString()}.pdf", updated.GetProperty("path").GetString());
        }
    }
}
