-- 其他管理：车辆、资产、报销，及值班管理、日常信息、规章制度
CREATE TABLE car (
	carid serial PRIMARY KEY,
	manufacturer varchar(50), carnum varchar(50), buydate timestamp,
	branchname varchar(50), department varchar(50), empname varchar(50), empgetdate timestamp
);

CREATE TABLE assets (
	assetsid serial PRIMARY KEY,
	assetsname varchar(50), assetsvalue varchar(50), assetsdate timestamp,
	branchname varchar(50), department varchar(50), empname varchar(50), empgetdate timestamp
);

CREATE TABLE reimb (
	reimbid serial PRIMARY KEY,
	empname varchar(50), reimbaffect varchar(50), reimbmoney varchar(50), reimbdate timestamp,
	branchname varchar(50), department varchar(50)
);

CREATE TABLE othrinfo (
	othrid serial PRIMARY KEY,
	othrcatg varchar(50),
	othrtitle varchar(50),
	othrcontent varchar(2000),
	othrdate timestamp DEFAULT now()
);

CREATE FUNCTION carsp_read() RETURNS SETOF car AS $$
	SELECT * FROM car ORDER BY carid DESC
$$ LANGUAGE sql;

CREATE FUNCTION carsp_insert(manufacturer text, carnum text, buydate timestamp, branchname text, department text,
	empname text, empgetdate timestamp) RETURNS void AS $$
	INSERT INTO car (manufacturer, carnum, buydate, branchname, department, empname, empgetdate)
	VALUES (manufacturer, carnum, buydate, branchname, department, empname, empgetdate)
$$ LANGUAGE sql;

CREATE FUNCTION carsp_delete(carid int) RETURNS void AS $$
	DELETE FROM car WHERE car.carid = carsp_delete.carid
$$ LANGUAGE sql;

CREATE FUNCTION assetssp_read() RETURNS SETOF assets AS $$
	SELECT * FROM assets ORDER BY assetsid DESC
$$ LANGUAGE sql;

CREATE FUNCTION assetssp_insert(assetsname text, assetsvalue text, assetsdate timestamp, branchname text, department text,
	empname text, empgetdate timestamp) RETURNS void AS $$
	INSERT INTO assets (assetsname, assetsvalue, assetsdate, branchname, department, empname, empgetdate)
	VALUES (assetsname, assetsvalue, assetsdate, branchname, department, empname, empgetdate)
$$ LANGUAGE sql;

CREATE FUNCTION assetssp_delete(assetsid int) RETURNS void AS $$
	DELETE FROM assets WHERE assets.assetsid = assetssp_delete.assetsid
$$ LANGUAGE sql;

CREATE FUNCTION reimbsp_read() RETURNS SETOF reimb AS $$
	SELECT * FROM reimb ORDER BY reimbid DESC
$$ LANGUAGE sql;

CREATE FUNCTION reimbsp_insert(empname text, reimbaffect text, reimbmoney text, reimbdate timestamp, branchname text,
	department text) RETURNS void AS $$
	INSERT INTO reimb (empname, reimbaffect, reimbmoney, reimbdate, branchname, department)
	VALUES (empname, reimbaffect, reimbmoney, reimbdate, branchname, department)
$$ LANGUAGE sql;

CREATE FUNCTION reimbsp_delete(reimbid int) RETURNS void AS $$
	DELETE FROM reimb WHERE reimb.reimbid = reimbsp_delete.reimbid
$$ LANGUAGE sql;

CREATE FUNCTION sp_othrread(othrcatg text) RETURNS SETOF othrinfo AS $$
	SELECT * FROM othrinfo WHERE othrinfo.othrcatg = sp_othrread.othrcatg ORDER BY othrid DESC
$$ LANGUAGE sql;

CREATE FUNCTION sp_othrreadrs(othrid int) RETURNS SETOF othrinfo AS $$
	SELECT * FROM othrinfo WHERE othrinfo.othrid = sp_othrreadrs.othrid
$$ LANGUAGE sql;

CREATE FUNCTION sp_othrinsert(othrcatg text, othrtitle text, othrcontent text) RETURNS void AS $$
	INSERT INTO othrinfo (othrcatg, othrtitle, othrcontent) VALUES (othrcatg, othrtitle, othrcontent)
$$ LANGUAGE sql;

CREATE FUNCTION sp_othrdelete(othrid int) RETURNS void AS $$
	DELETE FROM othrinfo WHERE othrinfo.othrid = sp_othrdelete.othrid
$$ LANGUAGE sql;

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(2, 1, '车辆管理', '车辆管理', 'otherMg/CarMg.aspx'),
	(2, 2, '资产管理', '资产管理', 'otherMg/AssetsMg.aspx'),
	(2, 3, '报销管理', '报销管理', 'otherMg/ReimbMg.aspx'),
	(2, 4, '值班管理', '值班管理', 'otherMg/othrModuelMg.aspx?othrID=0'),
	(2, 5, '日常信息', '日常信息', 'otherMg/othrModuelMg.aspx?othrID=1'),
	(2, 6, '规章制度', '规章制度', 'otherMg/othrModuelMg.aspx?othrID=2');
