using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// One banned-word entry, as carried in PhotonConfigsResponse.NGWords.
    /// </summary>
    public class MNGWord : BaseModel
    {
        
        public int? Id;

        public string NGWord;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null NGWord leaves the value after its label blank.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MNGWord {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  NGWord: ").Append(NGWord).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
