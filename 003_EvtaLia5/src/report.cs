/*
 * Event data pairing a report ID byte with its buffer; the constructor stores the array reference
 * without copying.
 */
using System;
using System.Timers;
using KnxCommunication;

namespace EvtaLia._5
{
    public class report : EventArgs
    {
        public readonly byte reportID;
        public readonly byte[] reportBuff;
        public report(byte id, byte[] arrayBuff)
        {
            reportID = id;
            reportBuff = arrayBuff;
        }
    }
}
