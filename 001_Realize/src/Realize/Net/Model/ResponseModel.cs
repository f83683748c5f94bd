namespace Realize.Net.Model {
    /// <summary>Base of every response body that ApiClient reads from JSON.</summary>
    public class ResponseModel : BaseModel {
    }
}
