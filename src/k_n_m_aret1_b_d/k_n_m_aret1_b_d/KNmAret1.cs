/*
 * Exposes a remote WCF service to COM callers by forwarding each call through a single channel
 * held in `com`. `Set_Appserver` builds that channel and stores its two inputs, and `ProgramLogin`
 * stores the login input. After a communication failure, `InicializaServer` replays both stored
 * values to build a new channel and log in again, and some methods then repeat their call once.
 * Each method converts the loosely typed COM arguments into `object[]` and calls the typed
 * contract. Service and transport exceptions are turned into `COMException`, or, for two methods,
 * into a zero result with an error text. `Dispose` closes the channel, or aborts it if it has
 * faulted.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
namespace KNmAret1BD
{
    /// <summary>
    /// COM callers pass every structured argument as `Object`, so the implementing class casts
    /// array-valued arguments to `object[]` before handing them to the typed service contract.
    /// </summary>
    [Guid("F1ABAAAB-8CE9-456D-91F2-B4048F59FBA2")]
    [ComVisible(true)]
    public interface IKNmAret1
    {
        void Set_Appserver(string valueA, string valueB);
        /// <summary>
        /// The result and outputs come from the service, except after a communication or timeout
        /// failure, which yields 0, a boxed 0 in `p_data_out` and the exception text.
        /// </summary>
        int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError);
        int Generic(Object pDataIN, out Object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(Object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out Object pDataOUT);
        int GenerarRMT(Object pDataIN);
        void AsignaEmpresa(Object pDataIN);
        int EjecutarSQL(Object pDataIN, out Object pDataOUT, out string pStError);
        int ExecRemoteFunction(string pStMetodo, Object pDataIn, out Object pDataOut, out string pStError);
        int Procesar(Object pDataIn, out Object pDataOut, out string pStError);
    }

    /// <summary>
    /// `AutoDual` generates a class interface usable by both early-bound and late-bound COM
    /// clients, alongside the explicit `IKNmAret1` and `Midas.IAppServer` members.
    /// </summary>
    [Guid("6CF7AAB5-038C-41E3-BB0F-28BA3E49FC4D")]
    [ProgId("KNmAret1BD.KNmAret1")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class KNmAret1 : IKNmAret1, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// Null until `Set_Appserver` runs; each reconnect through `InicializaServer` replaces it
        /// with a new channel.
        /// </summary>
        ServiceReference.IKNmAret1WCF com;
        /// <summary>
        /// The last login input, kept so a reconnect can repeat the login with the same data.
        /// </summary>
        Object g_data_in;
        /// <summary>
        /// Receives the login output during a reconnect; nothing in this class reads it afterwards.
        /// </summary>
        Object g_data_out;
        /// <summary>
        /// Filled by the reconnect login, and used as the `COMException` message when that login
        /// returns 1.
        /// </summary>
        string g_Txterror = null;
        /// <summary>
        /// Connection values from the last `Set_Appserver` call, replayed by `InicializaServer`.
        /// </summary>
        string g_valueA = null;
        string g_valueB = null;

        //IAppServer implementation
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            // Both communication and timeout failures trigger a reconnect and one repeat of the
            // call. The repeat sits inside a catch block, so an exception from it propagates
            // unwrapped rather than as a `COMException`.
            try
            {
                object result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                // A null service result is returned as `DBNull.Value`, which COM interop marshals
                // as a null variant rather than an empty reference.
                if (result == null)
                    return DBNull.Value;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                // `FaultException` derives from `CommunicationException`, so this handler must
                // come before that one. Otherwise service-side faults would be handled as lost
                // connections and retried.
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                //INICIAR
                InicializaServer();
                //EJECUTAR EL METODO NUEVAMENTE
                object result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                    return DBNull.Value;
                return result;
            }
            catch (System.TimeoutException)
            {
                //INICIAR
                InicializaServer();
                //EJECUTAR EL METODO NUEVAMENTE
                object result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                    return DBNull.Value;
                return result;
            }
            catch (Exception ex)
            {
                // Other exceptions get their full type name prepended with no separator, for
                // example "System.InvalidCastException" followed directly by the message text.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Normalises `CommandText` and `Params` before the call, because the contract takes a
        /// string and an `object[]`. As in `AS_ApplyUpdates`, communication and timeout failures
        /// reconnect and repeat once.
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            if (CommandText == null)
            {
                // A null command text is sent as an empty string.
                CommandText = "";
            }
            // `DBNull` parameters become an empty string, which the next step wraps into a
            // one-element array.
            if (Params is System.DBNull)
            { Params = ""; }

            object[] vparams;

            // An `object[]` passes through as is. Any other value is wrapped: `DBNull` ends up as
            // {""}, and a single value 5 as {5}.
            if (Params is object[] && Params is System.DBNull == false)
            { vparams = (object[])Params; }
            else
            {
                vparams = new object[1];
                vparams[0] = Params;
            }
            try
            {
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vparams, ref OwnerData);
                // `Params` is reset to an empty string, so whatever the service writes back into
                // `vparams` is not returned to the COM caller. Only the result, `RecsOut` and
                // `OwnerData` carry data back.
                Params = "";
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // Reconnects and resends the same normalised `vparams`, so the repeated call sees
                // the input exactly as the first attempt did.
                InicializaServer();
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vparams, ref OwnerData);
                Params = "";
                return result;
            }
            catch (System.TimeoutException)
            {
                InicializaServer();
                object result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vparams, ref OwnerData);
                Params = "";
                return result;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the two methods above, only communication failures are retried here. A timeout is
        /// reported as an inactivity message instead, and the next three methods follow the same
        /// pattern.
        /// </summary>
        public object AS_DataRequest(string ProviderName, object Data)
        {

            object[] vdata;
            // This cast runs before the try block, so data that is neither `DBNull` nor an
            // `object[]` raises `InvalidCastException` directly instead of a `COMException`.
            if (Data is System.DBNull == false)
            { vdata = (object[])Data; }
            else
            {
                vdata = new object[1];
                vdata[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, vdata);

            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, vdata);
            }
            catch (System.TimeoutException ex)
            {
                // The message is the full exception type name followed directly by
                // `MensajeInactividad`, with no space between them.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetProviderNames()
        {
            // Reconnects and retries once on communication failure; a timeout yields the
            // inactivity message.
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            // Same handling as `AS_GetProviderNames`; `OwnerData` is passed by reference in both
            // attempts, so the caller sees the value from whichever call completed.
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            // Same reconnect-once policy as `AS_GetParams`; `Row` is forwarded without conversion.
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            // No failure is retried here. Communication errors are rethrown as `COMException` with
            // only their own message, and timeouts with the inactivity message.
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.Message); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// User-facing text saying the inactivity time was exceeded and asking the user to log in
        /// again. It is appended to exception type names when a call fails by timeout, and in
        /// several methods also by communication error.
        /// </summary>
        string MensajeInactividad = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        /// <summary>
        /// Creates no channel, so `Set_Appserver` must run before any service call. Until then
        /// `com` is null, and calls fail with a `NullReferenceException` that the generic handlers
        /// turn into a `COMException`.
        /// </summary>
        public KNmAret1()
        {

        }

        /// <summary>
        /// Builds a fresh channel from the stored connection values and logs in again with the
        /// stored input; only a login result of 1 aborts with the stored error text. `ProgramLogin`
        /// returns 0 on a communication or timeout failure, so such a failure during reconnect does
        /// not throw here. The caller's repeated call then runs on the new channel.
        /// </summary>
        private void InicializaServer()
        {
            Set_Appserver(g_valueA, g_valueB);
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
            { throw new System.Runtime.InteropServices.COMException(g_Txterror); }
        }


        public void Set_Appserver(string valueA, string valueB)
        {
            // The values are stored so that `InicializaServer` can rebuild the channel later
            // without the caller supplying them again.
            g_valueA = valueA;
            g_valueB = valueB;
            this.com = new KactusDiscovery.ServiceWrapper<KNmAret1BD.ServiceReference.IKNmAret1WCF>(valueA, valueB).Channel;
        }

        public int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the cast, so a later reconnect replays exactly what the caller
                // passed.
                g_data_in = p_data_in;
                Object[] vidata = (Object[])p_data_in;
                Object[] ivo;
                // `ivo` is a typed `object[]` because the contract's out parameter is typed; it is
                // copied to the `Object` out parameter afterwards.
                int result = com.ProgramLogin(vidata, out ivo, out p_txtError);
                p_data_out = ivo;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Connection and timeout failures are reported rather than thrown: 0 is returned,
                // `p_data_out` holds a boxed 0 and `p_txtError` holds the exception text.
                // `InicializaServer` treats only 1 as a failed login, so this path does not abort
                // a reconnect.
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            catch (System.TimeoutException e)
            {
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
        }

        public int Generic(Object pDataIN, out Object pDataOUT)
        {
            object[] idataIn;
            // `DBNull` input is sent as the single-element array {""}. Any other value must be an
            // `object[]`, and the cast below happens before the try block.
            if (pDataIN is System.DBNull)
            {
                idataIn = new object[1];
                idataIn[0] = "";
            }
            else
            { idataIn = (object[])pDataIN; }

            try
            {
                object[] idataOut;
                int result = com.Generic(idataIn, out idataOut);
                pDataOUT = idataOut;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                // `Generic` never reconnects: communication and timeout failures both become the
                // type name followed directly by the inactivity message.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public DateTime BuscarFechaServidor()
        {
            // This method and the following ones up to `ExecRemoteFunction`, except `EjecutarSQL`,
            // never reconnect. Communication and timeout failures both become the type name, two
            // spaces and `MensajeInactividad`.
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                // The program code is forwarded unchanged; the service returns nothing, so success
                // is signalled only by the absence of an exception.
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void BuscarPathProgramaArreglo(Object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out Object pDataOUT)
        {
            try
            {
                // Here the cast is inside the try block, so a non-array argument surfaces as a
                // `COMException` starting with "System.InvalidCastException" and two spaces.
                object[] vpre = (object[])pArrPrograma;
                object[] ivo;
                com.BuscarPathProgramaArreglo(vpre, pStParams, pStTipUsua, pStCodUsua, out ivo);
                pDataOUT = ivo;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int GenerarRMT(Object pDataIN)
        {
            try
            {
                // The cast sits inside the try block, so an invalid argument is reported through
                // the generic handler; the service's integer result is returned unchanged.
                object[] vSchedule = (object[])pDataIN;
                return com.GenerarRMT(vSchedule);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void AsignaEmpresa(Object pDataIN)
        {
            try
            {
                // The argument must be an `object[]`; any other value fails in this cast and is
                // reported through the generic handler.
                object[] vCia = (object[])pDataIN;
                com.AsignaEmpresa(vCia);
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int EjecutarSQL(Object pDataIN, out Object pDataOUT, out string pStError)
        {
            try
            {
                // Communication and timeout failures reconnect through `InicializaServer` and then
                // redo this conversion and call.
                object[] vIdataIN = (object[])pDataIN;
                object[] vIdataOUT;
                int result = com.EjecutarSQL(vIdataIN, out vIdataOUT, out pStError);
                pDataOUT = vIdataOUT;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // The repeated cast and call run inside the catch block, so a second failure,
                // including a `COMException` from a failed reconnect login, propagates unwrapped.
                InicializaServer();
                object[] vIdataIN = (object[])pDataIN;
                object[] vIdataOUT;
                int result = com.EjecutarSQL(vIdataIN, out vIdataOUT, out pStError);
                pDataOUT = vIdataOUT;
                return result;
            }
            catch (System.TimeoutException)
            {
                // Same recovery as for communication failures; only a `FaultException` or an
                // unexpected exception is converted without a retry.
                InicializaServer();
                object[] vIdataIN = (object[])pDataIN;
                object[] vIdataOUT;
                int result = com.EjecutarSQL(vIdataIN, out vIdataOUT, out pStError);
                pDataOUT = vIdataOUT;
                return result;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int ExecRemoteFunction(string pStMetodo, Object pDataIn, out Object pDataOut, out string pStError)
        {
            try
            {
                object[] vIdataIN = (object[])pDataIn;
                object[] vIdataOUT;
                // The method name is forwarded as a plain string; no reconnect is attempted on any
                // failure.
                int result = com.ExecRemoteFunction(pStMetodo, vIdataIN, out vIdataOUT, out pStError);
                pDataOut = vIdataOUT;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            { throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.MensajeInactividad); }
            catch (System.TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + this.MensajeInactividad);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int Procesar(Object pDataIn, out Object pDataOut, out string pStError)
        {
            try
            {
                // Any value that is not an `object[]` fails in this cast and reaches the generic
                // handler below.
                object[] vIdataIN = (object[])pDataIn;
                object[] vIdataOUT;
                int result = com.Procesar(vIdataIN, out vIdataOUT, out pStError);
                pDataOut = vIdataOUT;
                return result;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Like `ProgramLogin`, transport failures are reported rather than thrown: 0 is
                // returned, `pDataOut` holds a boxed 0 and `pStError` holds the exception text.
                pDataOut = 0;
                pStError = e.Message;
                return 0;
            }
            catch (System.TimeoutException e)
            {
                pDataOut = 0;
                pStError = e.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }


        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        public void Dispose()
        {
            // Nothing is released if `Set_Appserver` was never called.
            if (this.com != null)
            {
                // WCF client proxies implement `IClientChannel`, which gives access to the
                // channel's state and to its `Close` and `Abort` methods.
                System.ServiceModel.IClientChannel channel = (System.ServiceModel.IClientChannel)this.com;
                if (channel.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    // `Close` on a faulted WCF channel throws, so a faulted channel is aborted
                    // instead; any other state closes normally.
                    channel.Abort();
                }
                else { channel.Close(); }
            }
        }

    }
}
