/*
 * Device brand codes, with 100 marking an unknown brand.
 */
namespace Platforms.DouYin
{
    public enum EDeviceType
    {
        Xiaomi = 0,
        Huawei = 1,
        Honor = 2,
        Oppo = 3,
        Vivo = 4,
        OnePlus = 5,
        Unkown = 100,
    }
}
