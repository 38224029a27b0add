//Hace la parte del cliente Delphi MIDAS, que en Windows crea KNmAret1BD.KNmAret1 por COM
//Uso: Example.exe SERVIDOR PUERTO USUARIO TEXTO
using System;
using System.Text;
using KNmAret1BD;
namespace Example
{
    class Program
    {
        static int Main(string[] args)
        {
            // The arguments are read by position: server, port, user, then a text that is used
            // both as a packet and as SQL.
            KNmAret1 kactus = new KNmAret1();
            kactus.Set_Appserver(args[0], args[1]);

            object dataOut;
            string error;
            int result = kactus.ProgramLogin(new object[] { args[2] }, out dataOut, out error);
            Console.WriteLine("ProgramLogin: " + result + " " + error);
            // A result of 1 is taken as a rejected login and becomes the exit code; any other
            // result carries on.
            if (result == 1)
                return 1;

            Console.WriteLine("BuscarFechaServidor: " + kactus.BuscarFechaServidor());

            int errorCount;
            object ownerData = null;
            // The text is sent as UTF-8 bytes under provider prvEjemplo with MaxErrors of -1.
            // ownerData starts as null and is passed on by ref.
            kactus.AS_ApplyUpdates("prvEjemplo", Encoding.UTF8.GetBytes(args[3]), -1, out errorCount, ref ownerData);
            int recsOut;
            object parametros = DBNull.Value;
            // The same provider is read back, and the result is cast to byte[] so it can be
            // decoded as UTF-8.
            byte[] paquete = (byte[])kactus.AS_GetRecords("prvEjemplo", -1, out recsOut, 0, "", ref parametros, ref ownerData);
            Console.WriteLine("AS_GetRecords: " + Encoding.UTF8.GetString(paquete) + " (RecsOut " + recsOut + ")");
            Console.WriteLine("AS_GetProviderNames: " + kactus.AS_GetProviderNames());

            result = kactus.EjecutarSQL(new object[] { args[3] }, out dataOut, out error);
            // dataOut is cast to object[] so that its elements can be joined for printing.
            Console.WriteLine("EjecutarSQL: " + result + " [" + string.Join(", ", (object[])dataOut) + "] " + error);

            kactus.Dispose();
            return 0;
        }
    }
}
