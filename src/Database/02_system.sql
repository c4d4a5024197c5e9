-- 机构、人员、权限、目录、登录日志：登录和框架页所需
CREATE TABLE branch (
	branchid serial PRIMARY KEY,
	branchname varchar(50)
);

CREATE TABLE mrdep (
	depid serial PRIMARY KEY,
	branchid int REFERENCES branch,
	depname varchar(50), manager varchar(50), tel1 varchar(50), tel2 varchar(50), fax varchar(50),
	postcode varchar(20), province varchar(50), city varchar(50), district varchar(50), street varchar(100)
);

CREATE TABLE role (
	roleid serial PRIMARY KEY,
	rolename varchar(50)
);

CREATE TABLE mrbaseinf (
	empid serial PRIMARY KEY,
	loginid varchar(50) UNIQUE,
	empname varchar(50),
	password varchar(50),
	depid int REFERENCES mrdep,
	roleid int REFERENCES role,
	stopflag int DEFAULT 0,
	email varchar(100), officetel varchar(50), officefax varchar(50), mobile varchar(50), empcode varchar(50),
	sex boolean DEFAULT false, position varchar(50), photocont bytea,
	province varchar(50), city varchar(50), district varchar(50), street varchar(100), postcode varchar(20),
	naplace varchar(50), tel1 varchar(50), tel2 varchar(50), party varchar(50), birthday timestamp,
	idcardno varchar(50), persnote varchar(500),
	school1 varchar(100), special1 varchar(100), gertime1 timestamp, educat1 varchar(50),
	school2 varchar(100), special2 varchar(100), gertime2 timestamp, educat2 varchar(50),
	quli1 varchar(100), quli2 varchar(100), quli3 varchar(100), quli4 varchar(100), edunote varchar(500)
);

-- 模块及每个人员在模块上的权限级别（1 查看，2 添加，3 修改，4 删除）
CREATE TABLE func (
	funcid serial PRIMARY KEY,
	funcname varchar(50),
	funcdescription varchar(200)
);

CREATE TABLE funcright (
	funcid int REFERENCES func ON DELETE CASCADE,
	empid int REFERENCES mrbaseinf,
	rightcode int
);

CREATE TABLE optlog (
	optid serial PRIMARY KEY,
	empid int,
	opttime timestamp DEFAULT now(),
	opttext varchar(200)
);

CREATE TABLE logininfo (
	logid serial PRIMARY KEY,
	username varchar(50),
	logintime varchar(50),
	islogin varchar(10),
	logouttime varchar(50),
	ip varchar(50),
	message varchar(200)
);

CREATE TABLE catalog (
	tabid int,
	indexid int,
	name varchar(50),
	description varchar(200),
	url varchar(200)
);

-- 发给人员的公文和会议（ArchiveCount、MeetingCount 统计未处理的）
CREATE TABLE sendarchives (
	sen_id serial PRIMARY KEY,
	empid int,
	arc_id int,
	sen_type varchar(20),
	sen_check int DEFAULT 0,
	sen_date timestamp DEFAULT now()
);

-- 信息，及每个人员信息箱中的信息：收件箱 recnote、已发送 sendnote、草稿 caonote、垃圾箱 lanote（oldbox 为移入前的箱）
CREATE TABLE message (
	msgid serial PRIMARY KEY,
	sendfrom int,
	title varchar(200),
	content text,
	sendto varchar(1000), sendtoid varchar(500),
	secretto varchar(1000), secrettoid varchar(500),
	accessory varchar(1000), accessoryid varchar(1000),
	senddate timestamp,
	important boolean DEFAULT false
);

CREATE TABLE msgbox (
	msgid int,
	empid int,
	box varchar(20),
	oldbox varchar(20),
	isread int DEFAULT 0
);

CREATE TABLE bulletion (
	bul_id serial PRIMARY KEY,
	bul_title varchar(100),
	bul_content text,
	bul_scope varchar(10),
	bul_date timestamp DEFAULT now(),
	bul_enddate timestamp
);

CREATE TABLE outernetinfo (
	out_id serial PRIMARY KEY,
	out_category varchar(50),
	out_title varchar(200),
	out_subtitle varchar(200),
	out_content text,
	out_netaddress varchar(200),
	out_origin varchar(100),
	out_date timestamp DEFAULT now(),
	out_click int DEFAULT 0
);

CREATE TABLE headline (
	hea_id serial PRIMARY KEY,
	out_id int REFERENCES outernetinfo ON DELETE CASCADE,
	hea_picpath varchar(200)
);

-- 启动所需数据：第一个管理员，及其在每个模块上的全部权限
INSERT INTO branch (branchname) VALUES ('总部');
INSERT INTO mrdep (branchid, depname) VALUES (1, '办公室');
INSERT INTO role (rolename) VALUES ('系统管理员');
INSERT INTO mrbaseinf (loginid, empname, password, depid, roleid) VALUES ('admin', '管理员', 'admin', 1, 1);

INSERT INTO func (funcname, funcdescription)
SELECT n, n FROM unnest(ARRAY['下载中心','人员管理','会议管理','信息箱','修改密码','公文处理','公文查询','发送信息',
	'合理化建议','外网管理','待批公文','我的日程','撰写公文','数据维护','文档管理','机关维护','模块管理','正式公文',
	'法律顾问','登录日志','目录管理','部门日程','部门管理','项目管理','项目统计报告']) AS n;
INSERT INTO funcright (funcid, empid, rightcode) SELECT funcid, 1, 4 FROM func;

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(1, 1, '新闻发布', '新闻发布', 'Pub/ShowInfo.aspx?CatgID=0'),
	(1, 2, '电子公告', '电子公告', 'Pub/ShowInfo.aspx?CatgID=1'),
	(1, 3, '工作简报', '工作简报', 'Pub/ShowInfo.aspx?CatgID=2'),
	(1, 4, '大事记', '大事记', 'Pub/ShowInfo.aspx?CatgID=3');

INSERT INTO outernetinfo (out_category, out_title, out_content, out_netaddress, out_origin)
VALUES ('最新报道', '门户网站开通', '门户网站今天开通，欢迎访问。', '', '办公室');
INSERT INTO headline (out_id, hea_picpath) VALUES (1, 'welcome.gif');

-- 数据维护的词条：类别词、类属词、形式词、文件类型、会议级别
CREATE TABLE datamaintenance (
	mai_id serial PRIMARY KEY,
	mai_category varchar(50),
	mai_content varchar(100)
);
