namespace Realize.Net.Model {
    /// <summary>Base of every request body that ApiClient sends as JSON.</summary>
    public class RequestModel : BaseModel {
    }
}
