-- 外网：意见反馈、法律法规、下载中心
CREATE TABLE sugstfeedback (
	fee_id serial PRIMARY KEY,
	fee_title varchar(200),
	fee_content text,
	fee_name varchar(50),
	fee_phone varchar(50),
	fee_email varchar(100),
	fee_address varchar(200),
	fee_zip varchar(20),
	fee_datetime timestamp
);

CREATE TABLE lawcategory (
	cat_id serial PRIMARY KEY,
	cat_number varchar(20),
	cat_name varchar(50),
	cat_avalible boolean DEFAULT true
);

CREATE TABLE lawconsultation (
	law_id serial PRIMARY KEY,
	law_name varchar(200),
	law_title varchar(200),
	law_pubdepartment varchar(100),
	law_pubdate timestamp,
	law_content text,
	law_category varchar(50)
);

CREATE TABLE download (
	dow_id serial PRIMARY KEY,
	dow_name varchar(200),
	dow_category varchar(50),
	dow_person int,
	dow_introduction varchar(1000),
	dow_date timestamp DEFAULT now(),
	dow_filename varchar(300),
	dow_click int DEFAULT 0
);

-- 门户首页的党建园地和机构设置页面要显示的第一条内容
INSERT INTO outernetinfo (out_category, out_title, out_content, out_netaddress, out_origin)
VALUES ('教育活动', '党员教育活动开始', '本单位党员教育活动今天开始。', '', '办公室'),
	('机构设置', '机构设置', '本单位设办公室等部门。', '', '办公室');
INSERT INTO headline (out_id, hea_picpath) SELECT out_id, 'welcome.gif' FROM outernetinfo WHERE out_category = '教育活动';

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(10, 1, '信息管理', '信息管理', 'OuterNet/QueryInfo.aspx'),
	(10, 2, '添加信息', '添加信息', 'OuterNet/OuterInfo.aspx'),
	(10, 3, '添加头条', '添加头条', 'OuterNet/HeadLine.aspx'),
	(10, 4, '意见反馈', '意见反馈', 'OuterNet/QueryFeedback.aspx');
