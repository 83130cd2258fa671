/*
 * These are the classes LitJson fills from the credit server's replies: Receive holds code and
 * msg, Receive<T> adds the typed data, and each endpoint's nested DataReceive picks the base that
 * fits. Endpoints whose data no shown code reads inherit plain Receive, so only code and msg come
 * through for them. Types are shared where replies share a shape, e.g. CoinData for the withdraw
 * and exchange replies and Mission_Submit.Record for both submit and query replies. Numeric types
 * differ for the same quantity: coin is int in UserData, while current_coin is long in CoinData.
 */
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Reply shapes of the credit server, one container per endpoint. Every reply is
    /// {code, msg, data}; code 0 is success and msg is URL-escaped. Field names are the server's.
    /// </summary>
    public static class CreditHttpPortData
    {
        // For replies whose data nobody reads.
        public class Receive
        {
            /// <summary>
            /// Callers must check this, since Send passes on any reply with a body, error or not.
            /// </summary>
            public int code;
            public string msg;
        }

        public class Receive<T> : Receive
        {
            /// <summary>
            /// Named data to match the server's key; T fixes how the payload is read.
            /// </summary>
            public T data;
        }

        public class UserData
        {
            public string id;
            /// <summary>
            /// Fed to CreditLocalData.SetPtCount, which takes a long, so the int widens without
            /// loss.
            /// </summary>
            public int coin;
            public string wechat_id;
            public string nickname;
            public string head_img_url;
            /// <summary>
            /// Copied into CreditLocalData.inviteCode, which the invitation panel shows and copies.
            /// </summary>
            public string invitation_code;
        }

        public class CoinData
        {
            /// <summary>
            /// long here, while Mission_Submit and Bind_Invitation report current_coin as int.
            /// </summary>
            public long current_coin;
        }

        public class UserDataReceive : Receive<UserData> { }

        public static class User_Ranking
        {
            public class SubDataItem
            {
                public string id;
                public string name;
                public int coin;
            }
            /// <summary>
            /// The ranking reply's data is a bare list of entries, not an object.
            /// </summary>
            public class DataReceive : Receive<List<SubDataItem>> { }
        }

        public static class User_Cancel
        {
            public class DataReceive : Receive { }
        }

        public static class Get_Mission_Info
        {
            public class SubDataItem
            {
                public string id;
                public string limit_type;
                /// <summary>
                /// double here, while a submitted Record reports bonus as int.
                /// </summary>
                public double bonus;
                public string name;
                public int max_multiply;
            }
            public class DataReceive : Receive<List<SubDataItem>> { }
        }

        public static class Mission_Submit
        {
            public class Record
            {
                public string id;
                /// <summary>
                /// CreditUtils.GetOriginMissionId maps this to an achievement row, and
                /// CreditJPInfoMgr tests it for the jackpot prefix, so both depend on the exact id
                /// text the server sends.
                /// </summary>
                public string mission_id;
                public int bonus;
            }
            public class SubData
            {
                public int current_coin;
                public Record record;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Mission_Submit_Multi
        {
            public class SubData
            {
                public int current_coin;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Mission_Query
        {
            public class SubData
            {
                public int total;
                /// <summary>
                /// The same Record type as in a submit reply, and the element type
                /// CreditAchievementData.UpdateNetData takes.
                /// </summary>
                public List<Mission_Submit.Record> records;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Get_Withdraw_Info
        {
            public class SubDataItem
            {
                public string mission_id;
                public double cash;
                public int points;
                public int limit;
                public bool close;
            }
            public class SubData
            {
                public double today_exchange_rate;
                public List<SubDataItem> items;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Withdraw_Request
        {
            public class DataReceive : Receive<CoinData> { }
        }

        public static class Withdraw_WxPay_Request
        {
            public class DataReceive : Receive<CoinData> { }
        }

        public static class Exchange_Request
        {
            public class DataReceive : Receive<CoinData> { }
        }

        public static class Bind_Invitation
        {
            public class SubData
            {
                /// <summary>
                /// A full UserData, the same shape the account calls return.
                /// </summary>
                public UserData user;
                public int current_coin;
                public int award;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Get_Invitation_Record
        {
            public class SubData
            {
                public int total;
                /// <summary>
                /// Read by CreditInvitationPanel as the invited and valid counts.
                /// </summary>
                public int valid;
            }
            public class DataReceive : Receive<SubData> { }
        }

        public static class Store_Data
        {
            public class DataReceive : Receive { }
        }

        public static class Retrieve_Data
        {
            public class DataReceive : Receive { }
        }

        public static class Get_Prize_Status
        {
            public class DataReceive : Receive { }
        }

        public static class Get_Prizes_Status
        {
            public class DataReceive : Receive { }
        }

        public static class Report_Collect_Prize
        {
            public class DataReceive : Receive { }
        }

        public static class Report_Claim_Prize
        {
            public class DataReceive : Receive { }
        }

        public static class Get_Coupon_Act_Info
        {
            public class DataReceive : Receive { }
        }

        public static class Request_Coupon_Ticket
        {
            public class DataReceive : Receive { }
        }

        public static class Get_Coupon_Act_Tickets
        {
            public class DataReceive : Receive { }
        }

        public static class Get_User_Coupon_Tickets
        {
            public class DataReceive : Receive { }
        }

        public static class Coupon_Ticket_Withdraw
        {
            public class DataReceive : Receive { }
        }
    }
}
