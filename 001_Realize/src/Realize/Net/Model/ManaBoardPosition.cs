using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// One board coordinate. X and Y are each nullable, so either can be missing on its own.
    /// </summary>
    public class ManaBoardPosition : BaseModel
    {
        
        public int? X;

        public int? Y;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardPosition {\n");
            sb.Append("  X: ").Append(X).Append("\n");
            sb.Append("  Y: ").Append(Y).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
