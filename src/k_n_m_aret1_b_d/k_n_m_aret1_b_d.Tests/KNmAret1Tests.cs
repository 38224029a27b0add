/*
 * Runs KNmAret1 against a KNmAret1WCF host on loopback and checks what each call returns or
 * throws. xUnit builds a new instance for every test, so the constructor picks a free port and
 * opens a host there, and Dispose aborts that host. Conectar points a client at the port and logs
 * in without checking the result, so passing an empty user gives a client whose later calls fail.
 * PerderSesion reopens the host on the same port, which drops the server-side session; the
 * recovery tests use it. Provider names include the port because the server keeps stored packets
 * in one static dictionary that every host in the process shares.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using KactusServer;
using Xunit;
namespace KNmAret1BD.Tests
{
    //Cada prueba abre su propio servidor en un puerto libre y llama a KNmAret1 como el cliente Delphi
    public class KNmAret1Tests : IDisposable
    {
        int puerto;
        ServiceHost host;

        public KNmAret1Tests()
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped as soon as the port is read so that the host can bind to it.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            host = KNmAret1WCF.Abrir(puerto);
        }

        public void Dispose()
        {
            // Abort closes the host at once, without waiting for open sessions to end.
            host.Abort();
        }

        KNmAret1 Conectar(string usuario)
        {
            KNmAret1 kactus = new KNmAret1();
            kactus.Set_Appserver("127.0.0.1", puerto.ToString());
            object dataOut;
            string error;
            // The login result is ignored. With an empty user the server leaves the session not
            // started, so later calls fail with "Sesion no iniciada".
            kactus.ProgramLogin(new object[] { usuario }, out dataOut, out error);
            return kactus;
        }

        void PerderSesion()
        {
            // Each client session gets its own KNmAret1WCF, whose sesionIniciada is false until
            // ProgramLogin runs. Aborting and reopening on the same port therefore leaves the
            // client talking to a server that no longer knows its login.
            host.Abort();
            host = KNmAret1WCF.Abrir(puerto);
        }

        [Fact]
        public void ProgramLogin_devuelve_los_datos_o_pide_usuario()
        {
            KNmAret1 kactus = new KNmAret1();
            kactus.Set_Appserver("127.0.0.1", puerto.ToString());
            object dataOut;
            string error;
            // A non-empty first element logs in and is echoed back. An empty user is rejected with
            // result 1.
            Assert.Equal(0, kactus.ProgramLogin(new object[] { "ADMIN", 1 }, out dataOut, out error));
            Assert.Equal(new object[] { "ADMIN", 1 }, (object[])dataOut);
            Assert.Equal("", error);
            Assert.Equal(1, kactus.ProgramLogin(new object[] { "" }, out dataOut, out error));
            Assert.Equal("Usuario requerido", error);
        }

        [Fact]
        public void Midas_guarda_y_lee_un_paquete()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            // Adding the port keeps this packet and provider apart from the ones other tests write
            // to the shared static store.
            byte[] paquete = Encoding.UTF8.GetBytes("empleados " + puerto);
            string proveedor = "prvEmpleados" + puerto;
            int errores;
            object ownerData = null;
            // The server returns null here, and the test expects the client to give DBNull.Value
            // in its place.
            Assert.Equal(DBNull.Value, kactus.AS_ApplyUpdates(proveedor, paquete, -1, out errores, ref ownerData));
            Assert.Equal(0, errores);
            int recsOut;
            object parametros = DBNull.Value;
            Assert.Equal(paquete, kactus.AS_GetRecords(proveedor, -1, out recsOut, 0, null, ref parametros, ref ownerData));
            Assert.Equal(1, recsOut);
            // parametros goes in as DBNull.Value and is expected back as an empty string.
            Assert.Equal("", parametros);
            Assert.Contains(proveedor, ((string)kactus.AS_GetProviderNames()).Split(','));
        }

        [Fact]
        public void Midas_DataRequest_GetParams_RowRequest_y_Execute_llegan_al_servidor()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            // The server returns Data[0]. The test expects "" when DBNull.Value is sent and 7 when
            // an array whose first element is 7 is sent.
            Assert.Equal("", kactus.AS_DataRequest("prv", DBNull.Value));
            Assert.Equal(7, kactus.AS_DataRequest("prv", new object[] { 7 }));
            object ownerData = "propietario";
            Assert.Equal("propietario", kactus.AS_GetParams("prv", ref ownerData));
            Assert.Equal("fila", kactus.AS_RowRequest("prv", "fila", 1, ref ownerData));
            object parametros = 3;
            kactus.AS_Execute("prv", "UPDATE NM_CONTR", ref parametros, ref ownerData);
            // The server overwrites OwnerData with the command text, and the ref argument is
            // expected to carry that value back.
            Assert.Equal("UPDATE NM_CONTR", ownerData);
        }

        [Fact]
        public void Generic_devuelve_lo_enviado_y_acepta_DBNull()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            object dataOut;
            Assert.Equal(2, kactus.Generic(new object[] { "a", 5 }, out dataOut));
            Assert.Equal(new object[] { "a", 5 }, (object[])dataOut);
            // DBNull.Value is expected to reach the server as a one-element array holding "". The
            // server returns the array length, so the result is 1.
            Assert.Equal(1, kactus.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "" }, (object[])dataOut);
        }

        [Fact]
        public void BuscarFechaServidor_da_la_fecha_del_servidor()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            // Client and server run in the same process and share the machine clock, so a minute
            // on either side of now is enough.
            Assert.InRange(kactus.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizarSalidas_y_AsignaEmpresa_llegan_al_servidor()
        {
            KNmAret1 kactus = Conectar("");
            // A server FaultException is expected to surface as a COMException whose message
            // contains the fault text.
            Assert.Contains("Sesion no iniciada", Assert.Throws<COMException>(() => kactus.ActualizarSalidas("NMARET1")).Message);
            Assert.Contains("Sesion no iniciada", Assert.Throws<COMException>(() => kactus.AsignaEmpresa(new object[] { 1 })).Message);
            kactus = Conectar("ADMIN");
            kactus.ActualizarSalidas("NMARET1");
            kactus.AsignaEmpresa(new object[] { 1 });
        }

        [Fact]
        public void BuscarPathProgramaArreglo_devuelve_el_arreglo()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            object dataOut;
            kactus.BuscarPathProgramaArreglo(new object[] { "NMARET1", "NMCONTR" }, "", "A", "ADMIN", out dataOut);
            Assert.Equal(new object[] { "NMARET1", "NMCONTR" }, (object[])dataOut);
        }

        [Fact]
        public void GenerarRMT_devuelve_la_respuesta_del_servidor()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            // The server returns the length of the input array, which is 3 here.
            Assert.Equal(3, kactus.GenerarRMT(new object[] { 1, 2, 3 }));
        }

        [Fact]
        public void EjecutarSQL_ExecRemoteFunction_y_Procesar_devuelven_lo_enviado()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            object dataOut;
            string error;
            Assert.Equal(0, kactus.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "SELECT 1" }, (object[])dataOut);
            Assert.Equal("", error);
            Assert.Equal(0, kactus.ExecRemoteFunction("Calcular", new object[] { 4 }, out dataOut, out error));
            Assert.Equal(new object[] { 4 }, (object[])dataOut);
            Assert.Equal(0, kactus.Procesar(new object[] { "P" }, out dataOut, out error));
            Assert.Equal(new object[] { "P" }, (object[])dataOut);
        }

        [Fact]
        public void Llamada_sin_login_da_COMException()
        {
            KNmAret1 kactus = Conectar("");
            object dataOut;
            Assert.Contains("Sesion no iniciada", Assert.Throws<COMException>(() => kactus.Generic(new object[] { 1 }, out dataOut)).Message);
        }

        [Fact]
        public void Sesion_perdida_se_recupera_en_AS_GetRecords_y_EjecutarSQL()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            int errores;
            object ownerData = null;
            string proveedor = "prvRecupera" + puerto;
            kactus.AS_ApplyUpdates(proveedor, new byte[] { 1, 2 }, -1, out errores, ref ownerData);
            PerderSesion();
            int recsOut;
            object parametros = DBNull.Value;
            // After the session is lost, the call is expected to log in again and still return {
            // 1, 2 }. The packet survives the host restart because the store is static.
            Assert.Equal(new byte[] { 1, 2 }, kactus.AS_GetRecords(proveedor, -1, out recsOut, 0, "", ref parametros, ref ownerData));
            PerderSesion();
            object dataOut;
            string error;
            Assert.Equal(0, kactus.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "SELECT 1" }, (object[])dataOut);
        }

        [Fact]
        public void Sesion_perdida_con_login_rechazado_da_COMException()
        {
            KNmAret1 kactus = Conectar("");
            PerderSesion();
            int recsOut;
            object parametros = DBNull.Value;
            object ownerData = null;
            // When the repeated login is rejected, the expected message is exactly the login
            // error, not "Sesion no iniciada".
            Assert.Equal("Usuario requerido", Assert.Throws<COMException>(() => kactus.AS_GetRecords("prv", -1, out recsOut, 0, "", ref parametros, ref ownerData)).Message);
        }

        [Fact]
        public void Servidor_caido_ProgramLogin_y_Procesar_devuelven_0_con_el_error()
        {
            //Un canal que ya dio TimeoutException no sirve mas en Mono: cada llamada con su KNmAret1
            KNmAret1 login = Conectar("ADMIN");
            KNmAret1 proceso = Conectar("ADMIN");
            // The host is not reopened. Both calls are expected to return 0 with a non-empty error
            // instead of throwing.
            host.Abort();
            object dataOut;
            string error;
            Assert.Equal(0, login.ProgramLogin(new object[] { "ADMIN" }, out dataOut, out error));
            Assert.False(string.IsNullOrEmpty(error));
            Assert.Equal(0, proceso.Procesar(new object[] { "P" }, out dataOut, out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void Despues_de_Dispose_una_llamada_da_COMException()
        {
            KNmAret1 kactus = Conectar("ADMIN");
            kactus.Dispose();
            object dataOut;
            // After Dispose, a call is expected to fail with a COMException in particular.
            Assert.Throws<COMException>(() => kactus.Generic(new object[] { 1 }, out dataOut));
        }
    }
}
