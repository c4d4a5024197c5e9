-- 公文管理
CREATE TABLE archivesbaseinfo (
	arc_id serial PRIMARY KEY,
	arc_title varchar(200),
	arc_heardline varchar(200),
	arc_number varchar(100),
	arc_maindepartment varchar(200),
	arc_supervisedepartment varchar(200),
	arc_mainriceiver varchar(200),
	arc_subriceiver varchar(200),
	arc_printingdepartment varchar(200),
	arc_printingdate timestamp,
	arc_secretgrade varchar(20),
	arc_secretdate timestamp,
	arc_instancydegree varchar(20),
	arc_draftperson varchar(50),
	arc_underwirteperson varchar(50),
	arc_mainindex varchar(200),
	arc_content text,
	arc_accessorydesign text,
	arc_html text,
	arc_htmlpath varchar(100),
	arc_draftsign boolean DEFAULT true
);

-- 公文的机关名称
CREATE TABLE arcdepartment (
	dep_id serial PRIMARY KEY,
	dep_name varchar(100)
);

INSERT INTO catalog (tabid, indexid, name, description, url) VALUES
	(3, 1, '撰写公文', '撰写公文', 'ArchivesMg/CreateBaseInfo.aspx'),
	(3, 2, '草稿公文', '草稿公文', 'ArchivesMg/DraftArchies.aspx?draft=true'),
	(3, 3, '正式公文', '正式公文', 'ArchivesMg/DraftArchies.aspx?draft=false'),
	(3, 4, '待批公文', '待批公文', 'ArchivesMg/CheckArchives.aspx'),
	(3, 5, '公文查询', '公文查询', 'ArchivesMg/QueryArchies.aspx'),
	(3, 6, '机关维护', '机关维护', 'ArchivesMg/MaintenanceDepartment.aspx'),
	(4, 1, '主题词', '主题词', 'DataMaintenance/ArcMainIndex.aspx'),
	(4, 2, '文件类型', '文件类型', 'DataMaintenance/FileCategory.aspx?type=file'),
	(4, 3, '会议级别', '会议级别', 'DataMaintenance/FileCategory.aspx?type=meeting');
