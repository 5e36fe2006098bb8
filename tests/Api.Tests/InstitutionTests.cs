/*
 * Checks the account-level API endpoints: users and their login data, the account itself, and the
 * lists each institution keeps, such as campuses, roles, notices and address lookups. As in the
 * course tests, most cases go through RoundTrip with a factory that places its text t in one
 * field. The other cases insert rows with Sql and read them back through Get. Lists scoped by the
 * per-instance account are checked whole, while tables shared by all accounts are searched for the
 * row the test added, by a unique name or an id.
 */
using System.Net;
using System.Text.Json;
using Xunit;

namespace Api.Tests
{
    /// <summary>Jobs 2 to 18: users, account and the institution's own lists.</summary>
    public class InstitutionTests : ApiTest
    {
        private readonly int account = NewAccount();

        [Fact]
        public async Task Users()
        {
            // usuario carries t and the password is "p" plus t, so the stored password can be
            // compared with the text it was built from.
            var updated = await RoundTrip("user", $"getusersbyaccount?idcuenta={account}", "getuserbyid",
                t => new { idCuenta = account, nombre = "Ana", usuario = t, password = "p" + t }, "usuario");
            // The password read back is not the text that was posted.
            Assert.NotEqual("p" + updated.GetProperty("usuario").GetString(), updated.GetProperty("password").GetString());

            string user = Unique("user");
            await Post("api/user/add", new { idCuenta = account, usuario = user, password = "x" });
            // getuserbyusername takes no account, so the name from Unique is what picks this user
            // out.
            Assert.Equal(account, (await Get($"api/user/getuserbyusername?username={user}")).GetProperty("idCuenta").GetInt32());

            // A deactivated user, updated as it was read, stays inactive and keeps its password.
            Sql("UPDATE usuarios SET activo = 0 WHERE usuario = @user", new { user });
            // The user is read as it stands, turned into a mutable JSON object, and posted back
            // with only nombre changed.
            var edited = JsonSerializer.SerializeToNode(await Get($"api/user/getuserbyusername?username={user}")).AsObject();
            edited["nombre"] = "Eva";
            await Post("api/user/update", edited);
            // activo was set to 0 directly in SQL, and the update must keep it false rather than
            // reset it.
            Assert.False((await Get($"api/user/getuserbyusername?username={user}")).GetProperty("activo").GetBoolean());
            // Logging in with the original password x still succeeds. The update, which sent back
            // the password field as read, left the stored one as it was, and an inactive user can
            // still authenticate.
            Assert.True((await Client.PostAsync($"api/user/authenticate?username={user}&password=x", null)).IsSuccessStatusCode);

            var missing = await Client.GetAsync($"api/user/getuserbyusername?username={Unique("nobody")}");
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            // An unknown user name gives 404 with the plain-text body "User not found".
            Assert.Equal("User not found", await missing.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Account()
        {
            var cuenta = await Get($"api/account/getaccount?id={account}");
            // With no date given, NewAccount leaves a far-future expiry, and it comes back
            // serialized with a time part.
            Assert.Equal("2999-12-31T00:00:00", cuenta.GetProperty("fechaVencimiento").GetString());
        }

        [Fact]
        public async Task Campuses()
        {
            await RoundTrip("campus", $"getcampus?idCuenta={account}", "getcampusbyid",
                t => new { nombre = t, direccion = "San José", idCuenta = account });
        }

        [Fact]
        public async Task Classrooms()
        {
            await RoundTrip("classroom", $"getclassrooms?idCuenta={account}", "getclassroombyid",
                t => new { numero = 1, nombre = t, capacidad = 30, idCuenta = account });
        }

        [Fact]
        public async Task Departments()
        {
            // The controller route is spelled departament, while the list route uses departments.
            await RoundTrip("departament", $"getdepartments?idCuenta={account}", "getdepartmentbyid",
                t => new { nombre = t, idCuenta = account });
        }

        [Fact]
        public async Task Groups()
        {
            // This list takes idAccount rather than idCuenta, and the by-id route is spelled
            // getgrouptbyid.
            await RoundTrip("group", $"getgroups?idAccount={account}", "getgrouptbyid",
                t => new { nombre = t, idCuenta = account });
        }

        [Fact]
        public async Task GroupNomenclatures()
        {
            await RoundTrip("groupnomenclature", $"getgroupnomenclatures?idCuenta={account}", "getgroupnomenclaturebyid",
                t => new { nombre = t, nivel = 7, activo = true, idCuenta = account });
        }

        [Fact]
        public async Task Organizations()
        {
            await RoundTrip("organization", $"getorganizations?idCuenta={account}", "getorganizationbyid",
                t => new { nombre = t, cedulaJuridica = "3-101", idCuenta = account });
        }

        [Fact]
        public async Task Parameters()
        {
            // Parameters carry no account, so the list route has no filter, and parametro carries
            // t.
            await RoundTrip("parameter", "getparameters", "getparameterbyid",
                t => new { parametro = t, valor = "1" }, "parametro");
        }

        [Fact]
        public async Task InstitutionParameters()
        {
            var updated = await RoundTrip("institutionparameter", $"getinstitutionparameters?idCuenta={account}", "getinstitutionparameterbyid",
                t => new { idCuenta = account, region = t, correo = "mail" + t }, "region");
            // correo is "mail" plus t, so after the update it must pair with the region that was
            // read back.
            Assert.Equal("mail" + updated.GetProperty("region").GetString(), updated.GetProperty("correo").GetString());

            // The mail fields are stored on update only.
            await Post("api/institutionparameter/add", new { idCuenta = account, region = "Norte", correo = "a@b.c" });
            // The added row is found by its region, and its correo must read as null even though
            // one was posted.
            var added = (await Get($"api/institutionparameter/getinstitutionparameters?idCuenta={account}")).EnumerateArray().Single(p => p.GetProperty("region").GetString() == "Norte");
            Assert.Null(added.GetProperty("correo").GetString());
        }

        [Fact]
        public async Task Roles()
        {
            await RoundTrip("role", $"getroles?idCuenta={account}", "getrolebyid",
                t => new { nombre = t, idCuenta = account });
        }

        [Fact]
        public async Task RolesPerUser()
        {
            int user = Sql("INSERT INTO usuarios (idCuenta, usuario) VALUES (@account, 'r')", new { account });
            // A user row is created to be the parent of the role links. No by-id route is passed,
            // and idRol carries t as a number.
            await RoundTrip("roleperuser", $"getroleperuser?idUser={user}", null,
                t => new { idusuario = user, idRol = int.Parse(t) }, "idRol");
        }

        [Fact]
        public async Task MenuItems()
        {
            string nombre = Unique("menu");
            Sql("INSERT INTO menuitems (nombre, url) VALUES (@nombre, '/students')", new { nombre });
            var items = (await Get("api/menuItem/getmenuitems")).EnumerateArray();
            // Menu items belong to no account, so the test looks for its own row, by unique name,
            // among all items.
            Assert.Contains(items, i => i.GetProperty("nombre").GetString() == nombre && i.GetProperty("url").GetString() == "/students");
        }

        [Fact]
        public async Task MenuItemsPerRole()
        {
            int role = Sql("INSERT INTO roles (idCuenta, nombre) VALUES (@account, 'admin')", new { account });
            int item = Sql("INSERT INTO menuitems (nombre, url) VALUES ('m', '/m')");
            await Post("api/menuitemperrole/add", new { idRol = role, idMenuItem = item });
            var link = (await Get($"api/menuitemperrole/getmenuitemperrolebyrole?idRole={role}")).EnumerateArray().Single();
            Assert.Equal(item, link.GetProperty("idMenuItem").GetInt32());
            // The add body has no lecturaEscritura, yet the link reads back with 1.
            Assert.Equal(1, link.GetProperty("lecturaEscritura").GetInt32());

            await Post("api/menuitemperrole/delete", new { id = link.GetProperty("id").GetInt32() });
            // Deleting by the link's id leaves the role with no menu items.
            Assert.Empty((await Get($"api/menuitemperrole/getmenuitemperrolebyrole?idRole={role}")).EnumerateArray());
        }

        [Fact]
        public async Task AddressLookups()
        {
            string name = Unique("place");
            int province = Sql("INSERT INTO provincias (nombre) VALUES (@name)", new { name });
            int canton = Sql("INSERT INTO cantones (nombre, idProvincia) VALUES (@name, @province)", new { name, province });
            // One unique name is reused at all three levels, each child pointing at the parent
            // just inserted.
            int district = Sql("INSERT INTO distritos (nombre, idCanton) VALUES (@name, @canton)", new { name, canton });

            Assert.Contains((await Get("api/province/getprovinces")).EnumerateArray(), p => p.GetProperty("id").GetInt32() == province);
            // These parents are new, so the first canton and the first district listed must be the
            // ones inserted here.
            Assert.Equal(canton, (await Get($"api/canton/getcantonesbyprovince?idProvince={province}"))[0].GetProperty("id").GetInt32());
            Assert.Equal(district, (await Get($"api/district/getdistrictsbycanton?idCanton={canton}"))[0].GetProperty("id").GetInt32());
        }

        [Fact]
        public async Task Notices()
        {
            // titulo carries t, and the body has no nombre.
            await RoundTrip("notice", $"getnotices?idCuenta={account}", "getnoticebyid",
                t => new { titulo = t, descripcion = "d", activo = true, idCuenta = account }, "titulo");
        }

        [Fact]
        public async Task Circulars()
        {
            // Circulars take the same body shape as notices, while the list route is spelled
            // getcirculares.
            await RoundTrip("circular", $"getcirculares?idCuenta={account}", "getcircularbyid",
                t => new { titulo = t, descripcion = "d", activo = true, idCuenta = account }, "titulo");
        }
    }
}
