// Stand-in for the Kactus app server, which is not available here. It serves the contract
// ServiceReference.IKNmAret1WCF over net.tcp and answers each call from what it was sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using KNmAret1BD.ServiceReference;
namespace KactusServer
{
    //Bajo Mono el texto de una FaultException solo llega al cliente con IncludeExceptionDetailInFaults
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class KNmAret1WCF : IKNmAret1WCF
    {
        static Dictionary<string, object> datos = new Dictionary<string, object>();
        bool sesionIniciada = false;

        public static ServiceHost Abrir(int puerto)
        {
            ServiceHost host = new ServiceHost(typeof(KNmAret1WCF));
            host.AddServiceEndpoint(typeof(IKNmAret1WCF), new NetTcpBinding(SecurityMode.None), "net.tcp://127.0.0.1:" + puerto + "/IKNmAret1WCF");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            Abrir(int.Parse(args[0]));
            Console.WriteLine("KactusServer escuchando en net.tcp://127.0.0.1:" + args[0] + "/IKNmAret1WCF");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        static string Texto(object valor)
        {
            if (valor is IEnumerable && !(valor is string))
            {
                List<string> items = new List<string>();
                foreach (object item in (IEnumerable)valor)
                    items.Add(Texto(item));
                return "[" + string.Join(", ", items) + "]";
            }
            return valor == null ? "null" : valor.ToString();
        }

        void Recibido(string operacion, params object[] valores)
        {
            Console.WriteLine(operacion + ": " + Texto(valores));
            if (!sesionIniciada)
                throw new FaultException("Sesion no iniciada");
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Console.WriteLine("ProgramLogin: " + Texto(pDataIN));
            if (pDataIN == null || pDataIN.Length == 0 || pDataIN[0] == null || pDataIN[0].ToString() == "")
            {
                pDataOUT = new object[0];
                pStError = "Usuario requerido";
                return 1;
            }
            sesionIniciada = true;
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Recibido("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            lock (datos)
                datos[ProviderName] = Delta;
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Recibido("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            object data;
            lock (datos)
                datos.TryGetValue(ProviderName, out data);
            RecsOut = data == null ? 0 : 1;
            return data;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Recibido("AS_DataRequest", ProviderName, Data);
            return Data[0];
        }

        public object AS_GetProviderNames()
        {
            Recibido("AS_GetProviderNames");
            lock (datos)
                return string.Join(",", datos.Keys);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Recibido("AS_GetParams", ProviderName, OwnerData);
            return OwnerData;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Recibido("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Recibido("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            OwnerData = CommandText;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Recibido("Generic", pDataIN);
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Recibido("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Recibido("ActualizarSalidas", pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Recibido("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma;
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Recibido("GenerarRMT", pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Recibido("AsignaEmpresa", pDataIN);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Recibido("EjecutarSQL", pDataIN);
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public int ExecRemoteFunction(string pStMetodo, object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Recibido("ExecRemoteFunction", pStMetodo, pDataIn);
            pDataOut = pDataIn;
            pStError = "";
            return 0;
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Recibido("Procesar", pDataIn);
            pDataOut = pDataIn;
            pStError = "";
            return 0;
        }
    }
}
