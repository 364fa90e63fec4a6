-- 随程序发布的数据库 Data\wxdata.db (Sqlite_helper 打开它), 由本文件生成:
--   python3 -c "import sqlite3; sqlite3.connect('src/Data/wxdata.db').executescript(open('src/Data/schema.sql').read())"
-- 这是升级前的表结构: 程序首次启动时 Program.Main 的升级给 wx_user_tb / wx_group_tb 加列,
-- 并建 wx_order_tb、wx_ordergroup_tb、wx_gift_tb、wx_giftexchange_tb.

-- 用户: wu_uin 为微信号(好友的 Alias 或备注里 "_et_" 之后的编号)
CREATE TABLE "wx_user_tb"(
[wu_id] INTEGER PRIMARY KEY AUTOINCREMENT,
[wu_uin] varchar(50) UNIQUE,
[wu_nic] varchar(500),
[wu_integral] int(11) DEFAULT 0,
[wu_jq] int(11) DEFAULT 0,
[wu_tq] int(11) DEFAULT 0,
[wu_yx] int(11) DEFAULT 0);

-- 群: wg_roomid 为群的 ChatRoomID; 进群回复内容, wg_reply_type 1 开启 0 关闭
CREATE TABLE "wx_group_tb"(
[wg_id] INTEGER PRIMARY KEY AUTOINCREMENT,
[wg_roomid] varchar(50) UNIQUE,
[wg_nic] varchar(500),
[wg_reply_content] varchar(2000),
[wg_reply_type] int(11) DEFAULT 1);

-- 白名单与黑名单: wb_type 1 白名单 2 黑名单, 一个微信号只在其中一个
CREATE TABLE "wx_bw_tb"(
[wb_id] INTEGER PRIMARY KEY AUTOINCREMENT,
[wb_uin] varchar(50) UNIQUE,
[wb_nic] varchar(500),
[wb_type] int(11) DEFAULT 1);
