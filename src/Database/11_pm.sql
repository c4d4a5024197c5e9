-- 项目管理：用户角色、项目、类别、工时记录
CREATE TABLE pmuser (
	userid serial PRIMARY KEY,
	empid int,
	role varchar(1)
);

CREATE TABLE pmproject (
	projectid serial PRIMARY KEY,
	name varchar(100),
	managerid int,
	start timestamp,
	rate numeric(10,2) DEFAULT 0
);

CREATE TABLE pmcategory (
	categoryid serial PRIMARY KEY,
	projectid int,
	name varchar(100)
);

CREATE TABLE pmtimeentry (
	entryid serial PRIMARY KEY,
	categoryid int,
	userid int,
	entrydate timestamp,
	duration numeric(10,2),
	description varchar(500)
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(14, 1, '项目列表', '项目列表', 'PM/ProjectList.aspx'),
	(14, 2, '项目报告', '项目报告', 'PM/ProjectReport.aspx?IDs=0');

-- 第一个管理员在项目管理中也是管理员（看见所有项目）
INSERT INTO pmuser (empid, role) SELECT empid, '1' FROM mrbaseinf WHERE loginid = 'admin';
