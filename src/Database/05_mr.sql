-- 人员管理：劳动合同、工作履历
CREATE TABLE mrcontact (
	conid serial PRIMARY KEY,
	empid int REFERENCES mrbaseinf,
	fdate timestamp, tdate timestamp,
	catetory varchar(50), posilevl varchar(50), salalevl varchar(50), annsala varchar(50), status varchar(50),
	connote varchar(500)
);

CREATE TABLE mrvisa (
	visaid serial PRIMARY KEY,
	empid int REFERENCES mrbaseinf,
	fdate timestamp, tdate timestamp,
	company varchar(100), depname varchar(50), position varchar(50), visanote varchar(500)
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(5, 1, '人员管理', '人员管理', 'MR/EmpInf.aspx'),
	(5, 2, '部门管理', '部门管理', 'MR/DepInf.aspx'),
	(5, 3, '停用帐号', '停用帐号', 'MR/EmpDel.aspx');
