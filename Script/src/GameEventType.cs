/*
 * Maps the names the game systems use to event numbers as compile-time constants, so each value is
 * copied into the code that reads it, and changing a number means rebuilding those callers.
 */
namespace sanguoprotocol
{
    /// <summary>
    /// Game event types under the names the systems use. Where EGameEvent lists the event, the
    /// number is EGameEvent's. The rest, which EGameEvent does not name (events the client sends,
    /// the money state and unfinished lottery events, the festival game states), take the
    /// client's own numbers from 1001.
    /// </summary>
    public class GameEventType
    {
        /// <summary>
        /// These nineteen take their values from EGameEvent, so renumbering that enum moves them
        /// with it once the callers are rebuilt.
        /// </summary>
        public const int GET_CARD = (int)EGameEvent.GE_Card;
        public const int FriendReq = (int)EGameEvent.GE_FriendReq;
        public const int FriendRemove = (int)EGameEvent.GE_FriendRemove;
        public const int FriendSendGift = (int)EGameEvent.GE_FriendSendGift;
        public const int EGE_TYPE_MSG_BOX = (int)EGameEvent.GE_PopMessageBox;
        public const int GE_REPEAT_BET = (int)EGameEvent.GE_RepeatBattle;
        public const int LotteryShopNotOpen = (int)EGameEvent.GE_MIXER_LOTTERY_NOT_OPEN;
        public const int BuyWeaponLotteryCardNotAchieve = (int)EGameEvent.GE_MIXER_LOTTERY_NOT_MATCH_CARD;
        public const int SheetLotteryNotOpen = (int)EGameEvent.GE_SHEET_LOTTERY_NOT_OPEN;
        public const int SheetLotteryResNotEnough = (int)EGameEvent.GE_SHEET_LOTTERY_NOT_ENOUGH_RES;
        public const int HolidayNotOpen = (int)EGameEvent.GE_HOLIDAY_ACTIVITY_NOT_OPEN;
        public const int HolidayChallengeNotOpen = (int)EGameEvent.GE_HOLIDAY_CHALLENGE_COUNT_NOT_ENOUGH;
        public const int HolidayLevelNotOpen = (int)EGameEvent.GE_HOLIDAY_CHALLENGE_LEVEL_NOT_OPEN;
        public const int HolidayChallengeCountTooMany = (int)EGameEvent.GE_HOLIDAY_CHALLENGE_BUY_COUNT_LIMIT;
        public const int HolidayChallengeResNotEnough = (int)EGameEvent.GE_HOLIDAY_CHALLENGE_BUY_COUNT_RES_LIMIT;
        public const int HolidayGiftEvent = (int)EGameEvent.GE_HOLIDAY_GIFTBOX_INVALID;
        public const int HolidayChallengeCountUpdate = (int)EGameEvent.GE_HOLIDAY_CHALLENGE_COUNT;
        public const int DECOMPOSE_USELESS = (int)EGameEvent.GE_AVATAR_DECOMPOSE;
        public const int GET_CARD_AVATAR = (int)EGameEvent.GE_AVATAR_ADD;

        /// <summary>
        /// The client's own numbers run from 1001 to 1016 with no gaps, so the next free one is
        /// 1017. Nothing checks them against EGameEvent's numbers, so a new one must be chosen so
        /// it does not clash with any event above.
        /// </summary>
        public const int COMPOUND = 1001;
        public const int COST_MONEY = 1002;
        public const int GET_LOTTERY_TARGET_LOST = 1003;
        public const int UCT_TOPLISTQUERY = 1004;
        public const int FriendReqEffect = 1005;
        public const int FriendRefuse = 1006;
        public const int FriendRecSkill = 1007;
        public const int FriendQueryReq = 1008;
        public const int FriendDetailInfo = 1009;
        public const int EVENT_REQ_KUNGFU_INFO = 1010;
        public const int EVENT_REQ_OPEN_LOBBYUI = 1011;
        public const int EVENT_REQ_OPEN_BUZHENUI = 1012;
        public const int EVENT_REQ_KUNGFU_BUZHEN_FINISH = 1013;
        /// <summary>
        /// The three festival game states come last, as 1014 to 1016.
        /// </summary>
        public const int GE_INIT_FESTIVALGAME = 1014;
        public const int GE_RATE_FESTIVALGAME = 1015;
        public const int GE_CLOSERED_FESTIVALGAME = 1016;
    }
}
