// The fields of GuildApi's and UserApi's models that the guild screens send and read.
using System.Collections.Generic;
namespace Realize.Net.Model {
    public partial class GuildInfoResponse {
        public TGuild TGuild;
    }
    public partial class GuildJoinAddRequest {
        public int? TGuildId;
        public string Comment;
    }
    public partial class GuildSearchGuildRequest {
        public string Name;
    }
    public partial class GuildSearchGuildResponse {
        public List<TGuild> TGuilds;
    }
    public partial class GuildSearchRecruitingGuildResponse {
        public List<TGuild> TGuilds;
    }
    public partial class UserOtherPlayerStatusRequest {
        public string PublicId;
    }
    public partial class UserOtherPlayerStatusResponse {
        public TPublicInfo TPublicInfo;
    }
}
