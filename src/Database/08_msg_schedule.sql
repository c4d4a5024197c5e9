-- 日程安排
CREATE TABLE schedule (
	schid serial PRIMARY KEY,
	empid int,
	subject varchar(200),
	content varchar(2000),
	fdate timestamp
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(8, 1, '收件箱', '收件箱', 'Msg/MessageList.aspx?MsgBox=recnote'),
	(8, 2, '写信息', '写信息', 'Msg/SendMessage.aspx?flag=1'),
	(8, 3, '已发送', '已发送', 'Msg/MessageList.aspx?MsgBox=sendnote'),
	(8, 4, '草稿箱', '草稿箱', 'Msg/MessageList.aspx?MsgBox=caonote'),
	(8, 5, '垃圾箱', '垃圾箱', 'Msg/MessageList.aspx?MsgBox=lanote'),
	(9, 1, '部门日程', '部门日程', 'Schedule/depsch.aspx'),
	(9, 2, '日程提醒', '日程提醒', 'Schedule/ScheduleNotice.aspx'),
	(9, 3, '新建日程', '新建日程', 'Schedule/SchAddUp.aspx?reurl=depsch.aspx');
