-- 文档管理：文件类型、文件夹、文档、附件、权限
CREATE TABLE fmfileatt (
	typeid int PRIMARY KEY,
	typename varchar(50)
);

INSERT INTO fmfileatt VALUES (1, '其他'), (2, 'Word'), (3, 'Excel'), (4, '图片'), (5, 'Access'), (6, 'PowerPoint'),
	(7, 'Html'), (8, '文本'), (9, '程序'), (10, 'Pdf'), (11, '媒体'), (12, '压缩'), (13, '文件夹');

CREATE TABLE fmfolder (
	folderid serial PRIMARY KEY,
	hifolderid int DEFAULT 0,
	name varchar(100),
	note varchar(500),
	cdate timestamp DEFAULT now(),
	udate timestamp,
	empid int,
	typeid int DEFAULT 13
);

CREATE TABLE fmdoc (
	docid serial PRIMARY KEY,
	folderid int DEFAULT 0,
	docname varchar(100),
	doctype int,
	keyword varchar(100),
	note varchar(500),
	layer int,
	cdate timestamp DEFAULT now(),
	udate timestamp,
	empid int
);

-- 附件；docid 为 0 的属于尚未保存的新文档
CREATE TABLE filecont (
	id serial PRIMARY KEY,
	docid int DEFAULT 0,
	filename varchar(200),
	filepath varchar(300),
	filesize int,
	filetype varchar(100),
	content bytea,
	ext varchar(20)
);

-- 权限；kind 0 为文件夹，1 为文档；objid 为 0 的属于尚未保存的新文件夹或文档
CREATE TABLE fmright (
	id serial PRIMARY KEY,
	kind int,
	objid int,
	depid int DEFAULT 0,
	empid int DEFAULT 0,
	admin boolean DEFAULT false,
	read boolean DEFAULT false,
	write boolean DEFAULT false
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(7, 1, '文档管理', '文档管理', 'FM/FileManage.aspx'),
	(7, 2, '文档搜索', '文档搜索', 'FM/FileSearch.aspx');
