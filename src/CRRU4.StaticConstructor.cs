using System;
using System.Runtime.ExceptionServices;

#region Deklaraktion/Initialisierung für die imortierten C/C++-Funktionen

namespace RRU4DotNet
{
    #region CRRU4.DotNETutils
    /// <summary>
    /// Wrapping-Klasse für DotNETutils-Aufrufe
    /// </summary>
    public partial class CRRU4 : IDisposable
    {
#region static constructor
        /// <summary>
        /// static-Konstruktor für Initialisierung der Callback-Handler
        /// </summary>
        static unsafe CRRU4()
        {
            // This lock object exists before any instance, since the static constructor runs once
            // before first use.
            m_csSearchReaderIP = new object();
            m_pSearchReaderIP = null;
            m_pResultHandlerFoundReaderIP = null;
            m_pResultHandlerSendFactoryDefaultBroadcast = null;
            // These native-facing delegates are created once and kept in static fields, so they
            // stay reachable for the process lifetime. A delegate handed to native code as a
            // function pointer can otherwise be garbage-collected while native code still calls
            // it.
            m_pResultHandlerFoundReaderIPNative = new tDelegateResultHandlerFoundReaderIPNative(ResultHandlerFoundReaderIPNative);
            m_pResultHandlerSendFactoryDefaultBroadcastNative = new tDelegateResultHandlerSendFactoryDefaultBroadcastNative(ResultHandlerSendFactoryDefaultBroadcastNative);
        }// static CRRU4()
#endregion
    }//public partial class CRRU4 : IDisposable
    #endregion
}//namespace RRU4DotNet
#endregion
