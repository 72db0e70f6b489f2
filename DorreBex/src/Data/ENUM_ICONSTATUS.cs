/*
 * Icon states numbered from zero in declared order, so OFFLINE equals 4.
 */
namespace DorreBex.Data
{
    public enum ENUM_ICONSTATUS
    {
        NORMAL = 0,
        EVENT,
        DISABLED,
        ONLINE,
        OFFLINE,
    };
}
