/*
 * An enum with one member and an explicit value, so casting the int 109 yields AVL09.
 */
namespace BELROVEL.Model
{
    public enum ProductType
    {
        AVL09 = 109
    }
}
