-- 会议管理
CREATE TABLE meetingbaseinfo (
	mee_id serial PRIMARY KEY,
	mee_name varchar(100),
	mee_title varchar(200),
	mee_compere varchar(50),
	mee_grade varchar(50),
	mee_address varchar(200),
	mee_publicity varchar(10),
	mee_startdate timestamp,
	mee_cancelruslt varchar(500),
	mee_factpresenter varchar(1000),
	mee_summery text
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(6, 1, '会议通知', '会议通知', 'MeetingInfo/CheckMeeting.aspx'),
	(6, 2, '会议管理', '会议管理', 'MeetingInfo/OperateMeetingInfo.aspx'),
	(6, 3, '会议查询', '会议查询', 'MeetingInfo/QueryMeetingInfos.aspx');
