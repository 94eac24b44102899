/*
 * Declares the callback signature that tempdata raises, passing itself.
 */
using BELROVEL.Model;

namespace BELROVEL.Model
{
    public delegate void TempDataHandler(tempdata _temp);
}
