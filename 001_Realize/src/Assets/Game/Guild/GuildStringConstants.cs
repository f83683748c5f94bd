/*
 * Holds the Japanese display text for the guild screens as static read-only strings: popup titles
 * and messages, button labels, chat template sentences, chat sender labels and a table of guild
 * style names. GetGuildStyleText is the only logic. It maps a 1-based style number onto
 * GUILD_STYLE_TEXTS and returns an empty string for any number outside that table. Every member is
 * static, so callers read them from the type and never need an instance.
 */
using UnityEngine;

namespace Assets.Game.Guild
{
    /// <summary>
    /// Although it derives from MonoBehaviour, every member is static, so nothing here depends on
    /// an attached component or its lifecycle.
    /// </summary>
    public class GuildStringConstants : MonoBehaviour
    {
        /// <summary>
        /// Turns a 1-based style number into its label by subtracting one before indexing. Style 1
        /// yields the first entry, the unset label, and style 10 yields the last. The valid range
        /// follows GUILD_STYLE_TEXTS.Length, so adding entries to the table widens it with no
        /// change to this method. Reordering the table changes which label each stored number
        /// shows.
        /// </summary>
        public static string GetGuildStyleText(int style)
        {
            // Rejects zero, negatives and anything past the table. With 10 entries, style 11 makes
            // the check 10 < 11 true, so the method returns empty instead of throwing
            // IndexOutOfRangeException.
            if (style <= 0 || GUILD_STYLE_TEXTS.Length < style)
            {
                // エラーだと思われる
                return string.Empty;
            }
            // style - 1 cannot go out of range here, because the guard above limits style to
            // 1..Length. For example, style 4 reads index 3.
            return GUILD_STYLE_TEXTS[style - 1];
        }

        /// ギルド画面共通
        public static readonly string POPUP_GUILD_TITLE = "ギルド";
        public static readonly string POPUP_GUILD_BANISHED_MSG = "ギルドから追放されました。";

        /// ギルド設立関連
        public static readonly string POPUP_GUILD_MAKE_TITLE = "ギルド設立";
        /// <summary>
        /// Confirmation texts (CHECK, CONFIRM) are phrased as questions, and the others report a
        /// finished action in the past tense. So each guild action below has a prompt string and a
        /// result string.
        /// </summary>
        public static readonly string POPUP_GUILD_MAKE_DETAIL_SUCCESS = "ギルドを設立しました。";
        public static readonly string POPUP_GUILD_NONE_GUILD_NAME = "ギルド名を入力してください。";

        ///ギルド所属ランク不足
        public static readonly string POPUP_GUILD_LESS_ARENA_RANK_TITLE = "ギルド設立エラー";
        /// <summary>
        /// Error text for founding a guild without the required arena rank. The required rank
        /// itself is not stored in this class.
        /// </summary>
        public static readonly string POPUP_GUILD_LESS_ARENA_RANK_MSG = "アリーナランクが条件を満たしていません。";

        /// ギルド参加に必要な定数
        public static readonly string POPUP_GUILD_JOIN_TITLE = "ギルド参加";
        public static readonly string POPUP_GUILD_JOIN_DETAIL_SUCCESS = "ギルドに参加しました。";

        /// ギルド参加申請(ギルド参加)
        public static readonly string POPUP_GUILD_JOIN_REQUEST_TITLE = "ギルド参加申請";
        public static readonly string POPUP_GUILD_JOIN_REQUEST_DETAIL_SUCCESS = "ギルドに参加申請を送りました。";
        /// <summary>
        /// From here on, each request action has four strings: a confirmation title and its
        /// question, then a result title and a past-tense message.
        /// </summary>
        public static readonly string POPUP_GUILD_JOIN_APPROVAL_CHECK_TITLE = "参加申請承認確認";
        public static readonly string POPUP_GUILD_JOIN_APPROVAL_CHECK_MSG = "参加申請を承認しますか？";
        public static readonly string POPUP_GUILD_JOIN_APPROVAL_TITLE = "参加申請承認";
        public static readonly string POPUP_GUILD_JOIN_APPROVAL_MSG = "参加申請を承認しました。";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_CHECK_TITLE = "参加申請拒否確認";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_CHECK_MSG = "参加申請を拒否しますか？";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_TITLE = "参加申請拒否";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_MSG = "参加申請を拒否しました。";

        ///参加申請削除
        public static readonly string POPUP_GUILD_JOIN_REMOVE_TITLE = "参加申請取り下げ";
        /// <summary>
        /// \n is a literal line break, so this message shows on two lines. The other multi-line
        /// confirm messages below use the same pattern.
        /// </summary>
        public static readonly string POPUP_GUILD_JOIN_REMOVE_CONFIRM_MSG = "参加申請を取り下げます。\nよろしいですか？";
        public static readonly string POPUP_GUILD_JOIN_REMOVE_MSG = "参加申請を取り下げました。";
        /// <summary>
        /// The ALL variants cover withdrawing or refusing every pending join request in one step,
        /// each with its own confirm and result pair.
        /// </summary>
        public static readonly string POPUP_GUILD_JOIN_REMOVE_ALL_CHECK_TITLE = "参加申請一括取り下げ確認";
        public static readonly string POPUP_GUILD_JOIN_REMOVE_ALL_CHECK_MSG = "すべての参加申請を取り下げますか？";
        public static readonly string POPUP_GUILD_JOIN_REMOVE_ALL_TITLE = "参加申請一括取り下げ";
        public static readonly string POPUP_GUILD_JOIN_REMOVE_ALL_MSG = "すべての参加申請を取り下げました。";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_ALL_CHECK_TITLE = "参加申請一括拒否確認";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_ALL_CHECK_MSG = "すべての参加申請を拒否しますか？";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_ALL_TITLE = "参加申請一括拒否";
        public static readonly string POPUP_GUILD_JOIN_REFUSE_ALL_MSG = "すべての参加申請を拒否しました。";

        /// ギルド勧誘
        public static readonly string POPUP_GUILD_INVITE_REQUEST_CHECK_TITLE = "勧誘確認";
        public static readonly string POPUP_GUILD_INVITE_REQUEST_CHECK_MSG = "ギルドに勧誘しますか？";
        public static readonly string POPUP_GUILD_INVITE_REQUEST_TITLE = "勧誘";
        public static readonly string POPUP_GUILD_INVITE_REQUEST_DETAIL_SUCCESS = "ギルドに勧誘しました。";
        public static readonly string POPUP_GUILD_INVITE_APPROVAL_CHECK_TITLE = "勧誘承認確認";
        public static readonly string POPUP_GUILD_INVITE_APPROVAL_CHECK_MSG = "勧誘を承認しますか？";
        public static readonly string POPUP_GUILD_INVITE_APPROVAL_TITLE = "勧誘承認";
        public static readonly string POPUP_GUILD_INVITE_APPROVAL_MSG = "勧誘を承認しました。";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_CHECK_TITLE = "勧誘拒否確認";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_CHECK_MSG = "勧誘を拒否しますか？";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_TITLE = "勧誘拒否";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_MSG = "勧誘を拒否しました。";

        ///勧誘削除
        public static readonly string POPUP_GUILD_INVITE_REMOVE_TITLE = "勧誘取り下げ";
        public static readonly string POPUP_GUILD_INVITE_REMOVE_MSG = "勧誘を取り下げました。";
        /// <summary>
        /// Bulk counterparts of the single invite removal and refusal strings above, in the same
        /// confirm-then-result order.
        /// </summary>
        public static readonly string POPUP_GUILD_INVITE_REMOVE_ALL_CHECK_TITLE = "勧誘一括取り下げ確認";
        public static readonly string POPUP_GUILD_INVITE_REMOVE_ALL_CHECK_MSG = "すべての勧誘を取り下げますか？";
        public static readonly string POPUP_GUILD_INVITE_REMOVE_ALL_TITLE = "勧誘一括取り下げ";
        public static readonly string POPUP_GUILD_INVITE_REMOVE_ALL_MSG = "すべての勧誘を取り下げました。";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_ALL_CHECK_TITLE = "勧誘一括拒否確認";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_ALL_CHECK_MSG = "すべての勧誘を拒否しますか？";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_ALL_TITLE = "勧誘一括拒否";
        public static readonly string POPUP_GUILD_INVITE_REFUSE_ALL_MSG = "すべての勧誘を拒否しました。";

        /// 勧誘申請済み・参加申請済みフラグ
        public static readonly string INVITED_BUTTON_MSG = "勧誘申請済み";
        /// <summary>
        /// Button labels for the state after an invite or join request is sent, or once no more can
        /// be sent. The limit that triggers the "over" labels is not stored in this class.
        /// </summary>
        public static readonly string INVITE_OVER_BUTTON_MSG = "これ以上勧誘できません";
        public static readonly string JOINED_BUTTON_MSG = "参加申請済み";
        public static readonly string JOIN_OVER_BUTTON_MSG = "これ以上申請できません";

        /// ギルドメンバー専用
        ///ギルド追放
        public static readonly string POPUP_GUILD_EXPEL_TITLE = "メンバー追放";
        public static readonly string POPUP_GUILD_EXPEL_DETAIL_SUCCESS = "追放しました。";

        /// ギルドマスター専用
        public static readonly string POPUP_GUILD_SUBMASTER_TITLE = "サブマスター";
        public static readonly string POPUP_GUILD_SUBMASTER_DETAIL_TRUE_SUCCESS = "サブマスターに任命しました。";
        public static readonly string POPUP_GUILD_SUBMASTER_DETAIL_FALSE_SUCCESS = "サブマスターを解除しました。";
        public static readonly string POPUP_GUILD_MASTERCHANGE_TITLE = "マスター権限移譲";
        public static readonly string POPUP_GUILD_MASTERCHANGE_DETAIL_SUCCESS = "マスター権限を移譲しました。";

        /// ギルド検索
        public static readonly string POPUP_GUILD_SEARCH_TITLE = "ギルド検索";
        /// <summary>
        /// The detail text repeats the title text exactly.
        /// </summary>
        public static readonly string POPUP_GUILD_SEARCH_DETAIL = "ギルド検索";

        ///ギルド招待・ギルド加入確認
        public static readonly string POPUP_INVITE_TITLE = "参加申請確認";
        /// <summary>
        /// Despite the INVITE name, this text asks the user to confirm sending a join request to a
        /// guild.
        /// </summary>
        public static readonly string POPUP_INVITE_MSG = "ギルドへ参加申請します。\n本当によろしいですか？";

        ///ギルド脱退
        public static readonly string POPUP_GUILD_QUIT_TITLE = "ギルド脱退";
        public static readonly string POPUP_GUILD_QUIT_DETAIL_CONFIRM = "ギルドを脱退します。\n本当によろしいですか？";
        public static readonly string POPUP_GUILD_QUIT_DETAIL_SUCCESS = "ギルドを脱退しました。";

        /// 解散確認
        public static readonly string POPUP_DISSOLVE_TITLE = "解散確認";
        public static readonly string POPUP_DISSOLVE_MSG = "ギルドを解散します。\n本当によろしいですか？";

        /// 追放確認
        public static readonly string POPUP_EXILE_TITLE = "追放確認";
        public static readonly string POPUP_EXILE_MSG = "このプレイヤーをギルドから追放します。\n本当によろしいですか？";

        /// ギルド解散完了
        public static readonly string POPUP_DISSOLVE_FINISH_TITLE = "解散完了";
        public static readonly string POPUP_DISSOLVE_FINISH_MSG = "ギルドが解散されました。";

        /// ChatGateApi実行エラー
        public static readonly string POPUP_CHAT_GATE_TITLE = "ChatGateApi接続";
        public static readonly string POPUP_CHAT_GATE_FAILED = "ChatGateApi実行に失敗しました。";

        /// ギルドチャット削除確認/通報確認/通報完了
        public static readonly string POPUP_GUILD_CHAT_DELETE_CHECK_TITLE = "削除確認";
        public static readonly string POPUP_GUILD_CHAT_DELETE_CHECK_MSG = "このチャットを削除しますか？";
        public static readonly string POPUP_GUILD_CHAT_REPORT_CHECK_TITLE = "通報確認";
        public static readonly string POPUP_GUILD_CHAT_REPORT_CHECK_MSG = "このチャットを通報しますか？";
        public static readonly string POPUP_GUILD_CHAT_REPORT_CHECK_MSG_FINISH = "チャットを通報しました。";

        /// ギルドチャットテンプレート
        public static readonly string CHAT_JOIN_REQUEST_TEXT = "ギルドに入りたいです！";
        /// <summary>
        /// Ready-made chat sentences for asking to join, inviting a player and advertising open
        /// group membership.
        /// </summary>
        public static readonly string CHAT_INVITE_REQUEST_TEXT = "ギルドに入りませんか？";
        public static readonly string CHAT_INVITE_GUILD_TEXT = "グループ参加募集中です！";

        public static readonly string CHAT_INFOMATION_NAME = "ルミナ（運営）";
        /// <summary>
        /// Sender label of a single dash, distinct from the fixed name on the line above.
        /// </summary>
        public static readonly string CHAT_UNKNOWN_NAME = "-";

        /// 任命ポップアップタイトル・ボタンテキスト
        public static readonly string POPUP_GUILD_APPOINTMENT_TEXT_MASTER = "権限移譲確認";
        /// <summary>
        /// Appointment popup labels cover confirming a master transfer, confirming a submaster
        /// appointment, removing a submaster, and the case where the submaster cap blocks a new
        /// appointment.
        /// </summary>
        public static readonly string POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_ON = "任命確認";
        public static readonly string POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_OFF = "サブマスターを解除";
        public static readonly string POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_LIMIT = "上限のため任命不可";

        /// ギルド設備
        public static readonly string POPUP_GUILD_FACILITY_TITLE = "設備";
        /// <summary>
        /// Buying and upgrading a facility are each reported as master-only, and a separate message
        /// covers an upgrade that has hit its cap.
        /// </summary>
        public static readonly string POPUP_GUILD_FACILITY_BUY_MASTER_ONLY = "設備の購入は\nギルドマスターのみ可能です。";
        public static readonly string POPUP_GUILD_FACILITY_LVUP_MASTER_ONLY = "設備の強化は\nギルドマスターのみ可能です。";
        public static readonly string POPUP_GUILD_FACILITY_LVUP_LIMIT = "これ以上強化できません。";

        /// Photon接続失敗エラー
        public static readonly string POPUP_GUILD_PHOTON_FAILED_MSG = "Photon接続に失敗したため、\nギルドを表示できません。";

        /// ギルドスタイル表示用配列
        public static readonly string[] GUILD_STYLE_TEXTS = new string[]
        {
            "未設定",
            "アリーナ優先",
            "共闘優先",
            "マルチ優先",
            "ガッツリ",
            "マッタリ",
            "トーク多め",
            "朝中心",
            "昼中心",
            "夜中心",
        };

        /// <summary>
        /// Key string matched by its exact text. Editing the value changes which stored entry it
        /// refers to, and any entry saved under the current text is left behind.
        /// </summary>
        public static readonly string PREF_KEYS_GUILD_CHAT_READ_ID = "guid_read_id";
    }
}
