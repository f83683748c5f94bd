/*
 * Box kinds for hero, weapon or accessory items; None is 0.
 */
namespace Realize.Api.Models.Enums
{
    public enum BoxType 
    {
        None = 0,
        Hero = 1,
        Weapon = 2,
        Accessory = 3,
    }
}
