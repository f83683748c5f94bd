/*
 * Four directions numbered 1 to 4 after None, which is 0.
 */
namespace Realize.Api.Models.Enums
{
    public enum DirectionType
    {
        None    = 0,           
        Up      ,
        Down    ,
        Left    ,
        Right   ,
    }
}
