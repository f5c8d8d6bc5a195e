/*
 * Holds plain shared fields: an index, a type code, a physical address string defaulting to
 * "15.15.255", and two initially empty lists.
 */
using System;
using System.Collections.Generic;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    public class Common
    {
        public long DIndex;

        public int Type;

        public string strPhysicalAddress = "15.15.255";

        public List<object[]> curTempList = new List<object[]>();

        public List<PicInfo> picInfos = new List<PicInfo>();
    }
}
