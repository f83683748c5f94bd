/*
 * Holds request, response and result data classes: request types derive from RequestModel,
 * response types from ResponseModel, and shared result shapes such as ArenaTeamOfFriendResult,
 * BattleInfo and DistributeResult from BaseModel. Each class has only public fields, an empty
 * constructor and a ToString override. Every field is a reference type or a nullable value type,
 * so a new instance starts with every field null and a caller fills in only what it needs. Some
 * responses nest other shapes: ArenaTeamResponse holds ArenaTeamOfFriendResult entries, and those
 * hold TArenaTeamMember lists. Each ToString builds a labelled dump with one line per field, using
 * a StringBuilder local to the call, so no state is kept between calls.
 */
using System;using System.Collections.Generic;
namespace Realize.Net.Model {
    /// <summary>
    /// Returns a single TArenaTeam. ToString inserts whatever that object's own ToString returns
    /// after the label, or nothing when the field is null, because StringBuilder.Append(object)
    /// appends nothing for a null reference.
    /// </summary>
    public class ArenaTeamCreateResponse : ResponseModel {
        public TArenaTeam TArenaTeam;
        /// <summary>
        /// The empty constructor sets no defaults, so TArenaTeam stays null until a caller or
        /// deserializer assigns it.
        /// </summary>
        public ArenaTeamCreateResponse(){}
        public override string ToString() {
            // The builder is created fresh inside each call, so separate or concurrent ToString
            // calls never share a buffer.
            var  _sb = new System.Text.StringBuilder();
            // The header is a string literal rather than the runtime type name, so renaming the
            // class leaves this text unchanged until it is edited by hand.
            _sb.Append("class ArenaTeamCreateResponse {\n");
            _sb.Append("  TArenaTeam: ").Append(this.TArenaTeam).Append("\n");
            _sb.Append("}\n");
            // With TArenaTeam null the result is three newline-terminated lines: "class
            // ArenaTeamCreateResponse {", "  TArenaTeam: " with nothing after the colon and space,
            // and "}".
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Names the room only by its RoomName string and has no other field.
    /// </summary>
    public class ArenaTeamDeleteRequest : RequestModel {
        public string RoomName;
        public ArenaTeamDeleteRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamDeleteRequest {\n");
            // For RoomName "r1" this line becomes "  RoomName: r1". A null RoomName leaves only
            // the label, the same as an empty string would, so the dump cannot tell the two apart.
            _sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries the same fields as ArenaTeamUpdateRequest below, in the same order, apart from
    /// IsInit, IsFriendRoom and IsPrivate.
    /// </summary>
    public class ArenaTeamLeaveRequest : RequestModel {
        public string Endpoint;
        public string RoomName;
        /// <summary>
        /// The nullable int keeps "not set" apart from 0. In ToString an unset value prints as
        /// nothing, not as "0".
        /// </summary>
        public int?ActorNr;
        public string TicketNumber;
        public int?THeroId;
        /// <summary>
        /// Both the list and any of its entries may be null, because the element type is int?
        /// rather than int.
        /// </summary>
        public List<int?> THeroEquipsId;
        public int?RewardTicket;
        public bool?IsReady;
        public bool?IsAllReady;
        /// <summary>
        /// Ticket and TicketNumber are separate fields, and neither is derived from the other here.
        /// The dump prints both.
        /// </summary>
        public TArenaTicket Ticket;
        public ArenaTeamLeaveRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamLeaveRequest {\n");
            _sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            _sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            // No Append overload takes int?, so ActorNr is boxed to object. A value of 5 prints
            // "5", while null boxes to a null reference and adds nothing, which leaves "  ActorNr:
            // " followed only by the newline.
            _sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            _sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            _sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            // Appending a List uses Object.ToString, which returns the runtime type name (for
            // example "System.Collections.Generic.List`1[System.Nullable`1[System.Int32]]") rather
            // than the ids. Element values never reach this dump.
            _sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            _sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            // A bool? prints "True" or "False" through Boolean.ToString, or nothing when null.
            _sb.Append("  IsReady: ").Append(IsReady).Append("\n");
            _sb.Append("  IsAllReady: ").Append(IsAllReady).Append("\n");
            // The nested ticket contributes the text of its own ToString, placed directly after
            // the label.
            _sb.Append("  Ticket: ").Append(Ticket).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class ArenaTeamLeaveResponse : ResponseModel {
        public TArenaTeam TArenaTeam;
        public ArenaTeamLeaveResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamLeaveResponse {\n");
            _sb.Append("  TArenaTeam: ").Append(this.TArenaTeam).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// One entry of ArenaTeamResponse.FriendTeams. It derives from BaseModel and not from
    /// RequestModel or ResponseModel, so it is used only as nested content.
    /// </summary>
    public class ArenaTeamOfFriendResult : BaseModel {
        public int?MArenaId;
        public int?MGvEQuestRelationId;
        public bool?IsRankBattle;
        public string RoomNumber;
        public string Name;
        public int?Level;
        public int?PvpRank;
        public List<TArenaTeamMember> Members;
        /// <summary>
        /// A DateTime? is appended through DateTime.ToString(), which formats with the current
        /// culture. The same instant can therefore dump differently on machines with different
        /// culture settings.
        /// </summary>
        public System.DateTime?CreateDate;
        public ArenaTeamOfFriendResult(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamOfFriendResult {\n");
            _sb.Append("  MArenaId: ").Append(MArenaId).Append("\n");
            _sb.Append("  MGvEQuestRelationId: ").Append(MGvEQuestRelationId).Append("\n");
            _sb.Append("  IsRankBattle: ").Append(IsRankBattle).Append("\n");
            _sb.Append("  RoomNumber: ").Append(RoomNumber).Append("\n");
            _sb.Append("  Name: ").Append(Name).Append("\n");
            _sb.Append("  Level: ").Append(Level).Append("\n");
            _sb.Append("  PvpRank: ").Append(PvpRank).Append("\n");
            // Like the other list fields, Members prints as its list type name, not as the member
            // entries.
            _sb.Append("  Members: ").Append(Members).Append("\n");
            _sb.Append("  CreateDate: ").Append(CreateDate).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Wraps the list of friend teams and has no other field. A null list and an empty list are
    /// distinct states for callers, but only the null list drops the type-name text from the dump.
    /// </summary>
    public class ArenaTeamResponse : ResponseModel {
        public List<ArenaTeamOfFriendResult> FriendTeams;
        public ArenaTeamResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamResponse {\n");
            _sb.Append("  FriendTeams: ").Append(FriendTeams).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has every field of ArenaTeamLeaveRequest plus IsInit, IsFriendRoom and IsPrivate, all
    /// nullable, so any flag can be left unset.
    /// </summary>
    public class ArenaTeamUpdateRequest : RequestModel {
        public bool?IsInit;
        public string Endpoint;
        public string RoomName;
        public int?ActorNr;
        public string TicketNumber;
        public int?THeroId;
        public List<int?> THeroEquipsId;
        public int?RewardTicket;
        public bool?IsReady;
        public bool?IsAllReady;
        public bool?IsFriendRoom;
        public bool?IsPrivate;
        public TArenaTicket Ticket;
        public ArenaTeamUpdateRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamUpdateRequest {\n");
            // ToString lists the fields in declaration order, starting with IsInit. Keep the two
            // in step when adding or moving fields.
            _sb.Append("  IsInit: ").Append(IsInit).Append("\n");
            _sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            _sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            _sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            _sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            _sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            _sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            _sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            _sb.Append("  IsReady: ").Append(IsReady).Append("\n");
            _sb.Append("  IsAllReady: ").Append(IsAllReady).Append("\n");
            // IsFriendRoom and IsPrivate appear only in this request, not in the leave request, so
            // code shared between the two types cannot read them from a leave request.
            _sb.Append("  IsFriendRoom: ").Append(IsFriendRoom).Append("\n");
            _sb.Append("  IsPrivate: ").Append(IsPrivate).Append("\n");
            _sb.Append("  Ticket: ").Append(Ticket).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Same single-field shape as the create and leave responses, but a distinct type, so one
    /// cannot be assigned to another without copying TArenaTeam across.
    /// </summary>
    public class ArenaTeamUpdateResponse : ResponseModel {
        public TArenaTeam TArenaTeam;
        public ArenaTeamUpdateResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ArenaTeamUpdateResponse {\n");
            _sb.Append("  TArenaTeam: ").Append(this.TArenaTeam).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Describes two sides, A and B. Each side has its own room number string and member list,
    /// alongside the map and battle ids and a nested Info object.
    /// </summary>
    public class BattleInfo : BaseModel {
        public int?MapId;
        public int?BattleId;
        public string ATeamRoomNumber;
        public string BTeamRoomNumber;
        public List<TArenaTeamMember> AMembers;
        public List<TArenaTeamMember> BMembers;
        /// <summary>
        /// The field shares its type's name. C# resolves Info as the field where a value is
        /// expected, which is why ToString's this.Info reads the field; in type positions it
        /// resolves as the type.
        /// </summary>
        public Info Info;
        public BattleInfo(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class BattleInfo {\n");
            _sb.Append("  MapId: ").Append(MapId).Append("\n");
            _sb.Append("  BattleId: ").Append(BattleId).Append("\n");
            _sb.Append("  ATeamRoomNumber: ").Append(ATeamRoomNumber).Append("\n");
            _sb.Append("  BTeamRoomNumber: ").Append(BTeamRoomNumber).Append("\n");
            // AMembers and BMembers each print as their list type name, so the dump does not show
            // how many members either side has.
            _sb.Append("  AMembers: ").Append(AMembers).Append("\n");
            _sb.Append("  BMembers: ").Append(BMembers).Append("\n");
            _sb.Append("  Info: ").Append(this.Info).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// BirthYearMonth is a free-form string, so its format depends entirely on whoever fills it in;
    /// nothing here parses or checks it. CurrentMonthChargingAmount is a nullable int and prints
    /// empty when unset.
    /// </summary>
    public class BirthdateInfoConfirmationResponse : ResponseModel {
        public string BirthYearMonth;
        public int?CurrentMonthChargingAmount;
        public BirthdateInfoConfirmationResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class BirthdateInfoConfirmationResponse {\n");
            _sb.Append("  BirthYearMonth: ").Append(BirthYearMonth).Append("\n");
            _sb.Append("  CurrentMonthChargingAmount: ").Append(CurrentMonthChargingAmount).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The request carries only BirthYearMonth, and the response that follows has the same single
    /// field with the same string type.
    /// </summary>
    public class BirthdateInfoResisterRequest : RequestModel {
        public string BirthYearMonth;
        public BirthdateInfoResisterRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class BirthdateInfoResisterRequest {\n");
            _sb.Append("  BirthYearMonth: ").Append(BirthYearMonth).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The dump for a set value such as "200001" is the header line, "  BirthYearMonth: 200001" and
    /// the closing brace, each ending in a newline.
    /// </summary>
    public class BirthdateInfoResisterResponse : ResponseModel {
        public string BirthYearMonth;
        public BirthdateInfoResisterResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class BirthdateInfoResisterResponse {\n");
            _sb.Append("  BirthYearMonth: ").Append(BirthYearMonth).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns three independent lists, with no count fields. Each list prints as its type name in
    /// ToString, so the dump shows whether each list is null but not what it holds.
    /// </summary>
    public class BoxIndexResponse : ResponseModel {
        public List<THero> THeros;
        public List<TWeapon> TWeapons;
        public List<TAccessory> TAccessorys;
        public BoxIndexResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class BoxIndexResponse {\n");
            _sb.Append("  THeros: ").Append(THeros).Append("\n");
            _sb.Append("  TWeapons: ").Append(TWeapons).Append("\n");
            _sb.Append("  TAccessorys: ").Append(TAccessorys).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The request names a hero only by its nullable id; the matching response returns a whole
    /// THero object.
    /// </summary>
    public class ChangeArenaHeroRequest : RequestModel {
        public int?THeroId;
        public ChangeArenaHeroRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ChangeArenaHeroRequest {\n");
            _sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class ChangeArenaHeroResponse : ResponseModel {
        /// <summary>
        /// The nested THero is printed through its own ToString. A null here leaves the "  THero: "
        /// line otherwise empty.
        /// </summary>
        public THero THero;
        public ChangeArenaHeroResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ChangeArenaHeroResponse {\n");
            _sb.Append("  THero: ").Append(this.THero).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The endpoint and port are separate fields, so a caller has to combine them itself. A null
    /// Port prints as nothing, not as 0.
    /// </summary>
    public class ChatGateResponse : ResponseModel {
        public string Endpoint;
        public int?Port;
        public string PluginName;
        public string RoomName;
        public ChatGateResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ChatGateResponse {\n");
            _sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            _sb.Append("  Port: ").Append(Port).Append("\n");
            _sb.Append("  PluginName: ").Append(PluginName).Append("\n");
            _sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Sends the endpoint and room together with a guild id and a PublicId string. Any of the four
    /// may be left null.
    /// </summary>
    public class ChatIsGuildMemberRequest : RequestModel {
        public string Endpoint;
        public string RoomName;
        public int?GuildId;
        public string PublicId;
        public ChatIsGuildMemberRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ChatIsGuildMemberRequest {\n");
            _sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            _sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            _sb.Append("  GuildId: ").Append(GuildId).Append("\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Holds only a nullable Id. For Id 7, ToString returns "class ChatRemoveRoomRequest {", "  Id:
    /// 7" and "}", each followed by a newline.
    /// </summary>
    public class ChatRemoveRoomRequest : RequestModel {
        public int?Id;
        public ChatRemoveRoomRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class ChatRemoveRoomRequest {\n");
            _sb.Append("  Id: ").Append(Id).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Carries only the PublicId that picks which player's setting is targeted, and no time value.
    /// </summary>
    public class DebugClearPersonalServerTimeRequest : RequestModel {
        public string PublicId;
        public DebugClearPersonalServerTimeRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugClearPersonalServerTimeRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// A nullable int offset. Its unit is not fixed by anything in this class, so callers on both
    /// ends must agree on it. The field matches DebugServerOffsetTimeResponse exactly, but the two
    /// are separate types.
    /// </summary>
    public class DebugPersonalServerOffsetTimeResponse : ResponseModel {
        public int?ServerDateTimeOffset;
        public DebugPersonalServerOffsetTimeResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugPersonalServerOffsetTimeResponse {\n");
            _sb.Append("  ServerDateTimeOffset: ").Append(ServerDateTimeOffset).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The DateTime? is dumped with current-culture formatting, as with CreateDate above.
    /// </summary>
    public class DebugPersonalServerTimeResponse : ResponseModel {
        public System.DateTime?ServerDateTime;
        public DebugPersonalServerTimeResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugPersonalServerTimeResponse {\n");
            _sb.Append("  ServerDateTime: ").Append(ServerDateTime).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The same single offset field as the personal variant, but with no PublicId anywhere in the
    /// pair, so it is not tied to one player.
    /// </summary>
    public class DebugServerOffsetTimeResponse : ResponseModel {
        public int?ServerDateTimeOffset;
        public DebugServerOffsetTimeResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugServerOffsetTimeResponse {\n");
            _sb.Append("  ServerDateTimeOffset: ").Append(ServerDateTimeOffset).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The non-personal counterpart of DebugPersonalServerTimeResponse, with an identical field and
    /// identical dump format apart from the header.
    /// </summary>
    public class DebugServerTimeResponse : ResponseModel {
        public System.DateTime?ServerDateTime;
        public DebugServerTimeResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugServerTimeResponse {\n");
            _sb.Append("  ServerDateTime: ").Append(ServerDateTime).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Pairs a PublicId with an offset. Both are nullable, so the request can be built with either
    /// one missing.
    /// </summary>
    public class DebugUpdatePersonalServerOffsetTimeRequest : RequestModel {
        public string PublicId;
        public int?ServerDateTimeOffset;
        public DebugUpdatePersonalServerOffsetTimeRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugUpdatePersonalServerOffsetTimeRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("  ServerDateTimeOffset: ").Append(ServerDateTimeOffset).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Pairs a PublicId with an absolute DateTime? instead of an offset. The dump prints the
    /// PublicId line before the time line.
    /// </summary>
    public class DebugUpdatePersonalServerTimeRequest : RequestModel {
        public string PublicId;
        public System.DateTime?ServerDateTime;
        public DebugUpdatePersonalServerTimeRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugUpdatePersonalServerTimeRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("  ServerDateTime: ").Append(ServerDateTime).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the offset field only, with no PublicId, unlike the personal update request above.
    /// </summary>
    public class DebugUpdateServerOffsetTimeRequest : RequestModel {
        public int?ServerDateTimeOffset;
        public DebugUpdateServerOffsetTimeRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugUpdateServerOffsetTimeRequest {\n");
            _sb.Append("  ServerDateTimeOffset: ").Append(ServerDateTimeOffset).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has an absolute DateTime? only, with no PublicId. It mirrors
    /// DebugUpdatePersonalServerTimeRequest without the player field.
    /// </summary>
    public class DebugUpdateServerTimeRequest : RequestModel {
        public System.DateTime?ServerDateTime;
        public DebugUpdateServerTimeRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DebugUpdateServerTimeRequest {\n");
            _sb.Append("  ServerDateTime: ").Append(ServerDateTime).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Groups hero, weapon, accessory and stack-item lists in two sets, plain and InBox-prefixed.
    /// Two currency fields also appear as plain and InBox-prefixed pairs, next to inbox entries,
    /// box counts and new item ids. ToString prints all eighteen fields in declaration order.
    /// </summary>
    public class DistributeResult : BaseModel {
        public List<THero> Heroes;
        public List<TWeapon> Weapons;
        public List<TAccessory> Accessories;
        public List<TStackItem> StackItems;
        public List<THero> InBoxHeroes;
        public List<TWeapon> InBoxWeapons;
        public List<TAccessory> InBoxAccessories;
        public List<TStackItem> InBoxStackItems;
        /// <summary>
        /// The InBox currency counts are separate fields from ManaJewel and InGameMoney below;
        /// nothing in this class adds one to the other.
        /// </summary>
        public int?InBoxManaJewel;
        public int?InBoxInGameMoney;
        public int?ManaJewel;
        public int?InGameMoney;
        public List<TInbox> Inboxes;
        /// <summary>
        /// A nullable count: null and 0 both end up distinct in memory, but only 0 prints a digit
        /// in the dump.
        /// </summary>
        public int?UnReceiptedCount;
        public int?HeroBoxCount;
        public int?WeaponBoxCount;
        public int?AccessoryBoxCount;
        /// <summary>
        /// Ids are int?, so the list can contain null entries. Like every list here, it dumps as
        /// its type name.
        /// </summary>
        public List<int?> NewItemIds;
        public DistributeResult(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class DistributeResult {\n");
            _sb.Append("  Heroes: ").Append(Heroes).Append("\n");
            _sb.Append("  Weapons: ").Append(Weapons).Append("\n");
            _sb.Append("  Accessories: ").Append(Accessories).Append("\n");
            _sb.Append("  StackItems: ").Append(StackItems).Append("\n");
            _sb.Append("  InBoxHeroes: ").Append(InBoxHeroes).Append("\n");
            _sb.Append("  InBoxWeapons: ").Append(InBoxWeapons).Append("\n");
            _sb.Append("  InBoxAccessories: ").Append(InBoxAccessories).Append("\n");
            _sb.Append("  InBoxStackItems: ").Append(InBoxStackItems).Append("\n");
            _sb.Append("  InBoxManaJewel: ").Append(InBoxManaJewel).Append("\n");
            _sb.Append("  InBoxInGameMoney: ").Append(InBoxInGameMoney).Append("\n");
            _sb.Append("  ManaJewel: ").Append(ManaJewel).Append("\n");
            _sb.Append("  InGameMoney: ").Append(InGameMoney).Append("\n");
            _sb.Append("  Inboxes: ").Append(Inboxes).Append("\n");
            _sb.Append("  UnReceiptedCount: ").Append(UnReceiptedCount).Append("\n");
            _sb.Append("  HeroBoxCount: ").Append(HeroBoxCount).Append("\n");
            _sb.Append("  WeaponBoxCount: ").Append(WeaponBoxCount).Append("\n");
            _sb.Append("  AccessoryBoxCount: ").Append(AccessoryBoxCount).Append("\n");
            _sb.Append("  NewItemIds: ").Append(NewItemIds).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The lookup key is a single string. A null key is not rejected here, because the class does
    /// no validation.
    /// </summary>
    public class FindOnMemoryCacheRequest : RequestModel {
        public string CacheKey;
        public FindOnMemoryCacheRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FindOnMemoryCacheRequest {\n");
            _sb.Append("  CacheKey: ").Append(CacheKey).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class FindOnMemoryCacheResponse : ResponseModel {
        /// <summary>
        /// The payload is typed object, so ToString uses the runtime type's override: a string
        /// prints itself, a boxed int prints its digits, a list prints its type name and null
        /// prints nothing.
        /// </summary>
        public object Obj;
        public FindOnMemoryCacheResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FindOnMemoryCacheResponse {\n");
            _sb.Append("  Obj: ").Append(Obj).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Has the same fields as FriendEntryRequest apart from Tags, in the same order.
    /// </summary>
    public class FriendAbsolveRequest : RequestModel {
        public string PublicId;
        public bool?IsFriendFirst;
        public int?FollowScene;
        public int?Page;
        public FriendAbsolveRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendAbsolveRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("  IsFriendFirst: ").Append(IsFriendFirst).Append("\n");
            _sb.Append("  FollowScene: ").Append(FollowScene).Append("\n");
            _sb.Append("  Page: ").Append(Page).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The four lists match FriendEntryResponse field for field. They are separate types, so a
    /// handler for one will not accept the other.
    /// </summary>
    public class FriendAbsolveResponse : ResponseModel {
        public List<TPublicInfo> Follows;
        public List<TPublicInfo> Followers;
        public List<TPublicInfo> FollowersIsNew;
        public List<TPublicInfo> TPublicInfos;
        public FriendAbsolveResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendAbsolveResponse {\n");
            _sb.Append("  Follows: ").Append(Follows).Append("\n");
            _sb.Append("  Followers: ").Append(Followers).Append("\n");
            _sb.Append("  FollowersIsNew: ").Append(FollowersIsNew).Append("\n");
            _sb.Append("  TPublicInfos: ").Append(TPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Only a nullable page number. An unset Page prints as nothing and is sent as null, not as 0.
    /// </summary>
    public class FriendActiveFriendsRequest : RequestModel {
        public int?Page;
        public FriendActiveFriendsRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendActiveFriendsRequest {\n");
            _sb.Append("  Page: ").Append(Page).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// A single list of TPublicInfo, which dumps as its type name.
    /// </summary>
    public class FriendActiveFriendsResponse : ResponseModel {
        public List<TPublicInfo> TPublicInfos;
        public FriendActiveFriendsResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendActiveFriendsResponse {\n");
            _sb.Append("  TPublicInfos: ").Append(TPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    public class FriendEntryRequest : RequestModel {
        public string PublicId;
        /// <summary>
        /// Tags is a list of nullable ints, so both the list and its entries can be null. It is the
        /// only field FriendEntryRequest has beyond FriendAbsolveRequest.
        /// </summary>
        public List<int?> Tags;
        public bool?IsFriendFirst;
        public int?FollowScene;
        public int?Page;
        public FriendEntryRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendEntryRequest {\n");
            _sb.Append("  PublicId: ").Append(PublicId).Append("\n");
            _sb.Append("  Tags: ").Append(Tags).Append("\n");
            _sb.Append("  IsFriendFirst: ").Append(IsFriendFirst).Append("\n");
            _sb.Append("  FollowScene: ").Append(FollowScene).Append("\n");
            _sb.Append("  Page: ").Append(Page).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Shaped exactly like FriendAbsolveResponse, with four TPublicInfo lists in the same order.
    /// </summary>
    public class FriendEntryResponse : ResponseModel {
        public List<TPublicInfo> Follows;
        public List<TPublicInfo> Followers;
        public List<TPublicInfo> FollowersIsNew;
        public List<TPublicInfo> TPublicInfos;
        public FriendEntryResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendEntryResponse {\n");
            _sb.Append("  Follows: ").Append(Follows).Append("\n");
            _sb.Append("  Followers: ").Append(Followers).Append("\n");
            _sb.Append("  FollowersIsNew: ").Append(FollowersIsNew).Append("\n");
            _sb.Append("  TPublicInfos: ").Append(TPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Its three fields are identical to FriendFollowsRequest's, and only the class name and the
    /// dump header differ.
    /// </summary>
    public class FriendFollowersRequest : RequestModel {
        public bool?IsFriendFirst;
        public int?FollowScene;
        public int?Page;
        public FriendFollowersRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendFollowersRequest {\n");
            _sb.Append("  IsFriendFirst: ").Append(IsFriendFirst).Append("\n");
            _sb.Append("  FollowScene: ").Append(FollowScene).Append("\n");
            _sb.Append("  Page: ").Append(Page).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Unlike FriendFollowsResponse, it returns two lists, with a separate list for the IsNew
    /// followers.
    /// </summary>
    public class FriendFollowersResponse : ResponseModel {
        public List<TPublicInfo> FollowersTPublicInfos;
        public List<TPublicInfo> FollowersIsNewTPublicInfos;
        public FriendFollowersResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendFollowersResponse {\n");
            _sb.Append("  FollowersTPublicInfos: ").Append(FollowersTPublicInfos).Append("\n");
            _sb.Append("  FollowersIsNewTPublicInfos: ").Append(FollowersIsNewTPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// The same three nullable fields as FriendFollowersRequest. The response shape differs, not
    /// the request.
    /// </summary>
    public class FriendFollowsRequest : RequestModel {
        public bool?IsFriendFirst;
        public int?FollowScene;
        public int?Page;
        public FriendFollowsRequest(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendFollowsRequest {\n");
            _sb.Append("  IsFriendFirst: ").Append(IsFriendFirst).Append("\n");
            _sb.Append("  FollowScene: ").Append(FollowScene).Append("\n");
            _sb.Append("  Page: ").Append(Page).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
    /// <summary>
    /// Returns a single TPublicInfo list, compared with the two lists that FriendFollowersResponse
    /// returns.
    /// </summary>
    public class FriendFollowsResponse : ResponseModel {
        public List<TPublicInfo> TPublicInfos;
        public FriendFollowsResponse(){}
        public override string ToString() {
            var  _sb = new System.Text.StringBuilder();
            _sb.Append("class FriendFollowsResponse {\n");
            // As with every list field in these dumps, only the type name is printed, never the
            // TPublicInfo entries.
            _sb.Append("  TPublicInfos: ").Append(TPublicInfos).Append("\n");
            _sb.Append("}\n");
            return _sb.ToString();
        }
    }
}
