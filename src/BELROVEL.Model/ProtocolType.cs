/*
 * Tags which frame kind a StandardProtocol carries. Values are pinned explicitly from 0 through 5.
 */
namespace BELROVEL.Model
{
    public enum ProtocolType 
    {
        DollarDollar = 0,
        DollarT = 1,
        TT = 2,
        DollarD = 3,
        DD = 4,
        DollarP = 5
    }
}
