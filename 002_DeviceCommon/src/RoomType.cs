/*
 * Declares a generic queue-change delegate and a floor-or-room enumeration.
 */
using System . Collections . Generic;
using System . Linq;
using System . Text;

namespace DeviceCommon
{
    public delegate void QueueChangedEventHandler<T> ( object sender , object p1 ) ;
    public enum RoomType { FLOOR , ROOM } ;
}
