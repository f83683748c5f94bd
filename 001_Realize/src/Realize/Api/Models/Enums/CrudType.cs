/*
 * CRUD kinds numbered 1 to 4, so the default value 0 matches no member.
 */
namespace Realize.Api.Models.Enums
{
    /// <summary>
    /// CRUDの種類
    /// </summary>
    public enum CrudType
    {
        Create = 1,
        Read = 2,
        Update = 3,
        Delete = 4,
    }
}
