namespace Realize.Net.Model
{
    /// <summary>
    /// 基本モデルクラス
    /// </summary>
    public class BaseModel
    {
        /// <summary>
        /// Initializes a new instance of the BaseModel class
        /// </summary>
        public BaseModel()
        {

        }
    }
}
