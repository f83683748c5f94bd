using System;
using Realize.Net.Model;

namespace Assets.Game.ChatData
{
    /// <summary>
    /// One chat entry as a chat item shows it; a recruiting post carries its guild.
    /// </summary>
    public class ChatData
    {
        public string publicId;
        public string name;
        public string text;
        public DateTime datetime;
        public TGuild tGuild;
    }
}
